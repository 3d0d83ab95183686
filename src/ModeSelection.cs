/*
 * Runs the game-mode selection menu: on wake it hides the survival lock when it is earned, stores
 * or reads a double-bet unlock time and shows the coin total. Update counts down to that time each
 * frame and hides the double-bet lock once it passes, which is what the double-bet button checks.
 * Most mode buttons play a click sound through GameManager, set Variables.currentModeType and fade
 * through FaddingMenu; career and double-bet then switch menus after a delay via Invoke. The other
 * buttons open external pages or change GameManager state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour {
	public Image survivalMode_lock_image;
	public Image doubleBetMode_lock_image;
	FaddingMenu fadeObj;
	public Text doubleBetModetime;
	public Text totalCoins;
	DateTime temp_time;

	// Use this for initialization
	void Awake () {
		fadeObj = FindObjectOfType<FaddingMenu> ();

		// Survival is open when the first unlock entry is 7 or more, or when the video-unlock flag
		// is set; onSurvivalModeBtnClick repeats this test, so keep the two in step.
		if (UserPrefs.unlockLevelsArrays [0] > 6 || Variables.SurvivalModeVideoUnlock) {
			survivalMode_lock_image.enabled = false;
		}

		// On first run the stored time is set to now, so the countdown has already ended and the
		// first Update hides the double-bet lock.
		if (string.Empty == UserPrefs.doubleBetModeTime) {
			UserPrefs.doubleBetModeTime = DateTime.Now.ToString ();
		}

		doubleBetModetime.text = UserPrefs.doubleBetModeTime;
		// The time goes through DateTime.ToString and DateTime.Parse, both using the current
		// culture's format.
		temp_time = DateTime.Parse (doubleBetModetime.text);
		// Load runs before setTotalCoinsText, so the label shows the loaded coin total.
		UserPrefs.Load ();
		setTotalCoinsText ();
	}

	void Update(){
		// ts is the time still left; 1 h 2 min 5 s left shows as "1:2:5", with no zero padding.
		TimeSpan ts = temp_time.Subtract(DateTime.Now);
		// Once temp_time is now or earlier, the lock is hidden and the text cleared; nothing in
		// this class enables the lock again.
		if (DateTime.Compare (temp_time, DateTime.Now) <= 0) {
			doubleBetMode_lock_image.enabled = false;
			doubleBetModetime.text = string.Empty;
		}
		else
		{
			doubleBetModetime.text = ts.Hours+":"+ts.Minutes+":"+ts.Seconds;
		}

	}

	public void onSurvivalModeBtnClick () {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		if (UserPrefs.unlockLevelsArrays [0] > 6 || Variables.SurvivalModeVideoUnlock) {
			fadeObj.FadeIn ();
			Variables.currentModeType = Variables.ModeType.SurvivalMode;
            SingletonForScripts<RewardManager>.Instance.unlockSurvivalMode();
		} else {
			Instantiate (Resources.Load ("uGUIMenus/VideoAdConfirmation"));
		}

	}


	public void onCareerModeBtnClick () {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);

		fadeObj.FadeIn ();
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("ModeSelection:CareerMode");
		Variables.currentModeType = Variables.ModeType.CareerMode;
		// Invoke looks up nextMenu by its name, so renaming that method breaks the call without a
		// compile error; the fade gets 0.5 s first.
		Invoke ("nextMenu", 0.5f);
	}

	private void nextMenu(){
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
	}



	public void onDoubleBetModeBtnClick () {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("ModeSelection:DoubleBetMode");
		// The lock image's enabled state is the only gate; before the countdown ends a tap just
		// plays the click and logs the event.
		if(!doubleBetMode_lock_image.enabled){
			fadeObj.FadeIn ();
			Variables.currentModeType = Variables.ModeType.DoubleBetMode;

			// After 1 s MenuManager.SkipNextMenu runs, where career mode uses SwitchNextMenu.
			Invoke ("SkipNextMenu", 1f);
		}
	}

	void SkipNextMenu(){
		SingeltonBase<MenuManager>.Instance.SkipNextMenu ();
	}

    public void onBackBtnClick()
    {
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }
    
    public void onSettingsBtnClick()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent ("MainMenu:Settings");
        ShowSettingMenu();
    }
    public void onFacebookBtnClick()
    {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
        SingeltonBase<GAManager>.Instance.LogDesignEvent ("MainMenu:Facebook");
        ShowFacebook();
    }
    public void onTwitterBtnClick()
    {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
        SingeltonBase<GAManager>.Instance.LogDesignEvent ("MainMenu:Twitter");
        ShowTwitter();
    }
    public void onMoreGamesBtnClick()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent ("MainMenu:MoreGames");
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
        MoreGames();
    }
    
    public void ShowFacebook()
    {
        // The flag is set as soon as the page is asked to open.
        UserPrefs.isFbFan = true;
        Application.OpenURL("http://www.facebook.com/Brilaro");
        
    }
    public void ShowTwitter()
    {
        UserPrefs.isTwitterAnnouncer = true;
        Application.OpenURL("http://www.twitter.com/Brilaro");
    }
    
    public void ShowSettingMenu()
    {
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
    }
    
    public void MoreGames()
    {
        // Builds flagged as Amazon open a store-app link; all other builds open a web store page.
        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("amzn://apps/android?s=com.brilaro");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Brilaro,+Inc.+(Ticker:+RENREDOR)");
        }
    }

	public void setTotalCoinsText(){
		totalCoins.text = UserPrefs.totalCoins.ToString();
	}

	public void onStoreBtnClick(){
        SingeltonBase<GAManager>.Instance.LogDesignEvent ("MainMenu:Store");
        // Unused assets are released before the state change to STORE, and then this menu's object
        // is destroyed.
        Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
		Destroy(gameObject);
	}
}
