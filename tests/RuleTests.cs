using GameStart;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityStandIn;
using Xunit;

/// <summary>The rules that the jobs rest on, with the branches that the job tests do not take.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void UpgradesStopAtTheMaximumAndTheFirstDolphinsStaminaCostsThePriceShown()
	{
		// Speed level 10 is the maximum. The label reads Max, the button is disabled, and even a
		// direct SpeedUpgrade call changes neither the level nor the coins.
		UserPrefs.Item4Speed = 10;
		UserPrefs.totalCoins = 5000;
		OpenCareerLevel(0);
		PlayerSkills skills = Find<PlayerSkills>();
		Assert.Equal("Max", skills.SpeedFullyUpgraded.text);
		Assert.False(skills.SpeedUpgradeButton.interactable);
		skills.SpeedUpgrade();
		Assert.Equal(10, UserPrefs.Item4Speed);
		Assert.Equal(5000, UserPrefs.totalCoins);

		// Dolphin 3 is marked owned so that three steps forward reach a dolphin that can be
		// upgraded. Constants.HorseIndex then reads 0.
		UserPrefs.playerUnlockArray[3] = true;
		for (int i = 0; i < 3; i++)
			Click("btn_NextDolphin");
		Assert.Equal(0, Constants.HorseIndex);
		Click("btn_UpgradeStamina");
		Click("btn_UpgradeStamina");
		Assert.Equal("900  Coins", Label("CoinsStaminaText").text);
		Click("btn_UpgradeStamina");
		Assert.Equal(4, UserPrefs.Item1Stamina);
		// Stamina costs 300, then 600, then 900 as its level goes from 1 to 4: 5000 − 1800 leaves
		// 3200.
		Assert.Equal(5000 - 300 - 600 - 900, UserPrefs.totalCoins);
	}

	[Theory]
	[InlineData(0, 250)]
	[InlineData(5, 500)]
	[InlineData(12, 800)]
	[InlineData(20, 1200)]
	public void DoubleRewardPriceRisesWithTheLevel(int level, int price)
	{
		// With 24 unlocked levels any level can be opened. The price rises in steps: 250 at level
		// 0, 500 at 5, 800 at 12 and 1200 at 20.
		UserPrefs.unlockLevelsArrays[0] = 24;
		OpenCareerLevel(level);
		Assert.Equal(price.ToString(), Find<BoosterMenuController>().doubleRewardBoosterPrice.text);
	}

	[Theory]
	[InlineData(0, Variables.ModeType.CareerMode, false, 3, 700)]
	[InlineData(1, Variables.ModeType.CareerMode, false, 2, 500)]
	[InlineData(2, Variables.ModeType.CareerMode, false, 1, 300)]
	[InlineData(3, Variables.ModeType.CareerMode, false, 1, 300)]
	[InlineData(0, Variables.ModeType.CareerMode, true, 3, 1400)]
	[InlineData(0, Variables.ModeType.DoubleBetMode, true, 3, 2800)]
	[InlineData(0, Variables.ModeType.SurvivalMode, true, 3, 4200)]
	public void StarsAndCoinsFollowThePlaceTheModeAndTheDoubleReward(int rank, Variables.ModeType mode, bool doubleReward, int stars, int coins)
	{
		// StarsPerLevel is built alone and the LevelComplete prefab is instantiated, so rewards
		// come from rank and mode without a race. Rank 0 gives 3 stars and 700, rank 1 gives 2
		// stars and 500, and ranks 2–3 give 1 star and 300. Double reward makes 700 into 1400,
		// double bet doubles that to 2800, and survival triples it to 4200.
		Variables.currentModeType = mode;
		Variables.playerRank = rank;
		UserPrefs.isDoubleRewardPurchased = doubleReward;
		UserPrefs.currentLevel = 4;
		Host.BuildLive(() => new GameObject("Manager").AddComponent<StarsPerLevel>());
		UnityEngine.Object.Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
		Wait(3);
		Assert.Equal(coins, UserPrefs.totalCoins);
		// Stars go to index 4 because currentLevel is 4. The left star shows only for three stars.
		Assert.Equal(stars, UserPrefs.LevelsStars[4]);
		Assert.Equal(stars == 3, Find<LevelCompleteListener>().LeftStar.enabled);
	}

	[Fact]
	public void StarsSurviveAVisitToTheLevelMap()
	{
		UserPrefs.LevelsStars[3] = 2;
		UserPrefs.Save();
		Click("btn_Career");
		Wait(1);
		// Visiting the level map must not overwrite the two stars saved on index 3.
		Launch();
		Assert.Equal(2, UserPrefs.LevelsStars[3]);
	}

	[Fact]
	public void APlayerWhoCrossesAfterTheRivalIsOutAndCanRestart()
	{
		LoadRace(Variables.ModeType.CareerMode, 0);
		// Without a swipe for 22 s the player stays stopped while the rival finishes. The late
		// finish is then a fail with no coins or stars.
		Wait(22);
		Assert.False(Variables.canPlayerMove);
		Game.Swipe(100);
		FinishRace();
		Assert.NotNull(Find("LevelFail"));
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.Equal(0, UserPrefs.LevelsStars[0]);
		// After a fail, Next leaves currentLevel at 0, and Restart reloads the race.
		Click("btn_Next");
		Assert.Equal(0, UserPrefs.currentLevel);
		Click("btn_Restart");
		Wait(1);
		Assert.NotNull(Find("Loading"));
	}

	[Fact]
	public void ASurvivalPlayerWhoIsLastAcrossALapIsOut()
	{
		Variables.currentModeType = Variables.ModeType.SurvivalMode;
		Host.LoadScene("Dolphin_Race 1");
		Wait(2.1f);
		Click("btn_Begin");
		Wait(3.2f);
		// Steering left runs for the 21 s of the lap, and the lap still counts four dolphins. The
		// player is then set at z 28 facing forward, and finishing gives LevelFail.
		Host.HorizontalAxis = -1;
		Wait(21);
		Host.HorizontalAxis = 0;
		Assert.Equal(4, Variables.totalLapDolphins);
		Player.transform.rotation = Quaternion.identity;
		Player.transform.position = new Vector3(0, 0, 28);
		FinishRace();
		Assert.NotNull(Find("LevelFail"));
	}

	[Fact]
	public void ObstaclesSlowThePlayerTheCoinFliesToItAndSwimmingBackWarns()
	{
		TutorialsDone();
		LoadRace(Variables.ModeType.CareerMode, 4);
		Movement movement = Player.GetComponent<Movement>();
		Refrences refs = Find<Refrences>();
		Wait(2.2f);
		// By 2.2 s no Coin object remains and the distance bar has moved.
		Assert.Null(GameObject.Find("Coin"));
		Assert.True(refs.PlayerDistancebar.value > 0);
		Wait(1.7f);
		// Around 3.9 s the player is at z 12–13, slowed below 1, and within a second it recovers
		// by more than 0.5.
		Assert.InRange(Player.transform.position.z, 12, 13);
		float slowed = movement.forwardSpeed;
		Assert.True(slowed < 1);
		Wait(1);
		Assert.True(movement.forwardSpeed > slowed + 0.5f);
		Collider electricity = GameObject.Find("Electricity").GetComponent<Collider>();
		Wait(2.5f);
		// The electricity collider switches off, and 4 s later back on.
		Assert.False(electricity.enabled);
		Wait(4);
		Assert.True(electricity.enabled);

		// Facing backwards at z 4 sets the wrong-way flag. Steering right then turns the yaw past
		// 185 degrees.
		Player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Player.transform.position = new Vector3(0, 0, 4);
		Wait(2);
		Assert.True(Variables.isPlayerOnWrongWay);
		Host.HorizontalAxis = 1;
		Wait(1);
		Assert.True(Player.transform.eulerAngles.y > 185);
	}

	[Fact]
	public void BackKeyRestoresTheStateUnderAPopupAndStepsBackTwoMenusInDoubleBet()
	{
		Click("btn_Settings");
		// Escape over a popup restores the state beneath it, here MODESELECTION.
		Game.Command("key Escape");
		Assert.Null(Find("LevelSettings"));
		Assert.Equal(GameManager.GameState.MODESELECTION, State);
		Click("btn_Store");
		Game.Command("key Escape");
		Assert.NotNull(Find("ModeSelection"));
		Click("btn_DoubleBet");
		Wait(2);
		// From player selection in double bet, one Escape steps two menus back, to menu 0 at mode
		// selection.
		Game.Command("key Escape");
		Wait(1);
		Assert.Equal(0, SingeltonBase<MenuManager>.Instance.currentMenu);
		Assert.NotNull(Find("ModeSelection"));

		Billing.BillingService.SetPaid("com.brilaro.dolphin.racing.10000cash");
		Click("btn_Store");
		Click("btn_Package2");
		// After a paid purchase, Escape closes the thank-you popup and leaves the store menu open.
		Game.Command("key Escape");
		Assert.Null(Find("LevelThankyou"));
		Assert.NotNull(Find("StoreMenu"));
	}

	[Fact]
	public void RewardedVideosGrantNothingWhenSkippedOrNotReadyAndUnlockSurvivalWhenWatched()
	{
		Click("btn_Career");
		Wait(2);
		// A skipped video pays nothing. A video that is not ready also pays nothing and shows
		// AdNotAvailable.
		Advertisement.Result = ShowResult.Skipped;
		Click("btn_FreeCoins");
		Assert.Equal(0, UserPrefs.totalCoins);
		Advertisement.Ready = false;
		Advertisement.Result = ShowResult.Finished;
		Click("btn_FreeCoins");
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.NotNull(Find("AdNotAvailable"));

		Advertisement.Ready = true;
		// Two Escapes close the popup and leave the level map. A watched survival video then sets
		// survival mode and opens player selection.
		Game.Command("key Escape");
		Game.Command("key Escape");
		Wait(1.5f);
		Click("btn_Survival");
		Click("btn_Video");
		Wait(1);
		Assert.Equal(Variables.ModeType.SurvivalMode, Variables.currentModeType);
		Assert.NotNull(Find("PlayerSelectionMenu"));
	}

	[Fact]
	public void TheUnlockAllPackageUnlocksEveryDolphinWhenPaid()
	{
		OpenCareerLevel(0);
		Click("btn_NextDolphin");
		// While unpaid, Unlock All leaves dolphin 1 locked. Once the product is paid it unlocks
		// every dolphin, swapping the buy panel for the upgrade panel.
		Click("btn_UnlockAll");
		Assert.False(UserPrefs.playerUnlockArray[1]);
		Billing.BillingService.SetPaid("com.brilaro.horse.racing.derby2016.package1");
		Click("btn_UnlockAll");
		Assert.True(UserPrefs.playerUnlockArray[3]);
		Assert.Null(GameObject.Find("BuyPanel"));
		Assert.NotNull(GameObject.Find("UpgradePanel"));
	}

	[Fact]
	public void NoToTheRatingPromptStopsItForGood()
	{
		UnityEngine.Object.Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
		// No closes the prompt and sets isRatesUS, which survives Launch.
		Click("btn_No");
		Assert.Null(Find("RateUsConfirmation"));
		Launch();
		Assert.True(UserPrefs.isRatesUS);
	}
}
