/*
 * Loads one Audience Network interstitial and one rewarded video on Awake and marks each ready in
 * a flag when it loads. A fresh one is requested after the ad closes, or when a show is asked for
 * before the ad has loaded.
 */
using UnityEngine;
using AudienceNetwork;

public class FacebookAdListener : MonoBehaviour
{
	private InterstitialAd interstitialStatic;
	private RewardedVideoAd rewardedVideo;
	private bool isStaticLoaded = false;
	private bool isVideoLoaded = false;

	void Awake ()
	{
		RequestStaticAd ();
		RequestVideoAd ();
	}

	private void RequestStaticAd ()
	{
		isStaticLoaded = false;
		// Each request builds a new ad object and replaces the previous one, so the callbacks set
		// below belong to the current ad.
		interstitialStatic = new InterstitialAd (AdConstants.facebookStaticID);
		interstitialStatic.Register (gameObject);
		interstitialStatic.InterstitialAdDidLoad = delegate () {
			isStaticLoaded = true;
		};
		interstitialStatic.InterstitialAdDidFailWithError = delegate (string error) {
			Debug.Log ("/////////// facebook static ad failed to load. " + error);
		};
		// A shown ad is used up: the next one is loaded when it closes.
		interstitialStatic.InterstitialAdDidClose = delegate () {
			RequestStaticAd ();
		};
		interstitialStatic.LoadAd ();
	}

	public void ShowStaticAd ()
	{
		// Clearing the flag before Show keeps a second call from showing the same used-up ad.
		if (interstitialStatic != null && isStaticLoaded) {
			isStaticLoaded = false;
			AdConstants.showAd = false;
			interstitialStatic.Show ();
		} else {
			RequestStaticAd ();
		}
	}

	private void RequestVideoAd ()
	{
		isVideoLoaded = false;
		rewardedVideo = new RewardedVideoAd (AdConstants.facebookVideoID);
		rewardedVideo.Register (gameObject);
		rewardedVideo.RewardedVideoAdDidLoad = delegate () {
			isVideoLoaded = true;
		};
		rewardedVideo.RewardedVideoAdDidFailWithError = delegate (string error) {
			Debug.Log ("/////////// facebook video ad failed to load. " + error);
		};
		rewardedVideo.RewardedVideoAdComplete = delegate () {
			// Pays only when the player asked for a rewarded video.
			if (AdConstants.isRewardedAd) {
				AdConstants.sawRewardedAd = true;
				AdConstants.isRewardedAd = false;
				// Needs an object tagged "UI" carrying AdController in the scene when the video
				// completes.
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().GaveReward ();
			}
		};
		rewardedVideo.RewardedVideoAdDidClose = delegate () {
			RequestVideoAd ();
		};
		rewardedVideo.LoadAd ();
	}

	public void ShowVideoAd ()
	{
		// Same pattern as the interstitial: a video not yet loaded triggers a new request instead
		// of a show.
		if (rewardedVideo != null && isVideoLoaded) {
			isVideoLoaded = false;
			AdConstants.showAd = false;
			rewardedVideo.Show ();
		} else {
			RequestVideoAd ();
		}
	}
}
