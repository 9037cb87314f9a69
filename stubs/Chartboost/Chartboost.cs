// Stand-in for the Chartboost SDK (namespace ChartboostSDK). No network: caching an ad has it ready
// at once (didCache... fires), showing a ready ad plays it through and fires the SDK's events
// (a rewarded video completes, then closes; an interstitial closes), and the ad is used up.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class CBInPlay
	{
		public void show()
		{
		}
	}

	public static class Chartboost
	{
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation> didCloseRewardedVideo;

		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> inPlays = new HashSet<CBLocation>();
		static bool started;

		// A new run of the program starts with no session, no ads and no listeners.
		static Chartboost()
		{
			Engine.Resetting += () => {
				didCloseInterstitial = null;
				didCacheRewardedVideo = null;
				didCompleteRewardedVideo = null;
				didCloseRewardedVideo = null;
				interstitials.Clear();
				rewardedVideos.Clear();
				inPlays.Clear();
				started = false;
			};
		}

		public static void restrictDataCollection(bool shouldRestrict)
		{
		}

		public static void CreateWithAppId(string appId, string appSignature)
		{
			started = true;
		}

		public static void cacheInterstitial(CBLocation location)
		{
			if (!started) return;
			interstitials.Add(location);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return interstitials.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (!interstitials.Remove(location)) return;
			if (didCloseInterstitial != null) didCloseInterstitial(location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			if (!started) return;
			rewardedVideos.Add(location);
			if (didCacheRewardedVideo != null) didCacheRewardedVideo(location);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return rewardedVideos.Contains(location);
		}

		// The reward amount is the one set up for the app on the ad network; none is set up here.
		public static void showRewardedVideo(CBLocation location)
		{
			if (!rewardedVideos.Remove(location)) return;
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 0);
			if (didCloseRewardedVideo != null) didCloseRewardedVideo(location);
		}

		public static void cacheInPlay(CBLocation location)
		{
			if (started) inPlays.Add(location);
		}

		public static CBInPlay getInPlay(CBLocation location)
		{
			return inPlays.Remove(location) ? new CBInPlay() : null;
		}
	}
}
