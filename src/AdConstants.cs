/*
 * Holds process-wide ad settings as static fields that the ad controller, the network listeners
 * and the XML loader all read and write, so no instance is needed. Three PlayerPrefs flags default
 * to 1 when their key is absent and persist across launches. The other fields reset on every start
 * until the loader fills them. The showAd, isRewardedAd and sawRewardedAd flags pass status
 * between AdController and the listeners during one ad request.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdConstants
{

	public enum States
	{
		OnGameOver,
		OnPlaying,
		OnBecomeActive,
		OnPause,
		OnMainMenu,
		OnMoreGames,
		OnHalfSummaryMenu,
		Default,
		OnRewarded
	}

	/// <summary>
	/// Callers set this before AdController.ChangeState, which reads it to pick a priority string;
	/// it starts as OnGameOver, the first member.
	/// </summary>
	public static States currentState;
	public static int[] localAdShow = new int[]{ 1, 1, 1};

	public static int crossbannertimefromxml= 10;

	/// <summary>
	/// Returns true unless "userConsent" holds a value other than 1, so an unset key counts as
	/// consent given.
	/// </summary>
	public static bool userConsentFunc ()
	{
		if (PlayerPrefs.GetInt ("userConsent", 1) == 1)
			return true;
		else
			return false;
	}
	public static bool shoudDisplayPolicies ()
	{
		if (PlayerPrefs.GetInt ("PrivacyPolicy", 1) == 1)
			return true;
		else
			return false;
	}
	/// <summary>
	/// Ads stay on until disableAds stores 0, and any stored value other than 1 turns them off.
	/// AdController.ChangeState then skips every state except OnRewarded and OnMoreGames.
	/// </summary>
	public static bool shoudDisplayAds ()
	{
		if (PlayerPrefs.GetInt ("ADS_KEY", 1) == 1)
			return true;
		else
			
			return false;
	}

	public static void disableAds ()
	{
		// Save writes the change to disk at once rather than waiting for a normal quit.
		PlayerPrefs.SetInt ("ADS_KEY", 0);
		PlayerPrefs.Save ();

	}

	public static string admobBannerID = string.Empty;
	public static string admobStaticID = string.Empty;
	public static string admobVideoID = string.Empty;
	public static string admobRewardedID = string.Empty;

	public static string unityAppID = string.Empty;
	public static string unityVideoID = string.Empty;
	public static string unityRewardedVideoID = string.Empty;

	public static string facebookBannerID = string.Empty;
	public static string facebookStaticID = string.Empty;
	public static string facebookVideoID = string.Empty;

	public static string chartboostAppID = string.Empty;
	public static string chartboostAppSignature = string.Empty;

	public static int testCoins = 10;

	public static int adGlobalPriority = 0;

	public static string packageName = string.Empty;
	public static int adAfterPlay = 0;
	public static float timeToDelayAds = 15f;
	public static float timeWhenLastAdShowed = 0f;

	public static int moreGamesPreferenceItem = 0;
	public static string promotedGameLink = string.Empty;
	public static string developerAccountLink = string.Empty;

	public static bool isfirstTime = true;
	public static bool userConsent = false;

	public static int adPriorityNumber = 0;
	public static bool showAd = false;
	public static bool isRewardedAd = false;
	public static bool sawRewardedAd = false;
	public static bool shouldBannerAdDisplay = false;


	/// <summary>
	/// Each string is a '+'-separated list of network codes, such as "1+4+20", that
	/// AdController.DecideandCallAd passes to int.Parse; an empty or non-numeric entry throws.
	/// </summary>
	public static string onBecomeActiveValues = string.Empty;
	public static string onMainMenuValues = string.Empty;
	public static string onPlayingValues = string.Empty;
	public static string onPauseValues = string.Empty;
	public static string onHalfSummaryMenuValues = string.Empty;
	public static string onGameoverValues = string.Empty;
	public static string onRewardedValues = string.Empty;
	public static string onMoreGamesValues = string.Empty;

	public static int onGameoverIsGlobalPriorityOn = 0;

	public static int shouldBannerShowInMatch=0;

	//cross promotion string arrays
	public static string[] crossPromoArray = new string[]{ string.Empty, string.Empty, string.Empty, string.Empty };
	public static string[] crosspromogamenamesArray = new string[]{ string.Empty, string.Empty, string.Empty, string.Empty };

}
