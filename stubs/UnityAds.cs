// Stand-in for Unity Ads (UnityEngine.Advertisements), not the ad service: ready once initialized, and
// every video plays to its end.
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
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported => true;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return initialized;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("Unity Ads: " + placementId + " played to its end");
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
