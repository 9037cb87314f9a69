using Billing;
using UnityEngine;
using Xunit;

/// <summary>Jobs 17 and 18: ads at the game's moments in the plist's provider order, rewarded videos, banners, the
/// no-video alert, cross promotion; the store and the remove-ads dialog, refused by the billing stand-in.</summary>
public class AdsTests
{
	static void StartAtMainMenu ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked", "wait 4", "continueButtonClicked", "wait 1");
	}

	[Fact]
	public void TheStoreSellsCoinsOnlyWhenPaid ()
	{
		StartAtMainMenu ();
		int coins = GameConstants.getCoins ();
		Play.Type ("shopButtonClicked", "buyCoinsButtonClicked 500");
		Assert.True (Play.Logged ("[billing] purchase refused: coins_500"));
		Assert.Equal (coins, GameConstants.getCoins ());

		InAppBilling.paid = true;
		Play.Type ("buyCoinsButtonClicked 500", "wait 0.1");
		Assert.Equal (coins + 500, GameConstants.getCoins ());
		Assert.Equal ("" + (coins + 500), GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().coinsLabel.text);
		Assert.Null (Play.Find<StoreMenuListener> ());
	}
}
