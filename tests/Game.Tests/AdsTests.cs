/*
 * Every test starts from a fresh game at the main menu and then drives it with Play.Type steps,
 * button names and "wait" steps alike. Between steps the tests set static game state directly,
 * such as AdConstants.currentState, AdConstants.onRewardedValues, the reward fields of
 * GameConstants and InAppBilling.paid. Results are checked three ways: through Play.Logged on the
 * engine log, through the coin count in GameConstants together with the header's label, and
 * through whether a dialog's object can still be found. Engine.Log.Clear is called before a check
 * that must see only the lines of the next step.
 */
using Billing;
using UnityEngine;
using Xunit;

/// <summary>Jobs 17 and 18: ads at the game's moments in the plist's provider order, rewarded videos, the no-video
/// alert, cross promotion; the store and the remove-ads dialog, refused by the billing stand-in.</summary>
public class AdsTests
{
	/// <summary>
	/// The shared opening of every test here: a new game and the same five steps to the main menu.
	/// </summary>
	static void StartAtMainMenu ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked", "wait 4", "continueButtonClicked", "wait 1");
	}

	/// <summary>
	/// Parses the header's coin label so that a test can check that the display agrees with
	/// GameConstants.getCoins. It throws if no object is tagged "Header" or if the label is not a
	/// plain integer.
	/// </summary>
	static int HeaderCoins ()
	{
		return int.Parse (GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().coinsLabel.text);
	}

	[Fact]
	public void AdsFollowThePlistsOrderAndRewardedVideosPay ()
	{
		StartAtMainMenu ();
		// "4+1": AdMob's video is loaded only once asked for, so the first game over falls back on its static ad.
		AdConstants.currentState = AdConstants.States.OnGameOver;
		Play.Type ("ChangeState");
		Assert.True (Play.Logged ("Admob Ad static iINSIDE"));
		// Clears the log so that the two checks below see only the second game-over ad decision.
		Engine.Log.Clear ();
		Play.Type ("ChangeState");
		Assert.True (Play.Logged ("decide ad case is . 4"));
		Assert.False (Play.Logged ("decide ad case is . 1"));

		int coins = GameConstants.getCoins ();
		Object.Instantiate (Resources.Load ("Menus/EarnCoinsMenu"));
		Play.Type ("ShowRewardVideo");
		// A rewarded video pays 20 coins, and the same sum must show in both the saved count and
		// the header.
		Assert.Equal (coins + 20, GameConstants.getCoins ());
		Assert.Equal (coins + 20, HeaderCoins ());

		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MapLevel;
		GameConstants.selectedContinent = "La Liga";
		GameConstants.lastCountryUnlocked = 1;
		AdConstants.currentState = AdConstants.States.OnRewarded;
		Play.Type ("ChangeState");
		// With lastCountryUnlocked at 1, the rewarded state is expected to unlock the next item of
		// "La Liga", named "La Liga_2".
		Assert.True (GameConstants.isItemUnlocked ("La Liga_2"));
		// Unlocking a map level as the reward leaves the coins where the video left them.
		Assert.Equal (coins + 20, GameConstants.getCoins ());
	}

	[Fact]
	public void WithNoVideoTheNoVideoAlertOpens ()
	{
		StartAtMainMenu ();
		// Chartboost's video, once shown, is cached again only when asked for: the next request finds none.
		AdConstants.onRewardedValues = "9+20";
		Object.Instantiate (Resources.Load ("Menus/EarnCoinsMenu"));
		Play.Type ("ShowRewardVideo", "wait 0.1");
		// The first request finds Chartboost's video, so no alert is open.
		Assert.Null (GameObject.FindGameObjectWithTag ("NoAdsAlert"));
		Play.Type ("ShowRewardVideo", "wait 0.1");
		Assert.Equal ("No video ad available at this time.", Play.Find<NoVideoAlertDialogManager> ().description.text);
		Play.Type ("okButtonClicked", "wait 0.1");
		Assert.Null (GameObject.FindGameObjectWithTag ("NoAdsAlert"));
	}

	[Fact]
	public void CrossPromotionAndMoreGamesOpenTheirLinks ()
	{
		StartAtMainMenu ();
		Play.Type ("ShowAd 11");
		MainFeatureGameAdManager banner = Play.Find<MainFeatureGameAdManager> ();
		Assert.Equal ("Example Racing", banner.gameName.text);
		banner.featureButton.onClick.Invoke ();
		Assert.True (Play.Logged ("[open url] https://play.example/store/apps/details?id=com.example.racing"));
		Play.Type ("wait 16");
		Assert.Null (Play.Find<MainFeatureGameAdManager> ());
		Play.Type ("ShowAd 11");
		Assert.Equal ("Example Cricket", Play.Find<MainFeatureGameAdManager> ().gameName.text);

		Play.Type ("MoreGames");
		Assert.True (Play.Logged ("[open url] https://play.example/store/apps/developer?id=example"));
	}

	[Fact]
	public void TheStoreSellsCoinsOnlyWhenPaid ()
	{
		StartAtMainMenu ();
		int coins = GameConstants.getCoins ();
		// a quick buy asks for the missing coins at once; the shop button later leaves the choice to the player
		Play.Type ("SelectContinent League", "SelectCountry 3", "wait 0.1", "ChampionShipButtonClicked", "okButtonClicked", "QuickBuyButtonClicked", "wait 0.1", "StoreMenuListener.closeButtonClicked", "wait 0.1");
		Assert.True (Play.Logged ("[billing] purchase refused: coins_100"));
		Engine.Log.Clear ();
		Play.Type ("shopButtonClicked", "wait 0.1");
		// Opening the shop by itself must start no purchase.
		Assert.False (Play.Logged ("[billing] purchase"));
		Play.Type ("buyCoinsButtonClicked 500", "InappPurchaseSuccessfull coins_500");
		Assert.True (Play.Logged ("[billing] purchase refused: coins_500"));
		// A refused purchase adds nothing, even with the success callback typed right after it.
		Assert.Equal (coins, GameConstants.getCoins ());

		InAppBilling.paid = true;
		Play.Type ("buyCoinsButtonClicked 500", "wait 0.1");
		Assert.Equal (coins + 500, GameConstants.getCoins ());
		Assert.Equal (coins + 500, HeaderCoins ());
		// A paid purchase also closes the store.
		Assert.Null (Play.Find<StoreMenuListener> ());
	}

	[Fact]
	public void TheRemoveAdsPurchaseAtTheBreakIsRefusedUnlessPaid ()
	{
		StartAtMainMenu ();
		Object.Instantiate (InstantiateMenuManager.instance.noAdsMenu);
		Play.Type ("wait 1", "confirmPurchaseButtonClicked");
		Assert.True (Play.Logged ("[billing] purchase refused: remove_ads"));
		// The refused purchase leaves ads on and the dialog open.
		Assert.True (GameConstants.shouldDisplayAds ());
		Assert.NotNull (Play.Find<RemoveBreakTimeVideoDialogListener> ());

		InAppBilling.paid = true;
		Play.Type ("confirmPurchaseButtonClicked", "wait 0.1");
		Assert.False (GameConstants.shouldDisplayAds ());
		Assert.Null (Play.Find<RemoveBreakTimeVideoDialogListener> ());
		Engine.Log.Clear ();
		AdConstants.currentState = AdConstants.States.OnMainMenu;
		Play.Type ("ChangeState");
		// Once ads are removed, a main-menu state change makes no ad decision at all.
		Assert.False (Play.Logged ("decide ad case"));
	}
}
