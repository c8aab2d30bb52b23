// Stand-in for the ad service: nothing is shown and nothing goes on a network; an ad ends with Advertisement.result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		/// <summary>How the next ads end; only a test sets it to Skipped or Failed.</summary>
		public static ShowResult result = ShowResult.Finished;

		public static bool isSupported => true;

		public static void Initialize(string gameId, bool testMode) => initialized = true;

		public static bool IsReady(string placementId) => initialized;

		public static void Show(string placementId, ShowOptions options) => options.resultCallback(result);
	}
}
