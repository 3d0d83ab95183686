/*
 * Lets the player buy or hand back three boosters with coins by switching toggles, and turns the
 * toggles back on from saved preferences when the menu opens. Each toggle handler reads the
 * toggle's new state. Switching on spends the booster price if enough coins are held; otherwise it
 * switches the toggle back off and opens the out-of-coins menu. Switching off refunds the price
 * when the booster was bought. Two flags steer these handlers: isFirstTime mutes them while Awake
 * restores the toggles, and isRewardOnVideo makes them grant boosters without charging.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoosterMenuController : MonoBehaviour {

	public Toggle speedBoosterBtn;
	public Toggle avoidObstacleBoosterBtn;
	public Toggle doubleRewardBoosterBtn;
	/// <summary>
	/// While true, switching a toggle on marks its booster bought without taking coins; only
	/// unlockBoostersOnVideo sets it.
	/// </summary>
	private bool isRewardOnVideo = false;
	public Text doubleRewardBoosterPrice;

	/// <summary>
	/// Stays true from creation until Start, so toggle changes made in Awake do not charge, refund,
	/// play sounds or save.
	/// </summary>
	private bool isFirstTime = true;
	
	void Awake() {
		// Runs before the toggles are restored, so the double reward price and its label already
		// match the current level.
		setDoubleRewardBoosterPrice();
		// Setting isOn raises the toggle's value-changed event; any handler it reaches still sees
		// isFirstTime true and returns without touching coins.
		if (UserPrefs.isSpeedBoosterPurcahsed) {
			speedBoosterBtn.isOn = true;
		}
		if (UserPrefs.isAvoidObstaclesPurchased) {
			avoidObstacleBoosterBtn.isOn = true;
		}
		if (UserPrefs.isDoubleRewardPurchased) {
			doubleRewardBoosterBtn.isOn = true;
		}

	}

	/// <summary>
	/// Start runs after Awake, so from here on every toggle change counts as a player action.
	/// </summary>
	void Start() {
		isFirstTime = false;
	}

	public void onSpeedBoosterToggleClick() {

		if (!isFirstTime) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

			// isOn already holds the new value when this runs, so true means the booster was just
			// switched on.
			if (speedBoosterBtn.isOn) {
				if (!isRewardOnVideo) {
					if (UserPrefs.totalCoins < Constants.boosterPrices.speedBoosterPrice) {
						// The toggle is reverted and the bought flag cleared, so the booster stays
						// unowned when coins fall short.
						speedBoosterBtn.isOn = false;
						UserPrefs.isSpeedBoosterPurcahsed = false;

						bool isLevelOutOfCoinsOpened = false;
						// The out-of-coins menu is created only when no object tagged
						// LevelOutOfCoins exists, so repeated taps do not stack copies.
						GameObject levelOutOfCoins = GameObject.FindGameObjectWithTag("LevelOutOfCoins");
						if (levelOutOfCoins != null) {
							isLevelOutOfCoinsOpened = true;
						}
						if (!isLevelOutOfCoinsOpened) {
							//Move to OOC menu here
							Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
						}
					} else {
						// Example: with 300 coins and a price of 250, the balance drops to 50 and
						// the booster is marked bought.
						UserPrefs.totalCoins -= Constants.boosterPrices.speedBoosterPrice;
						UserPrefs.isSpeedBoosterPurcahsed = true;
						// The first argument is true for this spend and false for the matching
						// refund below.
						SingeltonBase<GAManager>.Instance.LogResourceEvent(true,"Cash", Constants.boosterPrices.speedBoosterPrice,"Cash", "Cash");
					}
				} else {
					UserPrefs.isSpeedBoosterPurcahsed = true;
				}
			} else {
				// Refunds only when the flag is set, so switching off a booster that was never
				// bought adds no coins; in the example above the balance goes from 50 back to 300.
				if (UserPrefs.isSpeedBoosterPurcahsed) {
					UserPrefs.totalCoins += Constants.boosterPrices.speedBoosterPrice;
					UserPrefs.isSpeedBoosterPurcahsed = false;
					SingeltonBase<GAManager>.Instance.LogResourceEvent(false,"Cash", Constants.boosterPrices.speedBoosterPrice,"Cash", "Cash");
				}
			}
			// Saved after every handled click, including the out-of-coins case.
			UserPrefs.Save();
		}

	}

	/// <summary>
	/// Same flow as the speed booster, using the avoid obstacle price and flag.
	/// </summary>
	public void onObstacleAvoidToggleClick() {
		
		if (!isFirstTime) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			
			if (avoidObstacleBoosterBtn.isOn) {
				if (!isRewardOnVideo) {
					if (UserPrefs.totalCoins < Constants.boosterPrices.avoidObstacleBoosterPrice) {
						avoidObstacleBoosterBtn.isOn = false;
						UserPrefs.isAvoidObstaclesPurchased = false;
						
						bool isLevelOutOfCoinsOpened = false;
						GameObject levelOutOfCoins = GameObject.FindGameObjectWithTag("LevelOutOfCoins");
						if (levelOutOfCoins != null) {
							isLevelOutOfCoinsOpened = true;
						}
						if (!isLevelOutOfCoinsOpened) {
							//Move to OOC menu here
							Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
						}
					} else {
						UserPrefs.totalCoins -= Constants.boosterPrices.avoidObstacleBoosterPrice;
						UserPrefs.isAvoidObstaclesPurchased = true;
						SingeltonBase<GAManager>.Instance.LogResourceEvent(true,"Cash", Constants.boosterPrices.avoidObstacleBoosterPrice,"Cash", "Cash");
					}
				} else {
					UserPrefs.isAvoidObstaclesPurchased = true;
				}
			} else {
				if (UserPrefs.isAvoidObstaclesPurchased) {
					UserPrefs.totalCoins += Constants.boosterPrices.avoidObstacleBoosterPrice;
					UserPrefs.isAvoidObstaclesPurchased = false;
					SingeltonBase<GAManager>.Instance.LogResourceEvent(false,"Cash", Constants.boosterPrices.avoidObstacleBoosterPrice,"Cash", "Cash");
				}
			}
			UserPrefs.Save();
		}
		
	}

	/// <summary>
	/// Same flow again, with the double reward price set by setDoubleRewardBoosterPrice in Awake.
	/// </summary>
	public void onDoubleRewardToggleClick() {
		
		if (!isFirstTime) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			
			if (doubleRewardBoosterBtn.isOn) {

				if (!isRewardOnVideo) {
					if (UserPrefs.totalCoins < Constants.boosterPrices.doubleRewardBoosterPrice) {
						doubleRewardBoosterBtn.isOn = false;
						UserPrefs.isDoubleRewardPurchased = false;
						
						bool isLevelOutOfCoinsOpened = false;
						GameObject levelOutOfCoins = GameObject.FindGameObjectWithTag("LevelOutOfCoins");
						if (levelOutOfCoins != null) {
							isLevelOutOfCoinsOpened = true;
						}
						if (!isLevelOutOfCoinsOpened) {
							//Move to OOC menu here
							Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
						}
					} else {
						UserPrefs.totalCoins -= Constants.boosterPrices.doubleRewardBoosterPrice;
						UserPrefs.isDoubleRewardPurchased = true;
						SingeltonBase<GAManager>.Instance.LogResourceEvent(true,"Cash", Constants.boosterPrices.doubleRewardBoosterPrice,"Cash", "Cash");
					}
				} else {
					UserPrefs.isDoubleRewardPurchased = true;
				}
			} else {
				if (UserPrefs.isDoubleRewardPurchased) {
					UserPrefs.totalCoins += Constants.boosterPrices.doubleRewardBoosterPrice;
					UserPrefs.isDoubleRewardPurchased = false;
					SingeltonBase<GAManager>.Instance.LogResourceEvent(false,"Cash", Constants.boosterPrices.doubleRewardBoosterPrice, "Cash", "Cash");
				}
			}
			UserPrefs.Save();
		}
		
	}

	public void OnVideoAdBtnClick() {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

		// Records boosters as the pending reward type before the rewarded video is requested.
		Variables.videoAdRewardType = Variables.VideoAdReward.BOOSTERS_UNLOCK;
		UnityAdsHelper.ShowAd("rewardedVideoZone");
	}

	/// <summary>
	/// Turns on each toggle that is off while isRewardOnVideo is true, so the handlers mark those
	/// boosters bought without charging. Toggles that are already on raise no event and keep their
	/// state.
	/// </summary>
	public void unlockBoostersOnVideo () {
		isRewardOnVideo = true;
		if (!speedBoosterBtn.isOn) {
			speedBoosterBtn.isOn = true;
		}
		if (!doubleRewardBoosterBtn.isOn) {
			doubleRewardBoosterBtn.isOn = true;
		}
		if (!avoidObstacleBoosterBtn.isOn) {
			avoidObstacleBoosterBtn.isOn = true;
		}
		// Cleared again so that later player taps are charged normally.
		isRewardOnVideo = false;
	}

	/// <summary>
	/// Sets the price by current level: up to 2 costs 250, 3 to 9 costs 500, 10 to 17 costs 800,
	/// and 18 to 23 costs 1200. Above 23 no branch matches, so the price keeps its previous value.
	/// Example: level 12 gives 800.
	/// </summary>
	void setDoubleRewardBoosterPrice () {
		if ( UserPrefs.currentLevel <= 2) {
			Constants.boosterPrices.doubleRewardBoosterPrice = 250;
		} else if ( UserPrefs.currentLevel > 2 &&  UserPrefs.currentLevel <= 9) {
			Constants.boosterPrices.doubleRewardBoosterPrice = 500;
		} else if ( UserPrefs.currentLevel > 9 &&  UserPrefs.currentLevel <= 17) {
			Constants.boosterPrices.doubleRewardBoosterPrice = 800;
		} else if ( UserPrefs.currentLevel > 17 &&  UserPrefs.currentLevel <= 23) {
			Constants.boosterPrices.doubleRewardBoosterPrice = 1200;

		}
		doubleRewardBoosterPrice.text = Constants.boosterPrices.doubleRewardBoosterPrice.ToString();

	}
}
