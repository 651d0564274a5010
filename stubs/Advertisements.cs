// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or played. Once
// initialised an ad is ready, and showing it reports Finished; before that it reports Failed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string gameId, bool testMode) { initialized = true; }

		public static bool IsReady (string placementId) { return initialized; }

		public static void Show (string placementId, ShowOptions options)
		{
			options.resultCallback?.Invoke(initialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
