using UnityEngine;
using Xunit;

/// <summary>Jobs 14 and 15: the player's look and kit, bought with coins and worn by the menu player, and the gym.</summary>
public class CustomizeTests
{
	static Transform Head { get { return GameObject.FindGameObjectWithTag ("PlayerHead").transform; } }

	static void ToCustomization ()
	{
		MainMenuTests.ReturningPlayer ();
		Play.Type ("quickButtonClicked", "wait 0.5", "editPlayerButton", "wait 0.5");
	}

	[Fact]
	public void LookItemIsBoughtAndWornAndTheKitKeptAfterComingBack ()
	{
		ToCustomization ();
		string before = ControllerScript.team1Name;
		Play.Type ("lookItemButtonClicked BEARD_MENU", "ItemButtonClicked 2", "wait 0.2");
		editPlayerMenuListener look = Play.Find<editPlayerMenuListener> ();
		Assert.Equal ("Prefabs/Beard/Beard_2(Clone)", Head.GetChild (0).name);
		Assert.True (look.buyButtonWidget.activeSelf);
		Assert.Equal ("70", look.buyButtonPriceLabel.text);
		Play.Type ("buyButtonClicked", "wait 0.1");
		Assert.Equal (30, GameConstants.getCoins ());
		Assert.True (GameConstants.isItemUnlocked ("Beard_2"));
		Assert.False (look.itemPrices [1]);

		Play.Type ("backButtonClicked", "wait 0.1", "downTeamClicked", "uniformButtonClicked", "uniformPackButton", "ItemButtonClicked 1",
			"okButtonClicked", "skinButtonClicked", "ItemButtonClicked 2", "okButtonClicked", "shoesButtonClicked", "ItemButtonClicked 3",
			"okButtonClicked", "increasePerformanceButton", "wait 0.5");
		string club = ControllerScript.team1Name;
		Play.Type ("backButtonClicked", "wait 0.5", "editPlayerButton", "wait 0.5");
		playerCustomizationSelectionmenu menu = Play.Find<playerCustomizationSelectionmenu> ();
		Assert.Equal ("Prefabs/Beard/Beard_2(Clone)", Head.GetChild (0).name);
		Assert.NotEqual (before, club);
		Assert.Equal (club, menu.clubName.text);
		Assert.Equal (new[] { 7, 2, 3 }, new[] { GameConstants.loadPlayerShirt (), GameConstants.loadPlayerSkin (), GameConstants.loadPlayerShoes () });
		Assert.Equal (10, GameConstants.getCoins ());
		Assert.Equal ("20%", menu.player_current_performance.text);
		Assert.Equal (0.2f, menu.currentPerformance.value, 3);
		Assert.Equal ("30", menu.buyPerformanceLabel.text);
		Assert.Empty (Engine.Errors);
	}
}
