/*
 * Shows Unity Ads videos. Start initializes the SDK with the app ID, and each show method plays
 * its video only when it is ready, clearing AdConstants.showAd first. Only the rewarded video
 * reports back: a finished one sets the reward flags and has the UI's AdController give the
 * reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdListener : MonoBehaviour
{
	void Start ()
	{
		Advertisement.Initialize (AdConstants.unityAppID);
	}

	public void ShowVideoAd ()
	{
		if (Advertisement.IsReady (AdConstants.unityVideoID)) {
			AdConstants.showAd = false;
			Advertisement.Show (AdConstants.unityVideoID);
		}
	}

	public void ShowRewardedVideoAd ()
	{
		if (Advertisement.IsReady (AdConstants.unityRewardedVideoID)) {
			AdConstants.showAd = false;
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show (AdConstants.unityRewardedVideoID, options);
		}
	}

	void HandleShowResult (ShowResult result)
	{
		// A skipped or failed view only reaches the log, and the reward flags stay as they were.
		if (result == ShowResult.Finished) {
			AdConstants.sawRewardedAd = true;
			AdConstants.isRewardedAd = false;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().GaveReward ();
		} else {
			Debug.Log ("/////////// unity rewarded ad not finished. " + result);
		}
	}
}
