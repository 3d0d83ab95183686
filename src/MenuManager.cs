/*
 * Drives the menu scene. Start sets the GameManager state to mode selection and builds the
 * matching menu prefab from Resources. After that, moves between menus by shifting currentMenu, an
 * index into MenusArray. Each prefab's name is used in two ways: as the scene tag used to find and
 * destroy the old menu, and, upper-cased, as the GameState name that ChangeState parses. Escape
 * presses go to BackButtonHandling, which either closes the topmost popup or steps back according
 * to the current GameManager state. Reaching the LOADING entry starts the LoadScene coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
public class MenuManager : SingeltonBase<MenuManager>
	{
		public GameObject bullPos;
		/// <summary>
		/// Menu prefabs in navigation order; currentMenu indexes this array. Each prefab's name
		/// must equal the tag of its instance and must also parse as a GameState once upper-cased.
		/// </summary>
		public GameObject[] MenusArray;
		/// <summary>
		/// The Switch and Skip methods add or subtract without checking the upper bound, so callers
		/// must keep this within MenusArray's range.
		/// </summary>
		public int currentMenu;
		public bool isVehicleMenuPresent;
	
		private GameObject bullObj;
		private FaddingMenu fadeObj;
		AsyncOperation async ;
	
		void Start()
		{
			fadeObj = FindObjectOfType<FaddingMenu> ();
			// Sets the state that StartMenu reads next to choose which menu to instantiate.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MODESELECTION);
			StartMenu ();
		}

		void GoToGamePlay()
		{
			async =  Application.LoadLevelAsync("Dolphin_Race 1");
		}
	
		void Update()
		{
			// Escape is ignored during LOADING, so back presses cannot switch menus while
			// LoadScene runs.
			if (Input.GetKeyDown (KeyCode.Escape) && SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LOADING) {
				BackButtonHandling();
			}
		}
	
		/// <summary>
		/// Builds the menu for the current GameManager state. The currentMenu values set here (0
		/// mode, 1 main, 2 player or vehicle, 3 level) must match the MenusArray order. Store,
		/// evolve and family leave currentMenu as it was.
		/// </summary>
		public void StartMenu()
		{
			if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MAINMENU) {
				Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
				currentMenu = 1;
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELSELECTIONMENU) {
				Instantiate (Resources.Load ("uGUIMenus/LevelSelectionMenu"));
				currentMenu = 3;
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.VEHICLESELECTIONMENU) {
				Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
				currentMenu = 2;
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MODESELECTION) {
				Instantiate (Resources.Load ("uGUIMenus/ModeSelection"));
				currentMenu = 0;
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.STORE) {
				Instantiate (Resources.Load ("uGUIMenus/StoreMenu"));
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.EVOLVEMENU) {
				Instantiate (Resources.Load ("uGUIMenus/EvolveMenu"));
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.FAMILYMENU) {
				Instantiate (Resources.Load ("uGUIMenus/FamilyMenu"));
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.OUTOFCOINS) {
				// Out-of-coins and player selection both open the player selection prefab and set
				// the state to PLAYERSELECTIONMENU. Later Escape presses therefore take the
				// player-selection branch of BackButtonHandling.
				currentMenu = 2;
				Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.PLAYERSELECTIONMENU);
			} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.PLAYERSELECTIONMENU) {
				currentMenu = 2;
				Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.PLAYERSELECTIONMENU);
			} else {
				// Any state not listed falls back to the main menu and sets the state to MAINMENU,
				// so currentMenu 1 and the state agree.
				currentMenu = 1;
				Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);
			}
		}
	
		/// <summary>
		/// The index is incremented first so that ChangeState parses the new entry. The old menu,
		/// found by its prefab name as tag, is destroyed after one second, and the next prefab is
		/// created. Example: 1 becomes 2, MenusArray[1]'s object goes, MenusArray[2] is
		/// instantiated.
		/// </summary>
		public void SwitchNextMenu()
		{
			currentMenu ++;
			ChangeState ();
			Destroy (GameObject.FindWithTag (MenusArray [currentMenu - 1].name),1);
			Instantiate (MenusArray [currentMenu]);
		}
		
		void FadeOut()
		{
			fadeObj.FadeOut();
		}
	
		/// <summary>
		/// Steps back one entry, clamped at 0. At 0 the index stays 0, MenusArray[0] is
		/// instantiated, and the object tagged with MenusArray[1]'s name is destroyed at once.
		/// </summary>
		public void SwitchPreviousMenu()
		{
			if(currentMenu  > 0)
			{
				currentMenu--;
			}
			ChangeState ();
			Instantiate(MenusArray[currentMenu]);
			Destroy (GameObject.FindWithTag(MenusArray[currentMenu + 1].name),0);
		}
		
		/// <summary>
		/// Replaces the current menu object with a fresh instance of the same prefab; the state is
		/// left unchanged.
		/// </summary>
		public void ReloadCurrentMenu()
		{
			Destroy(GameObject.FindWithTag(MenusArray[currentMenu].name));
			Instantiate(MenusArray[currentMenu]);
		}
	
		public void ChangeState()
		{
			// A prefab named "MainMenu", for example, parses as MAINMENU. Enum.Parse throws
			// ArgumentException when the upper-cased name matches no GameState.
			GameManager.GameState nextGameState = (GameManager.GameState)Enum.Parse (typeof(GameManager.GameState), MenusArray [currentMenu].name.ToUpper ());
			// Parsed states that have no case below are not applied to GameManager.
			switch (nextGameState)
			{
			case GameManager.GameState.MAINMENU:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.MAINMENU);
				break;
			case GameManager.GameState.PLAYERSELECTIONMENU:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.PLAYERSELECTIONMENU);
				break;
			case GameManager.GameState.MODESELECTION:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.MODESELECTION);
				break;
			case GameManager.GameState.EPISODEMENU:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.EPISODEMENU);
				break;
			case GameManager.GameState.VEHICLESELECTIONMENU:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.VEHICLESELECTIONMENU);
				break;
			case GameManager.GameState.LEVELSELECTIONMENU:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.LEVELSELECTIONMENU);
				break;
			case GameManager.GameState.LOADING:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.LOADING);
				// Only this entry starts a scene load. LoadScene waits 0.5 s first when the loaded
				// level index is 1 or 2.
				StartCoroutine(LoadScene(.5f));
				break;
			}
		}
	
		/// <summary>
		/// Passes the state straight to GameManager without a sound state.
		/// </summary>
		public void ChangeState(GameManager.GameState state)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(state);
		}
		
		/// <summary>
		/// Opens the store over the current menu without changing currentMenu. BackButtonHandling's
		/// STORE branch later destroys it, restores the previous state and calls StartMenu.
		/// </summary>
		public void OpenStore()
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
			UserPrefs.currentStoreMenuScreen = 1;
			Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
		}
		
		/// <summary>
		/// A false result does nothing. On success, the screen that belongs to the current state is
		/// refreshed, then a thank-you popup is shown unless one tagged LevelThankyou already
		/// exists.
		/// </summary>
		public void PurchaseProductResult(string package, bool result)
		{
			if(result == true) {
				switch(SingeltonBase<GameManager>.Instance.GetCurrentGameState()){
				case GameManager.GameState.STORE:
					GameObject.FindWithTag("StoreMenu").GetComponentInChildren<StoreMenuListener>().UpdateCoinsGems();
					break;
				case GameManager.GameState.VEHICLESELECTIONMENU:
					Debug.Log("enter in purchase vehic");
					break;
				case GameManager.GameState.EPISODEMENU:
					Debug.Log("enter in purchase episdoe");
					break;
				case GameManager.GameState.GAMEPLAY:
					break;
				case GameManager.GameState.PLAYERSELECTIONMENU:
					// Needs an object tagged PlayerSelectionMenu carrying PlayerChoiceHandler; its
					// buy controller refreshes the buy panel, coin total and upgrade panel.
					PlayerChoiceHandler player = GameObject.FindWithTag("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler>();
					player.buyController.setBuyPanel();
					player.buyController.setTotalCoins();
					player.buyController.setUpgradePanel();
					break;
				}
				if(!GameObject.FindWithTag("LevelThankyou"))
				{
					Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
				}
				Debug.Log("enter in purchase thank you called.");
			}
		}
	
		/// <summary>
		/// Jumps two entries ahead, e.g. 1 to 3, without showing the entry between. Unlike
		/// SwitchNextMenu, the new menu is created before the old one is destroyed, and unused
		/// assets are then unloaded.
		/// </summary>
		public void SkipNextMenu()
		{
			currentMenu += 2;
			ChangeState ();
			Instantiate(MenusArray[currentMenu]);
			Destroy(GameObject.FindWithTag(MenusArray[currentMenu - 2].name));
			Resources.UnloadUnusedAssets ();
		}
		/// <summary>
		/// Jumps back two entries with no lower clamp, so currentMenu must be at least 2 before the
		/// call.
		/// </summary>
		public void SkipPreviousMenu()
		{
			currentMenu -= 2;
			ChangeState ();
			Instantiate(MenusArray[currentMenu]);
			Destroy(GameObject.FindWithTag(MenusArray[currentMenu + 2].name));
			Resources.UnloadUnusedAssets ();
		}
		/// <summary>
		/// Episodes 1, 2 and 3 all load the same scene. Any other currentEpisode leaves async as it
		/// was. The state becomes GAMEPLAY as soon as the load starts, before it completes.
		/// </summary>
		public IEnumerator LoadScene(float waitTime)
		{
		   if(Application.loadedLevel == 1 || Application.loadedLevel == 2)
				yield return new WaitForSeconds (waitTime);
			switch (UserPrefs.currentEpisode) {
			case 1:
				async =  Application.LoadLevelAsync("Dolphin_Race 1");
				break;
			case 2:
				async =  Application.LoadLevelAsync("Dolphin_Race 1");
				break;
			case 3:
				async =  Application.LoadLevelAsync("Dolphin_Race 1");
				break;
			}
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE,GameManager.GameState.GAMEPLAY);
			yield return async;
		}
		
	
		/// <summary>
		/// An open thank-you popup takes priority over every state. Otherwise the current state
		/// decides which popup to close or which menu step to take, and each press closes at most
		/// one popup.
		/// </summary>
		public void BackButtonHandling()
		{
			GameObject obj = GameObject.FindWithTag("LevelThankyou");
			if(obj != null)
			{
				Destroy (obj);
			}
			else
			{		
				switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState())
				{
				case GameManager.GameState.LEVELSETTINGS:
					obj = GameObject.FindWithTag("LevelSettings");
					if(obj	!= null)
					{
						Destroy (obj);
						// Closing the settings overlay returns the state to whatever GameManager
						// recorded before it.
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
					}
					break;
				case GameManager.GameState.OUTOFCOINS:
					obj = GameObject.FindWithTag("LevelOutOfCoins");
					if(obj	!= null)
					{
						Destroy (obj);
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
					}
					break;
				case GameManager.GameState.INTRO:
					if(GameObject.FindGameObjectWithTag("VideoAd")){
						Destroy (GameObject.FindGameObjectWithTag("VideoAd"));
					}else if(GameObject.FindGameObjectWithTag("TweetPopup")){
						Destroy (GameObject.FindGameObjectWithTag("TweetPopup"));
					}else if(GameObject.FindGameObjectWithTag("LevelOutOfCoins")){
						Destroy (GameObject.FindGameObjectWithTag("LevelOutOfCoins"));
					}else if (GameObject.FindGameObjectWithTag("LockedLevelSkip")){
						Destroy (GameObject.FindGameObjectWithTag("LockedLevelSkip"));
					}
					break;
				case GameManager.GameState.MODESELECTION :
					// If no mode selection object exists, a step back is taken first. Then a video
					// ad or tweet popup is closed, or the application quits when neither is found.
					if(!GameObject.FindGameObjectWithTag("ModeSelection")){
						SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
					}
					if(GameObject.FindGameObjectWithTag("VideoAd")){
						Destroy (GameObject.FindGameObjectWithTag("VideoAd"));
					}else if(GameObject.FindGameObjectWithTag("TweetPopup")){
						Destroy (GameObject.FindGameObjectWithTag("TweetPopup"));
					}else{
						Application.Quit();
					}
					break;
					
				case GameManager.GameState.PLAYERSELECTIONMENU :
					if(GameObject.FindGameObjectWithTag("BuyConfirmationPopup")){	
						Destroy (GameObject.FindGameObjectWithTag("BuyConfirmationPopup"));
					}else if(GameObject.FindGameObjectWithTag("AdNotAvailable")){	
						Destroy (GameObject.FindGameObjectWithTag("AdNotAvailable"));
					}else  if(Variables.currentModeType.Equals(Variables.ModeType.DoubleBetMode) || Variables.currentModeType.Equals(Variables.ModeType.SurvivalMode)){
						SingeltonBase<MenuManager>.Instance.SkipPreviousMenu();
					}else{
						SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
					}
					break;
					
				case GameManager.GameState.EPISODEMENU :
					SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
					break;
					
				case GameManager.GameState.LEVELSELECTIONMENU:
					SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
					break;
					
				case GameManager.GameState.MAINMENU :
					if(GameObject.FindGameObjectWithTag("AdNotAvailable")){	
						Destroy (GameObject.FindGameObjectWithTag("AdNotAvailable"));
					}else if(GameObject.FindGameObjectWithTag("LockedLevelSkip")){	
						Destroy (GameObject.FindGameObjectWithTag("LockedLevelSkip"));
					}
					else if(GameObject.FindGameObjectWithTag("LockedLevelSkip"))
					{
						Destroy (GameObject.FindGameObjectWithTag("LockedLevelSkip"));
					}else if(GameObject.FindGameObjectWithTag("LevelOutOfCoins")){	
						Destroy (GameObject.FindGameObjectWithTag("LevelOutOfCoins"));
					}else{
					  SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
					 }
					break;
					
				case GameManager.GameState.REWARDMENU:
					Destroy(GameObject.FindWithTag("RewardMenu"));
					Application.Quit();
					break;
					
				// The previous state is restored before StartMenu so that StartMenu builds the
				// menu for that state.
				case GameManager.GameState.STORE:
						Destroy(GameObject.FindWithTag("StoreMenu"));
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
					SingeltonBase<MenuManager>.Instance.StartMenu();
					break;
					
				case GameManager.GameState.GAMEPLAY:
					// Pausing is skipped while a loading screen or revive popup is present. An
					// object tagged Hud with an EventHandler must exist.
					if(!GameObject.FindGameObjectWithTag("Loading") && !GameObject.FindWithTag("RevivePopup")){
						GameObject.FindWithTag("Hud").GetComponent<EventHandler>().pauseOnEscape();
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.PAUSEMENU);
					}
					break;
					
				case GameManager.GameState.PAUSEMENU:
					// Time scale is reset to 1 before resuming, and the exit popup is destroyed.
					Time.timeScale = 1;
					GameObject.FindWithTag("Hud").GetComponent<EventHandler>().resumeOnEscape();
					Destroy(GameObject.FindWithTag("LevelExit"));
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
					break;
					
				case GameManager.GameState.THANKYOU:
					Destroy(GameObject.FindWithTag("LevelThankyou"));
					SingeltonBase<GameManager>.Instance.ChangeState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
					break;
					
				case GameManager.GameState.EPISODEUNLOCK :
					Destroy(GameObject.FindWithTag("LevelUnlockEpisode"));
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
					break;
	
				case GameManager.GameState.RATEUS :
					if(UserPrefs.isRatesUS == false){
					}
					break;
					
				case GameManager.GameState.LOCKEDLEVELUNLOCK :
					// At most one popup is closed, and the previous state is restored in either
					// case.
					if(GameObject.FindGameObjectWithTag("LevelOutOfCoins")){	
						Destroy (GameObject.FindGameObjectWithTag("LevelOutOfCoins"));
					}else if(GameObject.FindGameObjectWithTag("LockedLevelSkip")){	
						Destroy (GameObject.FindGameObjectWithTag("LockedLevelSkip"));
					}
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
					break;
				default:
					break;
				}
			}
		}
	}
