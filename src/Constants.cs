/// <summary>
/// Game-wide values; some are set at run time (the selected animal, speed factor and rewards).
/// </summary>
public static class Constants
{
	public static int HorseIndex;
	public static float PLAYER_SPEED_FACTOR = 1f;
	public static int Hurdles_per_Level = 5;
	public static int LEVEL_COMPLETE_REWARD = 100;
	public static int TOTAL_LEVEL_COMPLETE_REWARD;
	public static int AdsCounter;

	public static class boosterPrices
	{
		public static int speedBoosterPrice = 200;
		public static int avoidObstacleBoosterPrice = 300;
		public static int doubleRewardBoosterPrice = 250;
	}
}
