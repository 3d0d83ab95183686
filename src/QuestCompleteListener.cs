/*
 * Handles the buttons of the quest complete popup, each picking its action by object name. Start
 * begins a repeating punch animation on the share image and hides social buttons according to
 * whether recording is possible. A tap may first show an interstitial when the challenge values
 * add up to more than 1. It then closes the popup and resumes play, reloads the gameplay scene,
 * returns to the menu scene or opens the social page.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestCompleteListener : MonoBehaviour {

	private GameObject manager;
	private GameObject Share;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find ("Manager");
		// Share must be found before PunchLogo runs, since the animation targets it.
		Share = GameObject.Find ("img_Share");
		PunchLogo ();
		if (this.gameObject.name.Equals ("btn_Facebook")) {
			// When recording is possible, Facebook and Twitter are hidden and Everyplay stays
			// shown; when it is not, the reverse.
			if(UserPrefs.canRecord == true) {
				CanvasGroup cg = this.gameObject.GetComponent<CanvasGroup>();
				cg.alpha=0;
				cg.interactable=false;
				cg.blocksRaycasts=false;
			}
		}
		if (this.gameObject.name.Equals ("btn_Twitter")) {
			if(UserPrefs.canRecord == true) {
				CanvasGroup cg = this.gameObject.GetComponent<CanvasGroup>();
				cg.alpha=0;
				cg.interactable=false;
				cg.blocksRaycasts=false;
			}
			// The share image is made visible only while the Twitter share gem has not been
			// awarded.
			if(UserPrefs.gemAwardedOnTwitterShare == false) {
				GameObject g = GameObject.Find("img_Share");
				g.GetComponent<CanvasGroup>().alpha=1;
			}
		}
		if (this.gameObject.name.Equals ("btn_Everyplay")) {
			if(UserPrefs.canRecord == false) {
				CanvasGroup cg = this.gameObject.GetComponent<CanvasGroup>();
				cg.alpha=0;
				cg.interactable=false;
				cg.blocksRaycasts=false;
			}
		}
	}

	public void OnBtnClick() {

		// Example: values 1 and 1 with four zeros sum to 2, so the ad is shown; a single 1 does
		// not show it.
		if (UserPrefs.currentChallenge1 + UserPrefs.currentChallenge2 + UserPrefs.currentChallenge3 + UserPrefs.currentChallenge4 + UserPrefs.currentChallenge5 + UserPrefs.currentChallenge6 > 1) {
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		}
		if (this.name.Equals ("btn_Resume") || this.name.Equals("btn_Cancel") || this.name.Equals("btn_Next")) {
			Destroy (GameObject.FindWithTag ("QuestComplete"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		} else if (this.name.Equals ("btn_Restart")) {
			Destroy (GameObject.FindWithTag ("QuestComplete"));
			// Reloads the scene at build index 2 after the popup is removed.
			Application.LoadLevel (2);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		} else if (this.name.Equals ("btn_Home")) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			Destroy (GameObject.FindWithTag ("QuestComplete"));
			Application.LoadLevel ("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
		} else if (this.name.Equals ("btn_Facebook")) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
			ShowFacebook();
		} else if (this.name.Equals ("btn_Twitter")) {
		} else if (this.name.Equals ("btn_Everyplay")) {
			// leave it
		} 
	}
	public void PunchLogo() {
		// Schedules itself again every 2.5 seconds, longer than the 2-second punch, so each punch
		// ends before the next begins. Every object carrying this script starts its own loop from
		// Start.
		Invoke ("PunchLogo", 2.5f);
		iTween.PunchScale (Share, new Vector3 (1.5f, 1.5f, 1.5f), 2f);
	}

	void ShowFacebook() {
		// The fan flag is set before the page is opened.
		UserPrefs.isFbFan = true;
		Application.OpenURL("http://www.facebook.com/ExampleGamesPage");
	}
	void ShowTwitter() {
		UserPrefs.isTwitterAnnouncer = true;
		Application.OpenURL("http://www.twitter.com/ExampleGames");
	}
	
}
