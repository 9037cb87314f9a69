// Stand-in for UnityEngine.Advertisements (Unity Ads): no network. Once initialized every placement is ready, and a
// shown ad plays to its end: the result callback, if one is given, hears Finished.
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

		static Advertisement ()
		{
			Engine.Resetting += () => initialized = false;
		}

		public static void Initialize (string gameId)
		{
			initialized = true;
		}

		public static bool IsReady (string placementId)
		{
			return initialized;
		}

		public static void Show (string placementId)
		{
			Show (placementId, null);
		}

		public static void Show (string placementId, ShowOptions options)
		{
			if (!initialized) return;
			if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Finished);
		}
	}
}
