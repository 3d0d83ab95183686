using UnityEngine;

/// <summary>
/// Button handler for the popups without a listener of their own (settings, pause, out of coins,
/// locked level) and the restart and home buttons of the race's end popups. Made with new by
/// OnClickHandlerScript; the button's name picks the action.
/// </summary>
public class SubMenusListener
{
	public void myOnClick(GameObject button)
	{
		GameManager game = SingeltonBase<GameManager>.Instance;
		game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		switch (button.name)
		{
		case "btn_Sound":
			UserPrefs.isSound = !UserPrefs.isSound;
			if (UserPrefs.isSound)
				SingeltonBase<SoundManager>.Instance.UnMuteSound();
			else
				SingeltonBase<SoundManager>.Instance.MuteSound();
			UserPrefs.Save();
			break;
		case "btn_Music":
			UserPrefs.isMusic = !UserPrefs.isMusic;
			if (UserPrefs.isMusic)
				SingeltonBase<SoundManager>.Instance.UnMuteMusic();
			else
				SingeltonBase<SoundManager>.Instance.MuteMusic();
			UserPrefs.Save();
			break;
		case "btn_Close":
			Object.Destroy(button.transform.root.gameObject);
			GameManager.GameState state = game.GetCurrentGameState();
			if (state == GameManager.GameState.LEVELSETTINGS || state == GameManager.GameState.OUTOFCOINS)
				game.ChangeState(game.GetPreviousGameState());
			break;
		case "btn_Store":
			MenuManager menus = SingeltonBase<MenuManager>.Instance;
			Object.Destroy(button.transform.root.gameObject);
			Object.Destroy(GameObject.FindWithTag(menus.MenusArray[menus.currentMenu].name));
			game.ChangeState(GameManager.GameState.STORE);
			break;
		case "btn_UnlockCoins":
			SingletonForScripts<RewardManager>.Instance.CurrencyBasedUnlockLevel();
			break;
		case "btn_UnlockVideo":
			Variables.videoAdRewardType = Variables.VideoAdReward.UNLOCK_LEVEL;
			UnityAdsHelper.ShowAd("rewardedVideoZone");
			break;
		case "btn_Resume":
			Time.timeScale = 1;
			GameObject.FindWithTag("Hud").GetComponent<EventHandler>().resumeOnEscape();
			game.ChangeState(GameManager.GameState.GAMEPLAY);
			break;
		case "btn_Restart":
			Time.timeScale = 1;
			Application.LoadLevel("Dolphin_Race 1");
			break;
		case "btn_Home":
			Time.timeScale = 1;
			Application.LoadLevel("MenuScene");
			game.ChangeState(GameManager.GameState.MAINMENU);
			break;
		}
	}
}
