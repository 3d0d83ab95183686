/// <summary>
/// State shared across the scripts and scenes for the current session.
/// </summary>
public static class Variables
{
	public enum ModeType
	{
		CareerMode,
		SurvivalMode,
		DoubleBetMode,
		HuntMode
	}

	public enum ControlType
	{
		Normal,
		JumpButtons
	}

	public enum VideoAdReward
	{
		FREE_COINS,
		BOOSTERS_UNLOCK,
		REVIVE,
		SURVIVAL_MODE,
		UNLOCK_LEVEL
	}

	public static ModeType currentModeType = ModeType.CareerMode;
	public static ControlType currentControl = ControlType.Normal;
	public static VideoAdReward videoAdRewardType;

	/// <summary>Seconds the shield booster lasts.</summary>
	public static float BOOST_TIMER = 10f;
	/// <summary>Divides the tilt before it is normalized, so it must not be 0.</summary>
	public static float playerTiltAmount = 1f;
	public static float playerInitialSpeed;

	public static int totalLapDolphins;
	public static int DolphinsLapRank;
	public static int playerRank;
	public static int rateCount;
	public static int currentPackageCoins;
	public static int currentPackageGems;

	/// <summary>Tutorial progress: jump (level 0), dive and tilt (level 1), easy and push (level 2).</summary>
	public static bool[] TutorialTypeID = new bool[3];
	public static bool isTutorialFinished;

	public static bool canPlayerMove;
	public static bool canEnemyMove;
	public static bool canKick = true;
	public static bool FastButtonPressed;
	public static bool isShieldOn;
	public static bool isPlayerOnWrongWay;
	public static bool isLevelComplete;
	public static bool isLevelFail;
	public static bool isLevelSuccessfull;
	public static bool SurvivalModeVideoUnlock;
	public static bool isBtnRestoreSource;
	public static bool neverRateUs;
	public static bool challengeState;
	public static bool GamePlayPostImage;

	public static int hairNumber, saddleNumber, bodyNumber, riderNumber;
	public static int lastHairUnlocked, lastSaddleUnlocked, lastBodyUnlocked, lastRiderUnlocked;
}
