/*
 * Routes clicks from the selection menu's buttons by the clicked object's name, and every
 * recognized button first plays the click sound. Start caches the child Image and Text components
 * and the FadeInOut on the object tagged "Referrer", which Play's cross-fade needs, so Start must
 * run before any click. Back saves prefs and fades, then changes menus a second later. Play,
 * Restore, Free Coins and Unlock All hand off to menu, store, ad and purchase code.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionMenuButtonHandler : MonoBehaviour {

	private Image[] Images;
	private Text[] Text;

	FadeInOut obj;

	void Start(){
		Images = GetComponentsInChildren<Image> ();
		Text = GetComponentsInChildren<Text> ();

		obj = GameObject.FindWithTag("Referrer").GetComponent<FadeInOut>();

	}

 	public  void onBtnClick(GameObject sender) {
		if(sender.name.Equals("btn_Back")) {

			GameObject buyPopup = GameObject.FindWithTag("BuyPopup");
			if(buyPopup!=null) {
				Destroy(buyPopup);
			}
			UserPrefs.Save();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

			// Invoke finds the method by its name string, so renaming SwitchPreviousMenu breaks
			// this call without a compile error.
			Invoke("SwitchPreviousMenu",1f);
				FindObjectOfType<FaddingMenu> ().FadeIn ();
		}
		else if(sender.name.Equals("btn_Play")) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			obj.CrossFade(Text,Images,0.0f,0.5f);
			// A selected player that is not unlocked is reset to index 0 before the next menu
			// opens.
			if(!UserPrefs.playerUnlockArray[UserPrefs.playerID])
				UserPrefs.playerID = 0;
			if(GameObject.FindGameObjectWithTag("LevelThankyou")) Destroy(GameObject.FindGameObjectWithTag("LevelThankyou"));
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelectionMenu:Play");
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
			UserPrefs.Save();
		}

		else if(sender.name.Equals("btn_Restore"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			// Restore does nothing once isIgnoreAds is true.
			if(!UserPrefs.isIgnoreAds)
			{
				Variables.isBtnRestoreSource = true;

				SingeltonBase<StoreManager>.Instance.RestoreCompletedTransactions();

				SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelectionMenu:Restore");
			}
		}
		else if(sender.name.Equals("btn_FreeCoins"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			Variables.videoAdRewardType = Variables.VideoAdReward.FREE_COINS;
			UnityAdsHelper.ShowAd("rewardedVideoZone");
		}
		else if(sender.name.Equals("btn_UnlockAll"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			Variables.isBtnRestoreSource = false;
			this.GetComponent<BuyPopUpController>().purchasePackage();
		}
	}

	void SwitchMenu() {
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
	}

	void SwitchPreviousMenu() {
		// In Survival and DoubleBet modes the menu manager's skip call replaces the plain step
		// back.
		if(Variables.currentModeType.Equals(Variables.ModeType.SurvivalMode) || Variables.currentModeType.Equals(Variables.ModeType.DoubleBetMode)) {
			SingeltonBase<MenuManager>.Instance.SkipPreviousMenu();
		} else {
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
		}
	}
}
