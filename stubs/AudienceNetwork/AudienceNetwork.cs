// Stand-in for the Audience Network SDK's ads (namespace AudienceNetwork): an interstitial and a rewarded video. No
// network: loading an ad has it ready at once (its DidLoad callback runs), and showing a ready ad plays it through with
// the SDK's callbacks (a rewarded video completes, then closes; an interstitial closes); a shown ad is used up.
using System;

namespace AudienceNetwork
{
	public class InterstitialAd
	{
		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;
		public Action InterstitialAdDidClose;
		bool loaded;

		public InterstitialAd (string placementId)
		{
		}

		public void Register (UnityEngine.GameObject gameObject)
		{
		}

		public void LoadAd ()
		{
			loaded = true;
			if (InterstitialAdDidLoad != null) InterstitialAdDidLoad ();
		}

		public bool Show ()
		{
			if (!loaded) return false;
			loaded = false;
			if (InterstitialAdDidClose != null) InterstitialAdDidClose ();
			return true;
		}
	}

	public class RewardedVideoAd
	{
		public Action RewardedVideoAdDidLoad;
		public Action<string> RewardedVideoAdDidFailWithError;
		public Action RewardedVideoAdComplete;
		public Action RewardedVideoAdDidClose;
		bool loaded;

		public RewardedVideoAd (string placementId)
		{
		}

		public void Register (UnityEngine.GameObject gameObject)
		{
		}

		public void LoadAd ()
		{
			loaded = true;
			if (RewardedVideoAdDidLoad != null) RewardedVideoAdDidLoad ();
		}

		public bool Show ()
		{
			if (!loaded) return false;
			loaded = false;
			if (RewardedVideoAdComplete != null) RewardedVideoAdComplete ();
			if (RewardedVideoAdDidClose != null) RewardedVideoAdDidClose ();
			return true;
		}
	}
}
