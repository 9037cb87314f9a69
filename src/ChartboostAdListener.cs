/*
 * Starts a Chartboost session with the stored app ID and signature, caches an interstitial and a
 * rewarded video, and shows them on request. Handlers attach in OnEnable and detach in OnDisable,
 * so events that arrive while the component is disabled reach no handler. A completed rewarded
 * video, or an interstitial closed during a rewarded request, sets sawRewardedAd and calls
 * AdController.GaveReward.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostAdListener : MonoBehaviour
{
	private CBInPlay skippableVideoAd;
	private CBInPlay unskippableVideoAd;


	void Start ()
	{
		//Start session
		if (AdConstants.userConsentFunc ()) {
			// Data collection is restricted only when userConsentFunc returns false.
			ChartboostSDK.Chartboost.restrictDataCollection (false);
		} else {
			ChartboostSDK.Chartboost.restrictDataCollection (true);
		}
		// Start runs after OnEnable has attached the handlers, so cache events from the loads
		// below reach them.
		ChartboostSDK.Chartboost.CreateWithAppId (AdConstants.chartboostAppID, AdConstants.chartboostAppSignature);

		LoadInterstitalAd ();
		LoadRewardedVideo ();

	}

	void OnEnable ()
	{
		// Listen to all impression-related events
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;

		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;

		Chartboost.didCloseInterstitial += didCloseInterstitial;

	}

	void OnDisable ()
	{
		// Remove event handlers
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;

		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;

		Chartboost.didCloseInterstitial -= didCloseInterstitial;
	}

	public void LoadInterstitalAd ()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	public void ShowInterstitalAd ()
	{
		// With no cached interstitial, showAd stays true and AdController moves on to the next
		// code; a new cache request runs either way.
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			AdConstants.showAd = false;
		}
		LoadInterstitalAd ();
	}

	public void LoadRewardedVideo ()
	{
		Chartboost.cacheRewardedVideo (CBLocation.Default);
	}

	public void ShowRewardedVideoAd ()
	{
		if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
			AdConstants.showAd = false;
			Chartboost.showRewardedVideo (CBLocation.Default);
		} else {
			Chartboost.cacheRewardedVideo (CBLocation.Default);
		}
	}

	void didCompleteRewardedVideo (CBLocation location, int reward)
	{
		AdConstants.sawRewardedAd = true;
		AdConstants.isRewardedAd = false;
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().GaveReward ();
	}

	void didCloseRewardedVideo (CBLocation location)
	{
		Debug.Log ("/////////// charboost rewarded ad closed. ");
	}

	void didCacheRewardedVideo (CBLocation location)
	{
		Debug.Log ("/////////// charboost rewarded ad loaded. ");
	}

	public void LoadVideoAd ()
	{

		Chartboost.cacheInPlay (CBLocation.Default);
	}

	public void ShowVideoAd ()
	{
		// Start never caches an in-play ad; the cache request comes only after each show attempt.
		skippableVideoAd = Chartboost.getInPlay (CBLocation.Default);
		if (skippableVideoAd != null) {
			AdConstants.showAd = false;
			skippableVideoAd.show ();
		}
		LoadVideoAd ();
	}

	void didCloseInterstitial (CBLocation location)
	{
		// Counts a closed interstitial as a reward when AdController flagged a rewarded request,
		// for example when code 3 appears in onRewardedValues.
		if (AdConstants.isRewardedAd) {
			AdConstants.sawRewardedAd = true;
			AdConstants.isRewardedAd = false;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().GaveReward ();
		}
	}

}
