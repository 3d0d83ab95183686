// Stand-in for the Unity Ads service (namespace UnityEngine.Advertisements): nothing is shown; Show
// logs the placement and reports the ad finished at once. A test may make ads not ready or set
// another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>For tests: whether an ad is ready, and what showing it reports.</summary>
		public static bool Ready = true;
		public static ShowResult Result = ShowResult.Finished;

		public static bool IsReady(string placementId) { return Ready; }

		public static void Show(string placementId) { Show(placementId, null); }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ads: show " + placementId);
			if (options != null && options.resultCallback != null)
				options.resultCallback(Result);
		}
	}
}
