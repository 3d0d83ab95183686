using UnityEngine;

public class RevivePopupListener : MonoBehaviour {

	// Use this for initialization
	void Start () {

		}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The revive itself is granted elsewhere, keyed on videoAdRewardType, so the type must be set
	/// before the ad starts.
	/// </summary>
	public void OnWatchAdBtnClick () {
		Variables.videoAdRewardType = Variables.VideoAdReward.REVIVE;
		UnityAdsHelper.ShowAd("rewardedVideoZone");
	}

	public void OnCancelBtnClick () {
		// Restores normal time before finishing the level, as the popup is shown with time paused.
		Time.timeScale = 1;
		LapController fl = (LapController)FindObjectOfType(typeof(LapController));
		// PositionCount is set to 5 before LevelCompletionLogic runs; a missing finish line throws
		// here.
		fl.PositionCount = 5;
		fl.LevelCompletionLogic();
		Destroy (gameObject);
	}
}
