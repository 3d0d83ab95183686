/*
 * Registers a builder with Host for each menu and popup path under uGUIMenus. Each builder makes a
 * root object with the tag the game searches for, adds the listener components, and adds child
 * labels, images and buttons wired to those listeners. Tags and child names are how other code
 * finds these parts, so renaming either breaks the lookup. Buttons that must say which one was
 * pressed use BtnSelf; the rest call a parameterless handler directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using static GameStart.Build;

namespace GameStart
{
	/// <summary>The menu and popup prefabs under Resources/uGUIMenus: the objects, tags, inspector
	/// fields and button handlers that the game's scripts look up. No art.</summary>
	static class Menus
	{
		public static void Register()
		{
			Host.RegisterPrefab("uGUIMenus/ModeSelection", ModeSelectionMenu);
			Host.RegisterPrefab("uGUIMenus/MainMenu", MainMenu);
			Host.RegisterPrefab("uGUIMenus/LevelObjective", LevelObjective);
			Host.RegisterPrefab("uGUIMenus/PlayerSelectionMenu", PlayerSelectionMenu.Build);
			Host.RegisterPrefab("uGUIMenus/Loading", LoadingMenu);
			Host.RegisterPrefab("uGUIMenus/StoreMenu", StoreMenu);
			Host.RegisterPrefab("uGUIMenus/LevelThankyou", Thankyou);
			Host.RegisterPrefab("uGUIMenus/VideoAdConfirmation", VideoAdConfirmationPopup);
			Host.RegisterPrefab("uGUIMenus/BuyConfirmationPopup", BuyConfirmation);
			Host.RegisterPrefab("uGUIMenus/InAppMessage", InAppMessage);
			Host.RegisterPrefab("uGUIMenus/RateUsConfirmation", RateUsConfirmation);
			Host.RegisterPrefab("uGUIMenus/LevelRateUs", RateUs);
			Host.RegisterPrefab("uGUIMenus/LevelComplete", LevelComplete);
			Host.RegisterPrefab("uGUIMenus/LevelFail", LevelFail);
			Host.RegisterPrefab("uGUIMenus/RevivePopup", Revive);
			// These popups differ only in name, tag and button list, so SubMenu builds them all.
			// PauseMenu is tagged "LevelExit", not its own name.
			Host.RegisterPrefab("uGUIMenus/LockedLevelSkip", () => SubMenu("LockedLevelSkip", "LockedLevelSkip", "btn_UnlockCoins", "btn_UnlockVideo", "btn_Close"));
			Host.RegisterPrefab("uGUIMenus/LevelOutOfCoins", () => SubMenu("LevelOutOfCoins", "LevelOutOfCoins", "btn_Store", "btn_Close"));
			Host.RegisterPrefab("uGUIMenus/LevelSettings", () => SubMenu("LevelSettings", "LevelSettings", "btn_Sound", "btn_Music", "btn_Close"));
			Host.RegisterPrefab("uGUIMenus/PauseMenu", () => SubMenu("PauseMenu", "LevelExit", "btn_Resume", "btn_Restart", "btn_Home"));
		}

		/// <summary>A popup whose buttons all go to OnClickHandlerScript (SubMenusListener).</summary>
		static GameObject SubMenu(string name, string tag, params string[] buttons)
		{
			// All buttons share one OnClickHandlerScript on the root, which is handed the pressed
			// button's GameObject. The button names listed here are therefore what it tells them
			// apart by.
			GameObject root = Go(name, null, tag);
			OnClickHandlerScript handler = root.AddComponent<OnClickHandlerScript>();
			foreach (string button in buttons)
				BtnSelf(root.transform, button, handler.OnClick);
			return root;
		}

		static GameObject ModeSelectionMenu()
		{
			GameObject root = Go("ModeSelection", null, "ModeSelection");
			ModeSelection mode = root.AddComponent<ModeSelection>();
			mode.totalCoins = Label(root.transform, "lbl_Coins");
			mode.doubleBetModetime = Label(root.transform, "lbl_DoubleBetTime");
			Btn(root.transform, "btn_Career", mode.onCareerModeBtnClick);
			// The lock image is a child of its button, so hiding the lock leaves the button in
			// place.
			mode.survivalMode_lock_image = Img(Btn(root.transform, "btn_Survival", mode.onSurvivalModeBtnClick).transform, "img_Lock");
			mode.doubleBetMode_lock_image = Img(Btn(root.transform, "btn_DoubleBet", mode.onDoubleBetModeBtnClick).transform, "img_Lock");
			Btn(root.transform, "btn_Store", mode.onStoreBtnClick);
			Btn(root.transform, "btn_Settings", mode.onSettingsBtnClick);
			Btn(root.transform, "btn_Facebook", mode.onFacebookBtnClick);
			Btn(root.transform, "btn_Twitter", mode.onTwitterBtnClick);
			Btn(root.transform, "btn_MoreGames", mode.onMoreGamesBtnClick);
			// RemoveAdsController sits on the menu root and holds the ads image.
			root.AddComponent<RemoveAdsController>().AdsImage = Img(root.transform, "img_Ads");
			return root;
		}

		static GameObject MainMenu()
		{
			GameObject root = Go("MainMenu", null, "MainMenu");
			MainMenuListener main = root.AddComponent<MainMenuListener>();
			LevelSelectionMenuListener levels = root.AddComponent<LevelSelectionMenuListener>();
			// Twenty-four levels, the same count as UserPrefs.LevelsStars.
			main.BrightStarsForAllLevels = new Image[24];
			levels.levelLocks = new GameObject[24];
			for (int i = 0; i < 24; i++)
			{
				Button level = Btn(root.transform, "btn_Level" + (i + 1), null);
				// The bound argument is zero-based while the name is one-based: btn_Level1 sends 0
				// and btn_Level24 sends 23.
				UnityEditor.Events.UnityEventTools.AddIntPersistentListener(level.onClick, levels.onLevelBtnClick, i);
				Image stars = Img(level.transform, "Stars");
				// Each stars image starts with nothing filled.
				stars.fillAmount = 0;
				main.BrightStarsForAllLevels[i] = stars;
				levels.levelLocks[i] = Img(level.transform, "Lock").gameObject;
			}
			// No field keeps this label; it can be reached only through its TotalCoins tag.
			Label(root.transform, "lbl_Coins", "TotalCoins");
			Btn(root.transform, "btn_FreeCoins", main.onFreeBtnClick);
			Btn(root.transform, "btn_Back", main.onBackBtnClick);
			Btn(root.transform, "btn_Store", main.onStoreBtnClick);
			Btn(root.transform, "btn_Settings", main.ShowSettingMenu);
			return root;
		}

		static GameObject LevelObjective()
		{
			GameObject root = Go("LevelObjective", null, "LevelObjective");
			LevelObjectiveListener objective = root.AddComponent<LevelObjectiveListener>();
			objective.PanelAnimator = Go("Panel", root.transform).AddComponent<Animator>();
			objective.MissionText = Label(objective.PanelAnimator.transform, "lbl_Mission");
			objective.MissionText2 = Label(objective.PanelAnimator.transform, "lbl_Mission2");
			Btn(root.transform, "btn_Begin", objective.onBeginBtnClick);
			Btn(root.transform, "btn_Cancel", objective.onCancelBtnClick);
			return root;
		}

		static GameObject LoadingMenu()
		{
			GameObject root = Go("Loading", null, "Loading");
			Loading loading = root.AddComponent<Loading>();
			loading.AdsImage = Img(root.transform, "img_Ads");
			loading.loadingPanel = Go("LoadingPanel", root.transform);
			loading.beginBtn = Btn(root.transform, "btn_Begin", loading.onBeginBtnClick).gameObject;
			return root;
		}

		static GameObject StoreMenu()
		{
			GameObject root = Go("StoreMenu", null, "StoreMenu");
			// Like the main menu's coin label, this label is reached only through its tag.
			Label(root.transform, "lbl_Coins", "lbl_CoinsStoreMenu");
			foreach (string name in new[] { "btn_Package1", "btn_Package2", "btn_Package3", "btn_Package4", "btn_Package5", "btn_Package6", "btn_Back" })
			{
				Button button = Btn(root.transform, name, null);
				// Each button gets its own StoreMenuListener on the button's GameObject, and its
				// click calls that instance. This makes seven listeners, one per button, including
				// btn_Back.
				UnityEditor.Events.UnityEventTools.AddPersistentListener(button.onClick, button.gameObject.AddComponent<StoreMenuListener>().BtnOnClick);
			}
			return root;
		}

		static GameObject Thankyou()
		{
			GameObject root = Go("LevelThankyou", null, "LevelThankyou");
			// The listener is added to the root and its OK handler is bound in the same call.
			Btn(root.transform, "btn_Ok", root.AddComponent<LevelThankyouListener>().OnOkBtnClick);
			return root;
		}

		static GameObject VideoAdConfirmationPopup()
		{
			// Tagged "VideoAd", not by its name.
			GameObject root = Go("VideoAdConfirmation", null, "VideoAd");
			VideoAdConfirmation video = root.AddComponent<VideoAdConfirmation>();
			video.coins = Label(root.transform, "lbl_Coins");
			video.lockbutton = Img(root.transform, "img_Lock").gameObject;
			Btn(root.transform, "btn_Video", video.onVideoBtnClick);
			Btn(root.transform, "btn_Cancel", video.onBackBtnClick);
			return root;
		}

		static GameObject BuyConfirmation()
		{
			GameObject root = Go("BuyConfirmationPopup", null, "BuyConfirmationPopup");
			BuyConfirmationPopupListener buy = root.AddComponent<BuyConfirmationPopupListener>();
			Btn(root.transform, "btn_Yes", buy.Button_Yes);
			Btn(root.transform, "btn_No", buy.Button_No);
			return root;
		}

		static GameObject InAppMessage()
		{
			GameObject root = Go("InAppMessage", null, "InAppMessage");
			InAppMessageListener message = root.AddComponent<InAppMessageListener>();
			message.nothingToRestoreText = Label(root.transform, "lbl_NothingToRestore");
			// Both messages are written here, and the listener holds both labels.
			message.nothingToRestoreText.text = "Nothing to restore";
			message.somethingToRestoreText = Label(root.transform, "lbl_Restored");
			message.somethingToRestoreText.text = "Your purchases are restored";
			Btn(root.transform, "btn_Ok", message.onOkBtnClick);
			return root;
		}

		static GameObject RateUsConfirmation()
		{
			GameObject root = Go("RateUsConfirmation", null, "RateUsConfirmation");
			RateUsConfirmationListener rate = root.AddComponent<RateUsConfirmationListener>();
			Btn(root.transform, "btn_Yes", rate.onBtnYes);
			Btn(root.transform, "btn_No", rate.onBtnNo);
			return root;
		}

		static GameObject RateUs()
		{
			GameObject root = Go("LevelRateUs", null, "RateUs");
			Transform filled = Go("FilledStars", root.transform).transform;
			Transform empty = Go("EmptyStars", root.transform).transform;
			// For each of five stars, the filled image starts inactive and the empty one active,
			// so the popup opens with no stars lit. For example, i = 3 makes FilledStars/Image3,
			// EmptyStars/Image3 and btn_Star3.
			for (int i = 1; i <= 5; i++)
			{
				Img(filled, "Image" + i, false);
				Img(empty, "Image" + i);
				Button star = Btn(root.transform, "btn_Star" + i, null);
				// Each star button carries its own RateUsContoller, bound on the button object as
				// the store buttons are.
				UnityEditor.Events.UnityEventTools.AddPersistentListener(star.onClick, star.gameObject.AddComponent<RateUsContoller>().BtnOnClick);
			}
			return root;
		}

		/// <summary>
		/// A star image with its own Animator, used for the three result stars in LevelComplete.
		/// </summary>
		static Image Star(Transform parent, string name)
		{
			Image star = Img(parent, name);
			star.gameObject.AddComponent<Animator>();
			return star;
		}

		static GameObject LevelComplete()
		{
			GameObject root = Go("LevelComplete", null, "LevelComplete");
			LevelCompleteListener complete = root.AddComponent<LevelCompleteListener>();
			complete.LeftStar = Star(root.transform, "LeftStar");
			complete.MiddleStar = Star(root.transform, "MiddleStar");
			complete.RightStar = Star(root.transform, "RightStar");
			// Next goes straight to LevelCompleteListener. Restart and Home go through
			// OnClickHandlerScript with the button passed, the same handler the small popups use.
			Btn(root.transform, "btn_Next", complete.onNextBtnClick);
			OnClickHandlerScript handler = root.AddComponent<OnClickHandlerScript>();
			BtnSelf(root.transform, "btn_Restart", handler.OnClick);
			BtnSelf(root.transform, "btn_Home", handler.OnClick);
			return root;
		}

		static GameObject LevelFail()
		{
			GameObject root = Go("LevelFail", null, "LevelFail");
			// LevelFailListener's NextLevel is bound to btn_Next, and Restart and Home follow the
			// LevelComplete pattern.
			Btn(root.transform, "btn_Next", root.AddComponent<LevelFailListener>().NextLevel);
			OnClickHandlerScript handler = root.AddComponent<OnClickHandlerScript>();
			BtnSelf(root.transform, "btn_Restart", handler.OnClick);
			BtnSelf(root.transform, "btn_Home", handler.OnClick);
			return root;
		}

		static GameObject Revive()
		{
			GameObject root = Go("RevivePopup", null, "RevivePopup");
			RevivePopupListener revive = root.AddComponent<RevivePopupListener>();
			// Both watching the ad and cancelling go to RevivePopupListener.
			Btn(root.transform, "btn_WatchAd", revive.OnWatchAdBtnClick);
			Btn(root.transform, "btn_Cancel", revive.OnCancelBtnClick);
			return root;
		}
	}
}
