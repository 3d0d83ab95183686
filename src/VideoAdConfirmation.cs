/*
 * Controls the popup that offers a rewarded video. The video button records the survival-mode
 * reward type, shows the ad and removes the popup. Cancel, back and store each destroy the
 * VideoAd-tagged object. Cancel and store also unload unused assets and switch game state: cancel
 * returns to the previous state and store opens STORE.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using SmartLocalization;
using UnityEngine.UI;

public class VideoAdConfirmation : MonoBehaviour {

	public Text coins;
	public GameObject lockbutton;

	void Start()
	{
		UserPrefs.Load();
	}

	public void BtnOnClick()
	{
		// Several buttons can share this handler, but only the one named btn_Cancel acts.
		if (name.Equals ("btn_Cancel")) 
		{
			Close();
		}
	}

	public void onVideoBtnClick()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Rewarded Ad:Request");
		// The reward type is set before ShowAd, so it is already in place when the ad plays.
		Variables.videoAdRewardType = Variables.VideoAdReward.SURVIVAL_MODE;
		UnityAdsHelper.ShowAd ("rewardedVideoZone");
		Destroy (this.gameObject);
	}

	public void Close()
	{
		Destroy (GameObject.FindWithTag("VideoAd"));
		Resources.UnloadUnusedAssets ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	}

	public void onBackBtnClick()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		// Sound and music are unmuted separately, each only if its preference is on.
		if (UserPrefs.isSound) 
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		if (UserPrefs.isMusic) 
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		Destroy (GameObject.FindWithTag ("VideoAd"));
		Destroy(this.gameObject);
	}

	public void onStoreBtnClick()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Levels:CoinsStore");
		Destroy(GameObject.FindGameObjectWithTag("VideoAd"));
		Resources.UnloadUnusedAssets ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);

	}

	void updateCoins()
	{
		// Shows the saved coin total that UserPrefs.Load read in Start.
		coins.text=UserPrefs.totalCoins.ToString();
	}


}
