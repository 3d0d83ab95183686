using UnityEngine.Advertisements;

/// <summary>
/// Interstitial ads, shown through the ads service unless the player removed ads with a purchase.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	public void DisplayAd()
	{
		ShowInterstitial("video");
	}

	public void ShowMopubAdOnLevelEnd()
	{
		ShowInterstitial("levelEnd");
	}

	void ShowInterstitial(string placement)
	{
		if (UserPrefs.isIgnoreAds || !Advertisement.IsReady(placement))
			return;
		Advertisement.Show(placement);
	}
}
