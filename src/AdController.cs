/*
 * Turns the current ad state into calls on the network listeners attached to the object tagged
 * "UI". ChangeState checks the stored ads flag, sets AdConstants.showAd and passes that state's
 * priority string to DecideandCallAd. DecideandCallAd tries each network code in order until a
 * listener that actually shows an ad clears showAd. Code 20 ends a rewarded request that found no
 * video by showing an alert, and GaveReward pays out after a listener sets sawRewardedAd.
 */
using UnityEngine;
using System.Collections;

public class AdController : MonoBehaviour
{
	private int try3Times = 0;
	private bool isShowCrossPromoAd = false;

	void Start ()
	{
		StartCoroutine ("Hold");
	}

	IEnumerator Hold ()
	{
		yield return new WaitForSeconds (2f);
	}

	public void ChangeState ()
	{
		// Rewarded and more-games requests go ahead even when ads are disabled; every other state
		// returns here once shoudDisplayAds is false.
		if (AdConstants.currentState == AdConstants.States.OnRewarded) {
		
		} else if (AdConstants.currentState != AdConstants.States.OnMoreGames && !AdConstants.shoudDisplayAds ())
			return;

		// Whichever listener shows an ad clears this flag, which stops the loop in DecideandCallAd
		// before it tries later networks.
		AdConstants.showAd = true;


		switch (AdConstants.currentState) {
		case AdConstants.States.OnGameOver:
			DecideAd (AdConstants.onGameoverValues);
			break;
		case AdConstants.States.OnHalfSummaryMenu:
			DecideAd (AdConstants.onHalfSummaryMenuValues);
			break;
		case AdConstants.States.OnPause:
			DecideAd (AdConstants.onPauseValues);
			break;
		case AdConstants.States.OnPlaying:	
			DecideAd (AdConstants.onPlayingValues);
			break;
		case AdConstants.States.OnMainMenu:
			DecideAd (AdConstants.onMainMenuValues);
			break;	
		case AdConstants.States.OnBecomeActive:
			DecideAd (AdConstants.onBecomeActiveValues);
			break;
		case AdConstants.States.OnRewarded:
			AdConstants.isRewardedAd = true;
			DecideAd (AdConstants.onRewardedValues);
			break;
		// OnMoreGames uses no priority string and only opens a link; Default matches no case and
		// does nothing.
		case AdConstants.States.OnMoreGames:
			MoreGames ();
			break;			
		}


	}

	private void DecideAd (string value)
	{
		DecideandCallAd (value);
       
	}

	public void MoreGames ()
	{
		ShowMoreGames ();
	}

	public void RequestBannerAd ()
	{

		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().RequestBannerAd ();
	}

	public void ShowBannerAd ()
	{

		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowBannerAd ();
	}

	public void HideBannerAd ()
	{

		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().HideBannerAd ();
	}

	public void ShowMoreGames ()
	{
		// 0 opens nothing, 1 opens the developer account link and 2 the promoted game link; any
		// other value also does nothing.
		switch (AdConstants.moreGamesPreferenceItem) {
		case 0:
			break;
		case 1:
			Application.OpenURL (AdConstants.developerAccountLink);
			break;
		case 2:
			Application.OpenURL (AdConstants.promotedGameLink);
			break;
		}
	}

	public void DecideandCallAd (string value)
	{
		// For "1+4+20", the AdMob static ad is tried first; if it was not loaded, showAd stays
		// true, so the AdMob video is tried next and then code 20. An empty string splits into one
		// empty element, which int.Parse rejects.
		string[] divideString = value.Split (new char[]{ '+' });
		for (int i = 0; i < divideString.Length && AdConstants.showAd == true; i++) {
			ShowAd (int.Parse (divideString [i]));
		}
	}

	public void ShowAd (int value)
	{
		Debug.Log ("///////////// the decide ad case is . " + value);
		// Codes with no case, such as 0 or 12, do nothing and leave showAd true, so the next code
		// is tried.
		switch (value) {
		//admob ads
		case 1:
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowStaticAd ();

			break;
		case 2:
		//facebook ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<FacebookAdListener> ().ShowStaticAd ();

			break;
		case 3:
		//chartboost ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<ChartboostAdListener> ().ShowInterstitalAd ();

			break;
		case 4:
		//admob ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowVideoAd ();

			break;
		case 5:
		//facebook ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<FacebookAdListener> ().ShowVideoAd ();

			break;
		case 6:
		//chartboost ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<ChartboostAdListener> ().ShowVideoAd ();

			break;
		case 7:
		//unity ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<UnityAdListener> ().ShowVideoAd ();

			break;
		case 8:
		//admob rewarded video ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdmobAdListener> ().ShowRewardedAd ();

			break;
		case 9:
		//chartboost rewarded video ads
			GameObject.FindGameObjectWithTag ("UI").GetComponent<ChartboostAdListener> ().ShowRewardedVideoAd ();

			break;
		case 10:
		//unity rewarded video ad
			GameObject.FindGameObjectWithTag ("UI").GetComponent<UnityAdListener> ().ShowRewardedVideoAd ();
			break;
        case 11:
            //prefab load
            Instantiate(Resources.Load("CrossPromoPrefab/FeatureGameBannerCanvas") as GameObject);
            Debug.Log (" hello alex ");
                break;
		case 20:
			// Acts only for a rewarded request. Placed last in a rewarded list, it runs only when
			// no earlier network cleared showAd; it then clears both flags and tells the player no
			// video is ready.
			if (AdConstants.isRewardedAd) {
				AdConstants.isRewardedAd = false;
				AdConstants.showAd = false;
				NoRewardedAdAvailable ();
			}
			break;
		}
	}

	public void NoRewardedAdAvailable ()
	{
		// If an object tagged NoAdsAlert already exists, no new alert is created.
		if(GameObject.FindGameObjectWithTag("NoAdsAlert") == null){
			NoVideoAlertDialogManager.descriptionText = "No video ad available at this time.";
			Instantiate (Resources.Load ("Menus/NoVideoAlert"));
		}
	}

	public void GaveReward ()
	{
		// Listeners set sawRewardedAd just before calling here; clearing it first means a second
		// call for the same view pays nothing.
		if (AdConstants.sawRewardedAd) {
			AdConstants.sawRewardedAd = false;
			if (GameConstants.rewardCurrentState == GameConstants.AdRewardStates.MapLevel) {
				// A map-level reward unlocks the next country: with lastCountryUnlocked 3, the key
				// becomes selectedContinent + "_4".
				GameConstants.unlockItem (GameConstants.selectedContinent + "_" + (GameConstants.lastCountryUnlocked + 1));
				if (UiWorldMapMenuListener.share != null) {
					UiWorldMapMenuListener.share.Starter ();
					UiWorldMapMenuListener.share.watchVideoToUnlock = false;
				}
			} else {
				// Both testCoins and the saved coin total rise by 20; the header display refreshes
				// only when an object tagged Header exists.
				AdConstants.testCoins += 20; // 20 coins here are set to give for watching a video.
				GameConstants.updateCoins (GameConstants.getCoins () + 20);
				if (GameObject.FindGameObjectWithTag ("Header") != null) {
					GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
				}
			}
		}
	}
}
