/*
 * Keeps the game's central state: the current and previous menu or play state, the current sound
 * state, coin and gem balances in UserPrefs, and purchase results. ChangeState records a new
 * state, may swap a level completion for the rate prompt, hands the state to SubMenuManager
 * through a coroutine that can add a delay, and then runs side effects such as ads and analytics.
 * The sound overload sets the sound state and asks SoundManager to play. Successful store
 * purchases grant coins or unlock players and are reported to GAManager and MenuManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameManager : SingeltonBase<GameManager>
{
	#region VARIABLES

	/// <summary>
	/// Values passed to SubMenuManager.SwitchMenu to choose a menu. Only some of them get extra
	/// handling in ChangeState.
	/// </summary>
	public enum GameState
	{
		INTRO,
		MAINMENU,
		EPISODEMENU,
		LEVELSELECTIONMENU,
		VEHICLESELECTIONMENU,
		CAMERAROTATION,
		CRASHED,
		TIMEOVER,
		PAUSED,
		GAMEPLAY,
		RATEUS,
		OUTOFCOINS,
		STORE,
		LEVELCOMPLETE,
		LEVELFAIL,
		LEVELSKIP,
		LEVELSETTINGS,
		PAUSEMENU,
		THANKYOU,
		EPISODEUNLOCK,
		LOADING,
		REWARDMENU,
		UNLOCKALLLEVELS,
		LOCKEDLEVELUNLOCK,
		DOOROPENED,
		TUTORIAL,
		DOORCLOSED,
		ATTACKINSTRUCTIONS,
		Escape,
		EVOLVEMENU,
		FAMILYMENU,
		PLAYERSELECTIONMENU,
		BUYMOREHINTS,
		MODESELECTION

	}

	/// <summary>
	/// Stored by the sound overload of ChangeState just before SoundManager.PlaySound is called.
	/// </summary>
	public enum SoundState
	{
		BUTTONCLICKSOUND,
		MUTESOUND,
		UNMUTESOUND,
		MENUSOUND,
		LEVELCOMPLETIONSOUND,
		PLAYERATTACKSOUND,
		PLAYERRUNSOUND,
		WATERSPLASHSOUND,
		MUTEMUSIC,
		UNMUTEMUSIC,
		HITSOUND,
		UPGRADESOUND,
		THUNDERSOUND,
		RAINSOUND,
		GAMEPLAYSOUND,
		LEVELFAIL,
		NEIGHSOUND,
		GOSOUND,
		DOOROPENING,
		THREE,
		TWO,
		ONE,
		BEEPSOUND,
		AUDIENCECHEER,
		BEAGLESOUND,
		STARSFILLSOUND,
		STOPSOUND,
		COIN,
		ROAR,
		DEATH,
		NONE,
		electric,
		lazer,
		whirl,
		mine
	}

	/// <summary>
	/// Updated only in SetGameState, so it always holds the state that was current before the
	/// latest SetGameState call.
	/// </summary>
	GameState previousGameState;
	GameState currentGameState;

	SoundState currentSoundState;

	/// <summary>
	/// Counts level completions since the rate prompt last replaced one; it goes back to 0 after
	/// the prompt is shown.
	/// </summary>
	int RateUsCount;
	/// <summary>
	/// True until the first MODESELECTION state, so the ad for that state is shown once per run.
	/// </summary>
	bool gameLaunch = true;


	public delegate void StateHandler(GameState state);
	public event StateHandler OnStateChange;

	#endregion

	#region UNITY_CALLBACKS

	void Awake ()
	{
		UserPrefs.ItemPrefs ();
		UserPrefs.GetItemPrefs ();
	}

	void Start ()
	{
		UserPrefs.Load();

		// Resets the ad counter at the start of each run.
		Constants.AdsCounter = 0;

		SingeltonBase<GAManager>.Instance.LogDesignEvent ("GameLaunch:Splash");

		if (!UserPrefs.isSound)
		{
		}
	}

	void Update ()
	{
	}

	#endregion

	#region PUBLIC_FUNCTIONS

	public GameState GetCurrentGameState ()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState ()
	{
		return previousGameState;
	}

	public SoundState GetSoundState ()
	{
		return currentSoundState;
	}

	void SetGameState (GameState state)
	{
		// Moves the old current state into previous before overwriting it, so GetPreviousGameState
		// reports the state before the latest change.
		previousGameState = currentGameState;
		currentGameState = state;
	}

	void SetSoundState (SoundState state)
	{
		currentSoundState = state;
	}

	void InstRateUs ()
	{
	}
	
	/// <summary>
	/// A coroutine runs synchronously up to its first yield. When neither delay applies, SwitchMenu
	/// is therefore called at once, inside StartCoroutine. After a success or fail, the menu
	/// appears 2.5 or 2.0 seconds later.
	/// </summary>
	IEnumerator changeStateInSubMenuManager(GameState state)
	{
		if(Variables.isLevelSuccessfull && state == GameState.LEVELCOMPLETE)
		{
			yield return new WaitForSeconds(2.5f);
		}
		else if(Variables.isLevelFail && state == GameState.LEVELFAIL)
		{
			yield return new WaitForSeconds(2.0f);
		}
		
		SingeltonBase<SubMenuManager>.Instance.SwitchMenu (state);
		
	}

	public void ChangeState (GameState state)
	{
		SetGameState (state);

		// Example: the 1st and 2nd completions raise the count to 1 and 2. The 3rd finds it at 2
		// and becomes RATEUS instead, with the count reset to 0. So until the player has rated,
		// every third completion shows the prompt. The second SetGameState leaves LEVELCOMPLETE as
		// the previous state.
		if(RateUsCount == 2 && state == GameState.LEVELCOMPLETE && !UserPrefs.isRatesUS)
		{
			state = GameState.RATEUS;
			SetGameState (state);
			RateUsCount = 0;
		}

		// Started before the switch below, so the side effects there run before any delayed menu
		// change.
		StartCoroutine(changeStateInSubMenuManager(state));
		

		// Switches on currentGameState, not on the incoming state. A completion replaced by RATEUS
		// therefore does not increase RateUsCount.
		switch (currentGameState) 
		{
		case GameState.INTRO:
			break;
		
		case GameState.MODESELECTION:
			
			if(gameLaunch)
			{
				// Shown only on the first MODESELECTION after launch, because gameLaunch is
				// cleared right after.
				SingeltonBase<AdsManager>.Instance.DisplayAd ();
			
				gameLaunch = false;
			}

			break;

		case GameState.MAINMENU:

			
			if( (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.PLAYERSELECTIONMENU 
			     || SingeltonBase<GameManager>.Instance.GetPreviousGameState () == GameState.PAUSEMENU
			     ||
			     !gameLaunch) || (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.GAMEPLAY))
			{
			}	
		

			break;
		
		case GameState.TIMEOVER:
			break;
		
		case GameState.PAUSED:
			break;
		
		case GameState.LEVELCOMPLETE:
			
			// Read on the next ChangeState call to decide whether the rate prompt replaces a
			// completion.
			RateUsCount++;
				
			break;
		
		case GameState.LEVELFAIL:
			break;
		
		case GameState.GAMEPLAY:
			
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("PlayArea:Start");
			// Unlike the mode selection ad, this runs every time gameplay starts.
			SingeltonBase<AdsManager>.Instance.DisplayAd ();

			break;
		
		case GameState.CRASHED:
			break;		
		}
	}

	public void ChangeState (SoundState soundState)
	{
		SetSoundState (soundState);

		SingeltonBase<SoundManager>.Instance.PlaySound ();
	}

	/// <summary>
	/// The sound is set and played before the game state changes.
	/// </summary>
	public void ChangeState (SoundState soundState, GameState gameState)
	{
		ChangeState (soundState);
		ChangeState (gameState);
	}
	#endregion

	#region IAP

	public void PurchasePackage (string package)
	{
		SingeltonBase<StoreManager>.Instance.PurchasePackage (package);
		
		// The price comes from GetPackagePrice, so a try for the package ending in 27500cash is
		// logged as "Store:IAP:Try:299", and an unknown package as "...:0".
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Store:IAP:Try:" + GetPackagePrice (package));
	}

	public void Restore ()
	{
		SingeltonBase<StoreManager>.Instance.RestoreCompletedTransactions ();
	}

	#endregion

	#region SOCIAL_INTEGRATION

	public void ShowLeaderBoard ()
	{

	}
	
	public void GoogleSignIn ()
	{
		
	}

	public void ShowAchievements ()
	{

	}

	public void SubmitScore (long vehiclesParked, long coinsCollected)
	{
		
	}

	public void SubmitAchievement ()
	{
		
	}

	#endregion

	#region COINS_HANDLING

	public void AddCoins (int coins)
	{
		// Both the spendable total and the lifetime collected count grow. SubtractCoins lowers
		// only the total.
		UserPrefs.totalCoins = UserPrefs.totalCoins + coins;
		UserPrefs.coinsCollected = UserPrefs.coinsCollected + coins;
		UserPrefs.Save ();
	}

	public void AddGems (int gems)
	{

	}

	public void SubtractCoins (int coins)
	{
		UserPrefs.totalCoins = UserPrefs.totalCoins - coins;
		UserPrefs.Save ();
	}

	public void SubtractGems (int gems)
	{
		UserPrefs.totalGems = UserPrefs.totalGems - gems;
		UserPrefs.Save ();
	}

	#endregion

	#region GA

	public void PurchaseProductResult (string package, bool result,string purchaseData,string signature)
	{
		// Logging happens for failures too. Everything after it runs only when result is true.
		LogGAEvent (package, result,purchaseData,signature);
		LogResourceEvent (package);
		
		if (result)
		{
			// Set by every successful purchase, whatever the package.
			UserPrefs.isIgnoreAds = true;
			
			SingeltonBase<SoundManager>.Instance.PlaySound ();
			
			// Each coin package records its amount in Variables.currentPackageCoins, adds that
			// many coins, marks coins as purchased and reports the amount as a cash resource.
			if (package == "com.brilaro.dolphin.racing.4500cash")
			{
				Variables.currentPackageCoins = 4500;
				AddCoins (4500);
				UserPrefs.isCoinsPurchsed = true;

				SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Cash", 4500, "Cash", "Cash");
			}
			else if (package == "com.brilaro.dolphin.racing.10000cash")
			{
				Variables.currentPackageCoins = 10000;
				AddCoins (10000);
				UserPrefs.isCoinsPurchsed = true;

				SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Cash", 10000, "Cash", "Cash");
			}
			else if (package == "com.brilaro.dolphin.racing.27500cash")
			{
				Variables.currentPackageCoins = 27500;
				AddCoins (27500);
				UserPrefs.isCoinsPurchsed = true;
				
				SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Cash", 27500, "Cash", "Cash");
			}
			else if (package == "com.brilaro.dolphin.racing.48500cash")
			{
				Variables.currentPackageCoins = 48500;
				AddCoins (48500);
				UserPrefs.isCoinsPurchsed = true;

				SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Cash", 48500, "Cash", "Cash");
			}
			else if (package == "com.brilaro.dolphin.racing.85000cash")
			{
				Variables.currentPackageCoins = 85000;
				AddCoins (85000);
				UserPrefs.isCoinsPurchsed = true;
				
				SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Cash", 85000, "Cash", "Cash");
			}
			else if (package == "com.brilaro.dolphin.racing.130000cash")
			{
				Variables.currentPackageCoins = 130000;
				AddCoins (130000);
				UserPrefs.isCoinsPurchsed = true;
				
				SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Cash", 130000, "Cash", "Cash");
			}
			else if (package == "com.brilaro.mermaid.vgpseatreasure")
			{
				Variables.currentPackageCoins = 7500;
				Variables.currentPackageGems = 7500;
				AddCoins (7500);
				AddGems (7500);
				UserPrefs.isCoinsPurchsed = true;
				
				SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "Cash", 7500, "Cash", "Cash");
			}

			// These two packages unlock every entry in playerUnlockArray and set the purchased and
			// restored flags before saving.
			if(package == "com.brilaro.horse.racing.derby2016.package1" || package == "com.brilaro.horse.racing.derby2016.package2")
			{
				for(int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
				{
					UserPrefs.playerUnlockArray[i] = true;
				}

				if(!UserPrefs.hasPurchased)
				{
					UserPrefs.hasPurchased = true;
				}
				
				if(!UserPrefs.hasRestored)
				{
					UserPrefs.hasRestored = true;
				}

				UserPrefs.Save ();
				
			}
			
			// MenuManager hears about the purchase only after the rewards above are applied.
			SingeltonBase<MenuManager>.Instance.PurchaseProductResult (package, result);
		}
	}

	void LogGAEvent (string package, bool result,string purchaseData,string signature)
	{
		// On success, a business event carries the price, the purchase data and the signature. On
		// failure, only a design event with the price is logged.
		if (result)
			SingeltonBase<GAManager>.Instance.LogBusinessEvent (GetPackagePrice (package), "Cash", "Cash", purchaseData, signature);
		else
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Store:IAP:Fail:" + GetPackagePrice (package));
	}

	void LogResourceEvent (string packageID)
	{
		// Picks gem and coin amounts per package id. An unlisted id leaves both at 0.
		int gem = 0;
		int coin = 0;
		
		if (packageID == "com.brilaro.dolphin.racing.4500cash")
		{
			gem = 2000;
			coin = 4500;
		}
		else if (packageID == "com.brilaro.dolphin.racing.10000cash")
		{
			gem = 2500;
			coin = 10000;
		}
		else if (packageID == "com.brilaro.dolphin.racing.27500cash")
		{
			gem = 6000;
			coin = 27500;
		}
		else if (packageID == "com.brilaro.dolphin.racing.48500cash")
		{
			gem = 0;
			coin = 48500;
		}
		else if (packageID == "com.brilaro.dolphin.racing.85000cash")
		{
			gem = 7500;
			coin = 85000;
		}
		else if (packageID == "com.brilaro.mermaid.vgpseatreasure")
		{
			gem = 7500;
			coin = 7500;
		}
	}

	/// <summary>
	/// Prices are whole numbers, such as 299 for the package ending in 27500cash. Any id not
	/// listed, including the one ending in 130000cash, returns 0.
	/// </summary>
	int GetPackagePrice (string package)
	{
		int price = 00;
		if (package == "com.brilaro.dolphin.racing.4500cash")
		{
			price = 99;
		}
		else if (package == "com.brilaro.dolphin.racing.10000cash")
		{
			price = 99;
		}
		else if (package == "com.brilaro.dolphin.racing.27500cash")
		{
			price = 299;
		}
		else if (package == "com.brilaro.dolphin.racing.48500cash")
		{
			price = 499;
		}
		else if (package == "com.brilaro.dolphin.racing.85000cash")
		{
			price = 999;
		}
		else if (package == "com.brilaro.mermaid.vgpseatreasure")
		{
			price = 799;
		}
		return price;
	}
	#endregion

	#region ADDITIONAL

	public void AddTime(float time)
	{
		// FindWithTag returns the first active object with the tag, or null if there is none. The
		// value is passed on through SendMessage to an "AddTime" method on that object.
		GameObject.FindWithTag("Thumb").SendMessage("AddTime", time);
	}
	public void ShowTime(int price)
	{
		// The price argument is passed unchanged to "ScaledTimerText" on the object tagged
		// TimerText.
		GameObject.FindWithTag("TimerText").SendMessage("ScaledTimerText", price);
	}
	
	#endregion
}
