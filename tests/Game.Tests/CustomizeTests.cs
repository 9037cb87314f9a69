/*
 * Drives the customization and gym menus with typed commands after a returning-player start, then
 * checks coins, lock flags, worn items and the saved kit through the menu scripts and
 * GameConstants. The start leaves 100 coins, so each price shows up as a coin difference. Going
 * back and forth between menus, and restarting, checks that purchases and kit choices persist.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 14 and 15: the player's look and kit, bought with coins and worn by the menu player, and the gym.</summary>
public class CustomizeTests
{
	/// <summary>
	/// The worn beard is the head's first child, named after its prefab path plus (Clone).
	/// </summary>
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
		// Previewing the beard wears it without buying it; paying its price of 70 from the
		// starting 100 leaves 30 and clears its lock flag at index 1, which belongs to item 2.
		Assert.True (look.buyButtonWidget.activeSelf);
		Assert.Equal ("70", look.buyButtonPriceLabel.text);
		Play.Type ("buyButtonClicked", "wait 0.1");
		Assert.Equal (30, GameConstants.getCoins ());
		Assert.True (GameConstants.isItemUnlocked ("Beard_2"));
		Assert.False (look.itemPrices [1]);

		// Changes the club, picks shirt, skin and shoes, and buys one performance step for 20
		// coins, taking 30 down to 10.
		Play.Type ("backButtonClicked", "wait 0.1", "downTeamClicked", "uniformButtonClicked", "uniformPackButton", "ItemButtonClicked 1",
			"okButtonClicked", "skinButtonClicked", "ItemButtonClicked 2", "okButtonClicked", "shoesButtonClicked", "ItemButtonClicked 3",
			"okButtonClicked", "increasePerformanceButton", "wait 0.5");
		string club = ControllerScript.team1Name;
		Play.Type ("backButtonClicked", "wait 0.5", "editPlayerButton", "wait 0.5");
		playerCustomizationSelectionmenu menu = Play.Find<playerCustomizationSelectionmenu> ();
		// Coming back to the editor puts the bought beard on the head again and shows the new
		// club.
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

	[Fact]
	public void WithoutEnoughCoinsNothingIsBoughtAndABoughtSkinLosesItsOwnLock ()
	{
		ToCustomization ();
		Play.Type ("lookItemButtonClicked SKIN_MENU", "ItemButtonClicked 2", "wait 0.2", "buyButtonClicked", "wait 0.1");
		editPlayerMenuListener look = Play.Find<editPlayerMenuListener> ();
		Assert.NotNull (Play.Find<InsufficientAmountDialogListener> ());
		// Skin 2 costs 150, so with 100 coins the dialog asks for the missing 50 and the skin
		// stays locked.
		Assert.Equal (50, GameConstants.neededCoins);
		Assert.Equal (100, GameConstants.getCoins ());
		Assert.False (GameConstants.isItemUnlocked ("Skin_2"));

		// updateCoins sets the balance rather than adding to it, because the purchase that follows
		// leaves exactly 0.
		GameConstants.updateCoins (150);
		Play.Type ("closeButtonClicked", "buyButtonClicked", "wait 0.1");
		Assert.Equal (0, GameConstants.getCoins ());
		// Skins have their own lock list: buying clears skinPrices[1], while the look item flag at
		// the same index stays set.
		Assert.False (look.skinPrices [1]);
		Assert.True (look.itemPrices [1]);
		// Cancelling leaves the editor without keeping the new skin on, so the saved skin stays 1.
		Play.Type ("cancelButtonClicked", "wait 0.5");
		Assert.Equal ("1", GameConstants.getSkin ());
		Assert.NotNull (Play.Find<playerCustomizationSelectionmenu> ());
	}

	[Fact]
	public void GymUpgradesCostTheirPriceUpToTheTopAndKeepTheUniform ()
	{
		MainMenuTests.ReturningPlayer ();
		GameConstants.updateCoins (1000);
		Play.Type ("PlayerGymButtonClicked", "wait 0.5");
		UiPlayerGymMenuScript gym = Play.Find<UiPlayerGymMenuScript> ();
		Assert.Equal ("20", gym.buyStaminaLabel.text);
		// Eight stamina steps spend 920 of the 1000 coins and reach 90, where the price label is
		// removed; a destroyed Unity object tests false.
		for (int i = 0; i < 8; i++)
			Play.Type ("increaseStaminaButton", "wait 0.1");
		Assert.Equal (80, GameConstants.getCoins ());
		Assert.Equal ("90", gym.player_current_staminaValue.text);
		Assert.False (gym.buyStaminaLabel);

		// Two kick steps and one strength step cost 70, taking 80 down to 10. The third kick step
		// costs 40, which is 30 more than the 10 left, so the dialog opens instead of buying.
		Play.Type ("increaseKickButton", "increaseStrengthButton", "increaseKickButton", "increaseKickButton", "wait 0.1");
		Assert.Equal (10, GameConstants.getCoins ());
		Assert.Equal (new[] { 90f, 20f, 30f }, new[] { GameConstants.PLAYER_SPEED_VALUE, GameConstants.PLAYER_ATTACK_VALUE, GameConstants.PLAYER_KICK_VALUE });
		Assert.NotNull (Play.Find<InsufficientAmountDialogListener> ());
		Assert.Equal (30, GameConstants.neededCoins);

		// colorDown changes the uniform number, and the restart checks that it stays 12 and that
		// the kick price stays 40.
		Play.Type ("closeButtonClicked", "colorDown");
		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "wait 0.1", "PlayerGymButtonClicked", "wait 0.5");
		Assert.Equal (12, GameConstants.getUniformNumber ());
		Assert.Equal ("40", Play.Find<UiPlayerGymMenuScript> ().buyKickLabel.text);
		Assert.Empty (Engine.Errors);
	}
}
