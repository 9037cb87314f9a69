/*
 * Wraps the Google Mobile Ads banner, two interstitials and the shared rewarded-video instance.
 * Awake preloads the static interstitial and the rewarded video, but the video interstitial is
 * first requested on its first show attempt. Each show method clears AdConstants.showAd only when
 * an ad was ready, which tells AdController to stop trying other networks. A rewarded view reports
 * through AdController.GaveReward, and the rewarded video reloads when it is closed.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobAdListener : MonoBehaviour
{

	/// <summary>
	/// Stays null until RequestBannerAd runs; ShowBannerAd uses that to choose between showing a
	/// banner and requesting one.
	/// </summary>
	private BannerView bannerView;

	private bool rewardBasedEventHandlersSet = false;
	private bool firstTimeBannerLoad;

	private AdRequest rewardedAdRequest;
	private InterstitialAd interstitialStatic;
	private InterstitialAd interstitialVideo;

	private RewardBasedVideoAd rewardBasedVideo;

	public static AdPosition adposition;

	void Awake ()
	{

		RequestStaticAd ();
		RequestAdmobRewardedAd ();
		adposition = AdPosition.TopLeft;
	
	}

	void Start ()
	{
		DontDestroyOnLoad (this);
	}

	private AdRequest CreateAdRequest ()
	{
		AdRequest request;
		// When userConsentFunc returns true, the request carries the extra "npa" set to "1", the
		// Google Mobile Ads flag for non-personalized ads; otherwise a plain request is built.
		if (AdConstants.userConsentFunc ()) {
			request = new AdRequest.Builder ()
				.AddExtra ("npa", "1")
				.Build ();
		} else {
			request = new AdRequest.Builder ()
				.Build ();
		}

		return request;
	}

	public void RequestBannerAd ()
	{
		adposition = AdPosition.TopLeft;
		bannerView = new BannerView (AdConstants.admobBannerID, AdSize.Banner, AdPosition.TopLeft);
		// Register for ad events.
		bannerView.LoadAd (CreateAdRequest ());
		bannerView.OnAdLoaded += Banner_OnAdLoaded;

	}

	public void ShowBannerAd ()
	{
		if (bannerView != null) {
			bannerView.Show ();
		} else {
			// With no banner yet, this call requests one instead of showing it.
			RequestBannerAd ();
		}
	}

	public void HideBannerAd ()
	{
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	void Banner_OnAdLoaded (object sender, System.EventArgs e)
	{
	}


	private void RequestStaticAd ()
	{
		// A new InterstitialAd object replaces the old one on each call, because ShowStaticAd
		// calls this after every attempt, whether or not an ad was shown.
		interstitialStatic = new InterstitialAd (AdConstants.admobStaticID);
		// Called when the ad is closed.
		interstitialStatic.OnAdClosed += this.Interstitial_OnAdLoaded;
		// Called when an ad request failed to load.
		interstitialStatic.OnAdFailedToLoad += this.Interstitial_OnAdFailedToLoad;
		// Called when an ad request has successfully loaded.
		interstitialStatic.OnAdLoaded += this.Interstitial_OnAdLoaded;
		// Load the interstitial with the request.
		interstitialStatic.LoadAd (CreateAdRequest ());
	}

	public void ShowStaticAd ()
	{
		Debug.Log ("Admob Ad static ");
		if (interstitialStatic != null && interstitialStatic.IsLoaded ()) {
			Debug.Log ("Admob Ad static iINSIDE");
			interstitialStatic.Show ();
			AdConstants.showAd = false;
		}
		// Runs even when nothing was shown, so the next attempt has a freshly requested ad.
		RequestStaticAd ();
	}

	private void RequestVideoAd ()
	{
		interstitialVideo = new InterstitialAd (AdConstants.admobVideoID);
		// Called when the ad is closed.
		interstitialVideo.OnAdClosed += this.Interstitial_OnAdLoaded;
		// Called when an ad request failed to load.
		interstitialVideo.OnAdFailedToLoad += this.Interstitial_OnAdFailedToLoad;
		// Called when an ad request has successfully loaded.
		interstitialVideo.OnAdLoaded += this.Interstitial_OnAdLoaded;
		// Load the interstitial with the request.
		interstitialVideo.LoadAd (CreateAdRequest ());
	}

	public void ShowVideoAd ()
	{
		if (interstitialVideo != null && interstitialVideo.IsLoaded ()) {
			interstitialVideo.Show ();
			AdConstants.showAd = false;
		}
		// interstitialVideo stays null until the first ShowVideoAd, so that first call can only
		// start loading.
		RequestVideoAd ();
	}

	void Interstitial_OnAdLoaded (object sender, EventArgs e)
	{
	}

	void Interstitial_OnAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
	}

	void Interstitial_OnAdClosed (object sender, EventArgs e)
	{
	}

	private void RequestAdmobRewardedAd ()
	{
		rewardBasedVideo = RewardBasedVideoAd.Instance;

		rewardedAdRequest = CreateAdRequest ();

		// Load the rewarded video ad with the request.
		rewardBasedVideo.LoadAd (rewardedAdRequest, AdConstants.admobRewardedID);
		// RewardBasedVideoAd.Instance is one shared object, so handlers are attached once;
		// attaching them on every request would fire each handler several times per event.
		if (!rewardBasedEventHandlersSet) {
			rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
			rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
			rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
			rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
			rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
			rewardBasedEventHandlersSet = true;
		}
	}

	public void ShowRewardedAd ()
	{
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded ()) {
			// showAd is cleared before Show here. When no video is loaded, a new load starts and
			// showAd stays true.
			AdConstants.showAd = false;
			rewardBasedVideo.Show ();
		} else {
			RequestAdmobRewardedAd ();
		}
	}


	/// <summary>
	/// Sets sawRewardedAd before calling GaveReward, which pays out only while that flag is true.
	/// </summary>
	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		AdConstants.isRewardedAd = false;
		AdConstants.sawRewardedAd = true;
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().GaveReward ();
	}

	public void HandleRewardBasedVideoLoaded (object sender, EventArgs args)
	{
	}

	public void HandleRewardBasedVideoFailedToLoad (object sender, EventArgs args)
	{
	}

	public void HandleRewardBasedVideoOpened (object sender, EventArgs args)
	{
	}

	public void HandleRewardBasedVideoStarted (object sender, EventArgs args)
	{
	}

	public void HandleRewardBasedVideoClosed (object sender, EventArgs args)
	{
		if (rewardBasedVideo != null) {
			// Reuses the request built in RequestAdmobRewardedAd, so the consent choice read then
			// applies to every reload.
			rewardBasedVideo.LoadAd (rewardedAdRequest, AdConstants.admobRewardedID);
		}
	}
}
