// Stand-in for the engine's ads package: no network. Every placement is ready; Show prints
// "ad: PLACEMENT" and reports the ad as watched to the result callback.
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
		public static bool isReady (string placementId) { return true; }

		public static void Show (string placementId, ShowOptions options = null)
		{
			Console.WriteLine ("ad: " + placementId);
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
