// Stand-in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api): banners, interstitials
// and the rewarded video. No network: loading an ad has it ready at once (OnAdLoaded fires), and
// showing a ready ad plays it through with the SDK's events (opening, for the video started and
// rewarded, then closed); a shown ad is used up until it is loaded again.
using System;
using System.Collections.Generic;
using UnityEngine;

// OnAdFailedToLoad is there for the game to listen to; with no network to fail, a load never fails.
#pragma warning disable 0067

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public readonly Dictionary<string, string> extras;

		AdRequest(Dictionary<string, string> extras)
		{
			this.extras = extras;
		}

		public class Builder
		{
			readonly Dictionary<string, string> extras = new Dictionary<string, string>();

			public Builder AddExtra(string key, string value)
			{
				extras[key] = value;
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest(new Dictionary<string, string>(extras));
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public readonly int width;
		public readonly int height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum AdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Center
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
		}

		public void Hide()
		{
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}

	// One rewarded video for the whole app. Its reward is the one set up for the ad unit on the
	// ad network; none is set up here, so it is an empty one.
	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		bool loaded;

		RewardBasedVideoAd()
		{
		}

		// A new run of the program gets a new one, with no listeners.
		static RewardBasedVideoAd()
		{
			Engine.Resetting += () => instance = null;
		}

		public static RewardBasedVideoAd Instance
		{
			get { return instance ?? (instance = new RewardBasedVideoAd()); }
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward { Type = "", Amount = 0 });
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}
}
