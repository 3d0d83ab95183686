/*
 * Plays the menus the way a player would. Each test sets saved progress in UserPrefs, clicks named
 * buttons and advances simulated time with Wait so transitions can finish. It then checks the
 * saved values, the GameManager state, which popups exist and the text collected in Log. Values
 * saved before Launch come back as the start-up save. Tests that click without launching rely on
 * the game already being at mode selection. Prices are checked by their effect on the balance, so
 * tests that spend coins set totalCoins first.
 */
using Billing;
using GameStart;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>The menu jobs, each played from the menus as a player would.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void LaunchReadsTheSaveLogsTheSplashAndShowsModeSelectionWithTheLaunchAd()
	{
		// The coins are saved before Launch, so the label must show the stored 1234. On this save
		// the survival lock stays shown and the double-bet lock is hidden.
		UserPrefs.totalCoins = 1234;
		UserPrefs.Save();
		Launch();
		Wait(0.1f);
		Assert.Contains("GA:Design:GameLaunch:Splash", Log);
		Assert.Contains("Ads: show video", Log);
		Assert.Equal(GameManager.GameState.MODESELECTION, State);
		ModeSelection mode = Find<ModeSelection>();
		Assert.Equal("1234", mode.totalCoins.text);
		Assert.True(mode.survivalMode_lock_image.enabled);
		Assert.False(mode.doubleBetMode_lock_image.enabled);
	}

	[Fact]
	public void ModeSelectionOpensEachModeAndTheLinks()
	{
		// Survival opens the video-ad popup instead of a menu. Cancel closes it so the next
		// buttons can be reached.
		Click("btn_Survival");
		Assert.NotNull(Find("VideoAd"));
		Click("btn_Cancel");
		Click("btn_DoubleBet");
		// Two seconds let the menu transition finish before the player selection menu is looked
		// up.
		Wait(2);
		Assert.NotNull(Find("PlayerSelectionMenu"));
		Click("btn_Back");
		Wait(2);
		Click("btn_MoreGames");
		// More Games only logs the URL it would open, and the check matches just its prefix.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", Log);
		Click("btn_Settings");
		Assert.NotNull(Find("LevelSettings"));
		Click("btn_Close");
		Click("btn_Career");
		Wait(2);
		Assert.NotNull(Find("MainMenu"));
		// Career sets the mode type as well as opening the level map.
		Assert.Equal(Variables.ModeType.CareerMode, Variables.currentModeType);
	}

	[Fact]
	public void LevelMapShowsStarsAndLocksAndOpensTheObjectiveOfAnUnlockedLevel()
	{
		// Level index 0 gets two stars and the unlocked count is 2. Levels 1 and 2 are then open
		// and level 3 is locked.
		UserPrefs.LevelsStars[0] = 2;
		UserPrefs.unlockLevelsArrays[0] = 2;
		Click("btn_Career");
		Wait(3);
		MainMenuListener map = Find<MainMenuListener>();
		// Two of three stars must give a partial fill, from 0.3 up to below 0.649, so it is
		// neither empty nor full. An unplayed level shows 0.
		Assert.InRange(map.BrightStarsForAllLevels[0].fillAmount, 0.3f, 0.649f);
		Assert.Equal(0, map.BrightStarsForAllLevels[1].fillAmount);
		Assert.False(GameObject.Find("btn_Level2").transform.Find("Lock").gameObject.activeSelf);
		Assert.True(GameObject.Find("btn_Level3").transform.Find("Lock").gameObject.activeSelf);

		Click("btn_Level1");
		Assert.Equal("Tutorial Level", Find<LevelObjectiveListener>().MissionText2.text);
		Click("btn_Cancel");
		Wait(0.5f);
		Click("btn_Level2");
		Assert.Equal("Defeat all opponents", Find<LevelObjectiveListener>().MissionText2.text);
		Click("btn_Begin");
		Wait(2);
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, State);
		// Levels are zero-based in the save, so beginning btn_Level2 stores currentLevel 1.
		Assert.Equal(1, UserPrefs.currentLevel);
	}

	[Fact]
	public void LockedLevelUnlocksForCoinsOrByVideoAndFreeCoinsAddTwoHundred()
	{
		Click("btn_Career");
		Wait(2);
		// On a fresh save the free-coins video pays 200, and the coin label updates at once.
		Click("btn_FreeCoins");
		Assert.Equal(200, UserPrefs.totalCoins);
		Assert.Equal("200", Label("lbl_Coins").text);
		Click("btn_Level5");
		// With 200 coins the coin unlock is refused: the unlocked count stays 1 and the
		// out-of-coins popup opens.
		Click("btn_UnlockCoins");
		Assert.Equal(1, UserPrefs.unlockLevelsArrays[0]);
		Assert.NotNull(Find("LevelOutOfCoins"));
		Click("btn_Close");
		Click("btn_Level5");
		// The video unlock raises the count from 1 to 2 and closes the locked-level popup.
		Click("btn_UnlockVideo");
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Null(Find("LockedLevelSkip"));
		// Worked: 600 minus the 100 left means this coin unlock costs 500, and the count rises to
		// 3.
		UserPrefs.totalCoins = 600;
		Click("btn_Level5");
		Click("btn_UnlockCoins");
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(100, UserPrefs.totalCoins);
		Click("btn_Back");
		Wait(1.5f);
		Assert.Equal(GameManager.GameState.MODESELECTION, State);
	}

	[Fact]
	public void DolphinSelectionStepsThroughDolphinsAndUpgradesForCoins()
	{
		// 700 coins cover the first speed upgrade but not the second: 700 − 300 = 400, which is
		// less than the 600 asked next.
		UserPrefs.totalCoins = 700;
		OpenCareerLevel(0);
		// Dolphin 0 is first, so there is no previous button. Dolphin 1 is not owned, so the buy
		// panel replaces the upgrade panel.
		Assert.False(GameObject.Find("btn_PreviousDolphin") != null);
		Click("btn_NextDolphin");
		Assert.Equal(1, UserPrefs.playerID);
		Assert.NotNull(GameObject.Find("BuyPanel"));
		Assert.Null(GameObject.Find("UpgradePanel"));
		Click("btn_PreviousDolphin");
		Assert.Equal(0, UserPrefs.playerID);

		Click("btn_UpgradeSpeed");
		Assert.Equal(2, UserPrefs.Item4Speed);
		Assert.Equal(400, UserPrefs.totalCoins);
		// The label shows the next price, with two spaces before Coins.
		Assert.Equal("600  Coins", Label("CoinsSpeedText").text);
		Click("btn_UpgradeSpeed");
		Assert.Equal(2, UserPrefs.Item4Speed);
		Assert.NotNull(Find("LevelOutOfCoins"));
		Click("btn_Close");

		Click("btn_Play");
		Wait(2);
		Assert.Equal("Dolphin_Race 1", Application.loadedLevelName);
		// The upgrade has been written to the PlayerPrefs store by the time the race scene has
		// loaded.
		Assert.Equal(2, PreviewLabs.PlayerPrefs.GetInt("Item4Speed"));
	}

	[Fact]
	public void BoostersBuyWithCoinsRefundWhenTurnedOffAndRefuseWhenShort()
	{
		// Worked: the speed booster costs 600 − 400 = 200 and is refunded when toggled off. Shield
		// plus double reward together take 600 − 50 = 550.
		UserPrefs.totalCoins = 600;
		OpenCareerLevel(0);
		Click("tgl_SpeedBooster");
		Assert.True(UserPrefs.isSpeedBoosterPurcahsed);
		Assert.Equal(400, UserPrefs.totalCoins);
		Click("tgl_SpeedBooster");
		Assert.False(UserPrefs.isSpeedBoosterPurcahsed);
		Assert.Equal(600, UserPrefs.totalCoins);
		Click("tgl_ShieldBooster");
		Click("tgl_DoubleReward");
		Assert.Equal(50, UserPrefs.totalCoins);
		// With 50 coins the 200 speed booster is refused, and its toggle is switched back off.
		Click("tgl_SpeedBooster");
		Assert.False(UserPrefs.isSpeedBoosterPurcahsed);
		Assert.False(Find<BoosterMenuController>().speedBoosterBtn.isOn);
		Assert.NotNull(Find("LevelOutOfCoins"));
		Click("btn_Close");

		// The booster video grants the speed booster without touching the balance.
		Click("btn_BoostersVideo");
		Assert.True(UserPrefs.isSpeedBoosterPurcahsed);
		Assert.Equal(50, UserPrefs.totalCoins);
	}

	[Fact]
	public void StorePurchaseIsRefusedByTheBillingStandInAndBackReturns()
	{
		Click("btn_Store");
		Click("btn_Package1");
		Assert.Contains("GA:Design:Store:IAP:Fail:99", Log);
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.Null(Find("LevelThankyou"));
		Click("btn_Back");
		Assert.NotNull(Find("ModeSelection"));

		Click("btn_Career");
		Wait(2);
		Click("btn_Level1");
		Click("btn_Begin");
		Wait(2);
		// Restore, reached again after Begin, finds nothing and shows only the nothing-to-restore
		// text.
		Click("btn_Restore");
		Assert.True(Find<InAppMessageListener>().nothingToRestoreText.enabled);
		Assert.False(Find<InAppMessageListener>().somethingToRestoreText.enabled);
	}

	[Fact]
	public void PaidPackageAddsCoinsThanksAndRemovesAds()
	{
		// Marking the package as paid makes the same click succeed: 4500 coins, the store label
		// updated and the ads flag set.
		BillingService.SetPaid("com.brilaro.dolphin.racing.4500cash");
		Click("btn_Store");
		Click("btn_Package1");
		Assert.Equal(4500, UserPrefs.totalCoins);
		Assert.NotNull(Find("LevelThankyou"));
		Assert.Equal("4500", GameObject.FindWithTag("lbl_CoinsStoreMenu").GetComponent<Text>().text);
		Assert.True(UserPrefs.isIgnoreAds);
		Click("btn_Ok");
		Click("btn_Back");
		Assert.False(Find<RemoveAdsController>().AdsImage.enabled);
		Launch();
		// Only the log after the last GameLaunch is checked. This means the relaunch must show no
		// ad, while the entries from the first launch are ignored.
		Assert.DoesNotContain("Ads: show", Log.Substring(Log.LastIndexOf("GameLaunch")));
	}

	[Fact]
	public void BackKeyClosesTheTopPopupOrStepsBackAndQuitsFromModeSelection()
	{
		Click("btn_Career");
		Wait(2);
		// The first Escape closes the locked-level popup and stays on the map. The second returns
		// to mode selection.
		Click("btn_Level5");
		Game.Command("key Escape");
		Assert.Null(Find("LockedLevelSkip"));
		Assert.NotNull(Find("MainMenu"));
		Game.Command("key Escape");
		Wait(1);
		Assert.NotNull(Find("ModeSelection"));
		Click("btn_Survival");
		Game.Command("key Escape");
		Assert.Null(Find("VideoAd"));
		// That Escape closed only the video-ad popup. With nothing open, the next Escape requests
		// quitting.
		Assert.False(Host.QuitRequested);
		Game.Command("key Escape");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void SettingsTurnSoundAndMusicOffAndKeepThemInTheSave()
	{
		Click("btn_Settings");
		Click("btn_Sound");
		Click("btn_Music");
		Assert.False(UserPrefs.isSound);
		Assert.False(UserPrefs.isMusic);
		// Turning sound and music off mutes every AudioSource on the sound manager.
		Assert.All(SingeltonBase<SoundManager>.Instance.gameObject.GetComponents<AudioSource>(), source => Assert.True(source.mute));
		Click("btn_Close");
		Assert.Equal(GameManager.GameState.MODESELECTION, State);
		// After relaunch both flags are still off, and one click on Sound turns sound back on.
		Launch();
		Assert.False(UserPrefs.isSound);
		Assert.False(UserPrefs.isMusic);
		Click("btn_Settings");
		Click("btn_Sound");
		Assert.True(UserPrefs.isSound);
	}

	[Fact]
	public void CustomizationShowsTheLockedItemsPriceAndBuysItAfterConfirmation()
	{
		UserPrefs.totalCoins = 1200;
		OpenCareerLevel(0);
		PlayerCustomization shop = Find<PlayerCustomization>();
		// Rider 1 is marked owned after the menu opens, so the price and buy button that follow
		// belong to the locked hair 1.
		UserPrefs.riderUnlock[1] = 1;
		Click("btn_Rider");
		Click("btn_Hair");
		Assert.True(shop.riderSelectionSprite[1].activeSelf);
		Assert.True(shop.hairSelectionSprite[1].activeSelf);
		Assert.Equal(" 1000$", shop.unlockButtonPriceText.text);
		Assert.True(shop.buyButton.activeSelf);
		Click("btn_Buy");
		// Buying needs the Yes confirmation: 1200 − 1000 leaves 200, hair 1 becomes owned and Play
		// is shown again.
		Click("btn_Yes");
		Assert.Equal(1, UserPrefs.hairUnlock[1]);
		Assert.Equal(200, UserPrefs.totalCoins);
		Assert.True(shop.playButton.activeSelf);
		Click("btn_Hair");
		Click("btn_Buy");
		// With 200 coins, buying the next hair sends the game to OUTOFCOINS and leaves
		// hairUnlock[2] at 0.
		Assert.Equal(GameManager.GameState.OUTOFCOINS, State);
		Assert.Equal(0, UserPrefs.hairUnlock[2]);
	}

	[Fact]
	public void MenuDolphinsSwimTheirLoopsAndJumpAtProps()
	{
		// A menu dolphin must cover more than 8 units along z in 4 seconds, trigger its jump and
		// carry the follow camera as its child.
		GameObject dolphin = GameObject.Find("MenuDolphinA");
		Vector3 start = dolphin.transform.position;
		Wait(4);
		Assert.True(dolphin.transform.position.z > start.z + 8);
		Assert.True(dolphin.GetComponent<Animator>().WasTriggered("jump"));
		Assert.Equal(dolphin.transform, GameObject.Find("FollowCamera").transform.parent);

		OpenCareerLevel(0);
		GameObject selected = GameObject.Find("MenuDolphin3");
		Vector3 before = selected.transform.position;
		Wait(1);
		// In player selection, dolphin 3 swims forward while dolphin 0 keeps its running effect
		// off.
		Assert.True(selected.transform.position.z > before.z + 2);
		Assert.True(GameObject.Find("MenuDolphin0").GetComponent<AINPC_MenuDolphin>().runningEffect.activeSelf == false);
	}

	[Fact]
	public void DeviceCheckSetsQualityAndTheRaceTurnsShadowsOnOrOff()
	{
		// Quality level 1 is chosen when the reported memory is above 1024, and 0 otherwise.
		Assert.Equal(SystemInfo.systemMemorySize > 1024 ? 1 : 0, QualitySettings.currentLevel);
		LoadRace(Variables.ModeType.DoubleBetMode, 0);
		Assert.Equal(LightShadows.Hard, GameObject.Find("Sun").GetComponent<Light>().shadows);
		// Setting StaticVariables.SystemMemorySize to 512 before the next race load turns off the
		// sun's shadows and the seabed's received shadows.
		StaticVariables.SystemMemorySize = 512;
		LoadRace(Variables.ModeType.DoubleBetMode, 0);
		Assert.Equal(LightShadows.None, GameObject.Find("Sun").GetComponent<Light>().shadows);
		Assert.False(GameObject.Find("SeaBed").GetComponent<MeshRenderer>().receiveShadows);
	}

	[Fact]
	public void TheSaveKeepsProgressAcrossARestart()
	{
		// Each kind of saved value (coins, arrays, item levels, flags and tutorial marks) must
		// come back unchanged after Save and Launch.
		UserPrefs.totalCoins = 900;
		UserPrefs.unlockLevelsArrays[0] = 4;
		UserPrefs.LevelsStars[2] = 3;
		UserPrefs.Item4Jump = 5;
		UserPrefs.isDoubleRewardPurchased = true;
		UserPrefs.isMusic = false;
		UserPrefs.hairUnlock[2] = 1;
		Variables.TutorialTypeID[0] = true;
		UserPrefs.Save();
		Launch();
		Assert.Equal(900, UserPrefs.totalCoins);
		Assert.Equal(4, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(3, UserPrefs.LevelsStars[2]);
		Assert.Equal(5, UserPrefs.Item4Jump);
		Assert.True(UserPrefs.isDoubleRewardPurchased);
		Assert.False(UserPrefs.isMusic);
		Assert.Equal(1, UserPrefs.hairUnlock[2]);
		Assert.True(Variables.TutorialTypeID[0]);
	}
}
