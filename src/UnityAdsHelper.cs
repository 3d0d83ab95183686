/*
 * ShowAd plays an ad only when the Advertisement service reports the zone ready; otherwise it
 * spawns the AdNotAvailable popup and stops. HandleShowResult is registered as the result callback
 * and runs after the ad closes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos. When the video is watched to the end, the reward named by
/// Variables.videoAdRewardType is granted through RewardManager.
/// </summary>
public static class UnityAdsHelper
{
	public static void ShowAd(string zone)
	{
		if (!Advertisement.IsReady(zone))
		{
			Object.Instantiate(Resources.Load("uGUIMenus/AdNotAvailable"));
			return;
		}
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(zone, options);
	}

	static void HandleShowResult(ShowResult result)
	{
		// Skipped and failed views both return here with no reward.
		if (result != ShowResult.Finished)
			return;
		RewardManager rewards = SingletonForScripts<RewardManager>.Instance;
		// The reward type is read when the ad ends, not when ShowAd runs, so it must stay set
		// until then. A value with no case grants nothing.
		switch (Variables.videoAdRewardType)
		{
		case Variables.VideoAdReward.FREE_COINS:
			rewards.awardCoins();
			break;
		case Variables.VideoAdReward.SURVIVAL_MODE:
			rewards.unlockSurvivalMode();
			break;
		case Variables.VideoAdReward.BOOSTERS_UNLOCK:
			rewards.AdBasedUnlockBoosters();
			break;
		case Variables.VideoAdReward.REVIVE:
			rewards.RevivePlayer();
			break;
		case Variables.VideoAdReward.UNLOCK_LEVEL:
			rewards.AdBasedUnlockLevel();
			break;
		}
	}
}
