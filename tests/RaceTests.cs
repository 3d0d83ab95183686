/*
 * Drives races from the menus or straight from LoadRace. It steers with simulated swipes, touches,
 * tilt and the horizontal axis, and advances simulated time in fixed steps. The waits are tied to
 * the race's own timing: about 3.2 s of countdown after Begin, tutorial pauses and lap lengths.
 * Shortening a wait therefore changes what the asserts see. FinishRace ends a race before rewards
 * are read from UserPrefs. A first-place career win pays 700, and the mode multipliers scale that
 * sum.
 */
using GameStart;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityStandIn;
using Xunit;

/// <summary>The race jobs, each played from the menus as a player would.</summary>
public class RaceTests : GameTest
{
	[Fact]
	public void CareerRaceWonPaysStarsAndUnlocksTheNextLevel()
	{
		OpenCareerLevel(0);
		Click("btn_Play");
		// Five seconds reach the loading screen, which waits for Begin.
		Wait(5);
		Assert.NotNull(Find("Loading"));
		Click("btn_Begin");
		// After the 3.2 s countdown the player moves. On the first level it stops again 1.5 s
		// later and moves once more only after an upward swipe.
		Wait(3.2f);
		Assert.True(Variables.canPlayerMove);
		Wait(1.5f);
		Assert.False(Variables.canPlayerMove);
		Wait(1);
		Game.Swipe(100);
		Wait(0.1f);
		Assert.True(Variables.canPlayerMove);
		Wait(2);
		// One touch: up for a few frames (a jump), resting, then moving on once more.
		for (int frame = 0; frame <= 100; frame++)
		{
			// Frame 0 begins the touch. Frames 1–5 move it up 20 px each, to +100. Frames 6–99
			// rest there, and frame 100 moves it to +120.
			TouchPhase phase = frame == 0 ? TouchPhase.Began : frame <= 5 || frame == 100 ? TouchPhase.Moved : TouchPhase.Stationary;
			Host.Touches = new[] { new Touch { position = new Vector2(Screen.width / 2, Screen.height / 2 + 20 * (frame < 100 ? System.Math.Min(frame, 5) : 6)), phase = phase } };
			Host.Step();
		}
		// The upward drag counts as a jump, which leaves the surface collider enabled.
		Assert.True(Player.GetComponent<JumpOnSwipe>().surfaceCollider.enabled);
		FinishRace();
		Wait(3);

		Assert.NotNull(Find("LevelComplete"));
		Assert.True(Find<LevelCompleteListener>().LeftStar.enabled);
		// First place on level 0 pays 700 coins and three stars, and raises the unlocked count to
		// 2.
		Assert.Equal(700, UserPrefs.totalCoins);
		Assert.Equal(3, UserPrefs.LevelsStars[0]);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Click("btn_Next");
		Wait(1);
		// Next advances to zero-based level 1 and shows the loading screen.
		Assert.Equal(1, UserPrefs.currentLevel);
		Assert.NotNull(Find("Loading"));
	}

	[Fact]
	public void TutorialsOfTheFirstThreeLevelsRunOnceAndAreSaved()
	{
		// Tutorial 0 is marked done, so level 1 starts with the dive tutorial.
		UserPrefs.unlockLevelsArrays[0] = 3;
		Variables.TutorialTypeID[0] = true;
		OpenCareerLevel(1);
		PlayAndBegin();
		Wait(1.5f);
		Assert.True(Find<ControlManager>().DiveTutorial.activeSelf);
		Wait(1);
		// A downward swipe triggers the dive and closes the dive tutorial.
		Game.Swipe(-100);
		Assert.True(Player.GetComponent<Animator>().WasTriggered("dive"));
		Assert.False(Find<ControlManager>().DiveTutorial.activeSelf);
		Wait(2);
		Assert.NotNull(Find("TiltTutorial"));
		// A brief x tilt of 0.06 for 0.1 s completes the tilt tutorial, which then marks
		// TutorialTypeID[1].
		Host.Acceleration = new Vector3(0.06f, 0, 0);
		Wait(0.1f);
		Host.Acceleration = Vector3.zero;
		Wait(3.5f);
		Assert.Null(Find("TiltTutorial"));
		Assert.True(Variables.TutorialTypeID[1]);

		// Escape opens the pause popup, whose Home leads back to the level map.
		Game.Command("key Escape");
		Click("btn_Home");
		Wait(1.5f);
		OpenLevelFromMap(2);
		PlayAndBegin();
		Wait(4);
		// Level 2 shows the easy-button popup about 4 s in and the push popup 6.5 s later. The
		// tutorials finish 8 s after that, and the flags survive Launch.
		Assert.True(Find<ControlManager>().EasyButtonPopup.activeSelf);
		Wait(6.5f);
		Assert.True(Find<ControlManager>().PushButtonPopup.activeSelf);
		Wait(8);
		Assert.True(Variables.isTutorialFinished);
		Launch();
		Assert.True(Variables.TutorialTypeID[2]);
		Assert.True(Variables.isTutorialFinished);
	}

	[Fact]
	public void HoldingTheEasyButtonSwimsSlowlyUntilLetGo()
	{
		UserPrefs.unlockLevelsArrays[0] = 3;
		UserPrefs.isSpeedBoosterPurcahsed = true;
		OpenCareerLevel(2);
		PlayAndBegin();
		Wait(3);
		EventHandler hud = Find<EventHandler>();
		PlayerController player = Player.GetComponent<PlayerController>();
		// Command returns null when the press or release succeeds.
		Assert.Null(Game.Command("press btn_Easy"));
		Wait(1);
		// While held, translateSpeed stays within 0.2 of slowBtnSpeed. Half a second after release
		// it is at least 3 above that but not past originalSpeed.
		Assert.InRange(player.translateSpeed, hud.slowBtnSpeed - 0.2f, hud.slowBtnSpeed + 0.2f);
		Assert.Null(Game.Command("release btn_Easy"));
		Wait(0.5f);
		Assert.InRange(player.translateSpeed, hud.slowBtnSpeed + 3, hud.originalSpeed);
		Wait(6);
		Assert.True(Variables.isTutorialFinished);
	}

	[Fact]
	public void SurvivalKnocksOutTheLastEachLapAndPaysThreeTimes()
	{
		UserPrefs.unlockLevelsArrays[0] = 7;
		Click("btn_Survival");
		Wait(2);
		PlayAndBegin();
		// Four dolphins start. After 21 s one is out, leaving the player and two rivals tagged
		// AINPC.
		Assert.Equal(4, Variables.totalLapDolphins);
		Wait(21);
		Assert.Equal(3, Variables.totalLapDolphins);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("AINPC").Length);
		FinishRace();
		Wait(3);
		Assert.NotNull(Find("LevelComplete"));
		// Survival pays three times the 700 first-place reward.
		Assert.Equal(700 * 3, UserPrefs.totalCoins);
	}

	[Fact]
	public void DoubleBetPaysTwiceAndLocksTheModeForADay()
	{
		Click("btn_DoubleBet");
		Wait(2);
		PlayAndBegin();
		FinishRace();
		Wait(3);
		// Double bet pays 2 × 700 and stores an end time more than 23 hours ahead.
		Assert.Equal(700 * 2, UserPrefs.totalCoins);
		Assert.True(System.DateTime.Parse(UserPrefs.doubleBetModeTime) > System.DateTime.Now.AddHours(23));

		Click("btn_Home");
		Wait(1);
		Click("btn_Back");
		Wait(1.5f);
		Assert.NotNull(Find("ModeSelection"));
		// The mode's timer reads 23:59:…, and clicking the mode again leaves the game at mode
		// selection.
		Assert.StartsWith("23:59:", Find<ModeSelection>().doubleBetModetime.text);
		Click("btn_DoubleBet");
		Wait(2);
		Assert.Equal(GameManager.GameState.MODESELECTION, State);
	}

	[Fact]
	public void PushBoostsOnceAndTheBoughtShieldIgnoresObstaclesUntilItRunsOut()
	{
		UserPrefs.isSpeedBoosterPurcahsed = true;
		UserPrefs.isAvoidObstaclesPurchased = true;
		// Tutorials are marked done so that no popup covers the push button.
		TutorialsDone();
		UserPrefs.unlockLevelsArrays[0] = 4;
		OpenCareerLevel(3);
		PlayAndBegin();
		Assert.True(GameObject.Find("IgnoreCollisionBooster").activeSelf);
		Click("btn_Push");
		Movement movement = Player.GetComponent<Movement>();
		// One push raises forwardSpeed to 4.5 and removes the button, so a second click reports
		// that no active button exists.
		Assert.Equal(4.5f, movement.forwardSpeed);
		Assert.Equal("no active button named btn_Push", Game.Click("btn_Push"));
		Click("IgnoreCollisionBooster");
		// The shield turns the fence into a trigger, so no hurdle falls are counted.
		Assert.True(GameObject.Find("fence").GetComponent<Collider>().isTrigger);
		Wait(4);
		Assert.Equal(0, Player.GetComponent<HurdleHit>().HurdleFallCount);
		Wait(7);
		// About 11 s after use the shield runs out: the purchase flag clears and the fence
		// collides again. Finishing resets forwardSpeed to 3.
		Assert.False(UserPrefs.isAvoidObstaclesPurchased);
		Assert.False(GameObject.Find("fence").GetComponent<Collider>().isTrigger);
		FinishRace();
		Assert.Equal(3f, movement.forwardSpeed);
		Assert.False(Variables.FastButtonPressed);
	}

	/// <summary>A double-bet race where the player steers right into the lava and the revive popup opens.</summary>
	static void DieInLava()
	{
		LoadRace(Variables.ModeType.DoubleBetMode, 0);
		// Steering right for 4 s reaches the lava, and the further 6 s give the death time to open
		// the revive popup.
		Host.HorizontalAxis = 1;
		Wait(4);
		Host.HorizontalAxis = 0;
		Wait(6);
	}

	[Fact]
	public void LavaKillsAndTheVideoRevivesThePlayerBehindTheSpot()
	{
		DieInLava();
		Assert.NotNull(Find("RevivePopup"));
		// The popup freezes time. Watching the ad resumes it and moves the player more than 30
		// units back along z.
		Assert.Equal(0, Time.timeScale);
		float z = Player.transform.position.z;
		Click("btn_WatchAd");
		Assert.Null(Find("RevivePopup"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Player.transform.position.z < z - 30);
		Assert.True(Player.GetComponent<PlayerController>().enabled);
	}

	[Fact]
	public void CancellingTheRevivePopupLosesTheRaceAndARestartedWinIsFirstPlace()
	{
		DieInLava();
		Click("btn_Cancel");
		// Cancel leads to LevelFail after 5 s, with nothing paid.
		Wait(5);
		Assert.NotNull(Find("LevelFail"));
		Assert.Equal(0, UserPrefs.totalCoins);

		Click("btn_Restart");
		Wait(2.1f);
		Click("btn_Begin");
		FinishRace();
		Wait(3);
		// The restarted double-bet race, won in first place, pays 3 stars and 2 × 700.
		Assert.Equal(3, UserPrefs.LevelsStars[0]);
		Assert.Equal(700 * 2, UserPrefs.totalCoins);
	}

	[Fact]
	public void EscapePausesAndResumesTheRaceAndThePauseMenuGoesHome()
	{
		LoadRace(Variables.ModeType.CareerMode, 5);
		// Level 5 loads without the calibration menu, so the first Escape opens the pause popup.
		Assert.Null(GameObject.Find("CalibrationMenu"));
		Game.Command("key Escape");
		Assert.NotNull(Find("LevelExit"));
		Assert.Equal(0, Time.timeScale);
		float z = Player.transform.position.z;
		Wait(1);
		// With timeScale at 0, the player's z stays the same over a one-second wait.
		Assert.Equal(z, Player.transform.position.z);
		Game.Command("key Escape");
		Assert.Null(Find("LevelExit"));
		Assert.Equal(1, Time.timeScale);
		// A third Escape reopens the pause popup, and its Home loads the menu scene at the level
		// map.
		Game.Command("key Escape");
		Click("btn_Home");
		Wait(1);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void EveryThirdWinAsksForARatingAndYesOpensTheStorePage()
	{
		TutorialsDone();
		// Three wins in a row reach the rating prompt. Each pays 700, so 2100 at the end.
		for (int win = 1; win <= 3; win++)
		{
			LoadRace(Variables.ModeType.CareerMode, 5);
			FinishRace();
			Wait(4);
		}
		Assert.NotNull(Find("RateUsConfirmation"));
		Click("btn_Yes");
		Click("btn_Star5");
		Wait(1);
		// Yes and then five stars open the store page and set isRatesUS. The level-complete screen
		// follows once the prompt closes.
		Assert.Contains("OpenURL: market://details?id=com.brilaro.dolphin.racing", Log);
		Assert.True(UserPrefs.isRatesUS);
		Assert.Null(Find("RateUs"));
		Wait(4);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, State);
		Assert.NotNull(Find("LevelComplete"));
		Assert.Equal(700 * 3, UserPrefs.totalCoins);
	}
}
