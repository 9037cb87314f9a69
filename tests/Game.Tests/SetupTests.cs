/*
 * Drives the game with scripted input through Play.Type and checks the scene objects it finds. It
 * covers the quick match route from the versus screen, through the line-up and its substitutes, to
 * the Football_Match scene, and the world map route for La Liga's first level. Each test starts
 * from a known save through MainMenuTests.ReturningPlayer or Play.NewGame. Tests of saved state
 * restart the game and replay the continue path before reading the state again. Squad reads the
 * PlayerLineUpManager found in the scene, so it needs the line-up menu to be open.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 5: match setup, from the main menu's quick match through the versus screen, the line-up with its
/// substitutes and the player names to the match; the world map's line-up and the stadium choice.</summary>
public class SetupTests
{
	/// <summary>
	/// Returns the line-up's player names in list order, so an index names the same list slot
	/// before and after a swap.
	/// </summary>
	static string[] Squad ()
	{
		return Play.Find<PlayerLineUpManager> ().tournament1.listPlayers.Cast<TeamManagement> ().Select (p => p.PlayerName).ToArray ();
	}

	[Fact]
	public void QuickMatchSetupLeadsToTheMatchAgainstTheTeamShown ()
	{
		MainMenuTests.ReturningPlayer ();
		Play.Type ("quickButtonClicked");
		SelectEnemyPlayerScript versus = Play.Find<SelectEnemyPlayerScript> ();
		Assert.Equal (ControllerScript.getTeamNameInt (ControllerScript.team2), versus.team2Name.text);
		// Changing the region and stepping the list down picks AfricanTeams[2] in EnglishPremier
		// at a listed price of 300, and one increaseTime step gives a game-time factor of 2.
		Play.Type ("changeRegion", "buttonDownClicked", "increaseTime");
		Assert.Equal ("EnglishPremier", versus.currentRegion.text);
		Assert.Equal (ControllerScript.AfricanTeams [2], versus.team2Name.text);
		Assert.Equal ("300", versus.playerPriceLabel.text);
		Assert.Equal (2, ControllerScript.getGamePlayTimeFactor ());

		Play.Type ("openPlayerSubstitutionMenu", "wait 0.1");
		string[] squad = Squad ();
		// Picks field slot 1 and substitute 4; substitute 4 is still locked, so the lock button
		// shows.
		Play.Type ("PlayerLineUpManager.selectedSubPlayer 1", "SubstitutePlayersList.selectedSubPlayer 4");
		PlayerSkillsManager skills = Play.Find<PlayerSkillsManager> ();
		Assert.True (skills.lockButton.activeSelf);
		Play.Type ("unlockPlayerNow", "substitutePlayer", "wait 1");
		// In this save, unlocking spends the whole balance and leaves 0 coins.
		Assert.Equal (0, GameConstants.getCoins ());
		Assert.True (Play.Find<PlayerLineUpManager> ().lineUpManager.activeSelf);
		// The swap trades the names at slots 1 and 4: if the squad read A,B,C,D,E, slot 1 now
		// holds E and slot 4 holds B.
		Assert.Equal (new[] { squad [4], squad [1] }, new[] { Squad () [1], Squad () [4] });

		Play.Type ("PlayerLineUpManager.BackButtonClicked");
		Assert.True (versus.gameObject.activeSelf);
		// Starting the match keeps the opponent chosen on the versus screen.
		Play.Type ("openPlayerSubstitutionMenu", "startMatchButton");
		Assert.Equal ("Football_Match", Play.Scene);
		Assert.Equal (ControllerScript.AfricanTeams [2], ControllerScript.getTeamNameInt (ControllerScript.team2));
	}

	[Fact]
	public void OpponentIsUnlockedWithCoinsAndRefusedWithout ()
	{
		MainMenuTests.ReturningPlayer ();
		Play.Type ("quickButtonClicked", "buttonUpClicked");
		// The price is looked up by the team index that buttonUpClicked moved team2 to.
		int price = itemsPriceMenu.unlockEnemyPrice [ControllerScript.team2];
		// The assertions treat updateCoins as setting the balance: one coin short of the price
		// gives a shortfall of 1 and leaves the opponent locked, while exactly the price buys it
		// down to 0.
		GameConstants.updateCoins (price - 1);
		Play.Type ("buyButtonClicked");
		Assert.Equal (1, GameConstants.neededCoins);
		Assert.NotNull (Play.Find<InsufficientAmountDialogListener> ());
		Assert.False (GameConstants.isItemUnlocked ("Opponent_" + ControllerScript.team2));

		GameConstants.updateCoins (price);
		Play.Type ("buyButtonClicked");
		Assert.Equal (0, GameConstants.getCoins ());
		Assert.True (GameConstants.isItemUnlocked ("Opponent_" + ControllerScript.team2));

		// back: the main menu scene again, with the main menu and no versus screen
		Play.Type ("backButtonClicked", "wait 0.5");
		Assert.Equal (MenuManager.MenuState.MAIN_MENU, MenuManager.state);
		Assert.Null (Play.Find<SelectEnemyPlayerScript> ());
		Assert.NotNull (Play.Find<MainMenuListener> ());
	}

	[Fact]
	public void SubstituteUpgradesCostCoinsAndTheSquadIsKept ()
	{
		MainMenuTests.ReturningPlayer ();
		Play.Type ("quickButtonClicked", "openPlayerSubstitutionMenu", "wait 0.1");
		// Substitute 5 is locked, and the save's balance leaves its unlock 50 coins short.
		Play.Type ("PlayerLineUpManager.selectedSubPlayer 0", "SubstitutePlayersList.selectedSubPlayer 5", "unlockPlayerNow");
		PlayerSkillsManager skills = Play.Find<PlayerSkillsManager> ();
		Assert.True (skills.lockButton.activeSelf);
		Assert.Equal (50, GameConstants.neededCoins);

		TeamManagement before = (TeamManagement)Play.Find<PlayerLineUpManager> ().tournament1.listPlayers [5];
		Play.Type ("upgradePack", "wait 0.5");
		TeamManagement after = (TeamManagement)Play.Find<PlayerLineUpManager> ().tournament1.listPlayers [5];
		// The pack adds 10 to Physical and leaves 80 coins, and the slider shows Physical over 100
		// to three places, so 70 shows as 0.7.
		Assert.Equal (80, GameConstants.getCoins ());
		Assert.Equal (before.Physical + 10, after.Physical);
		Assert.Equal (after.Physical / 100, skills.physical.value, 3);

		// With 19 coins the next pack is 1 short, which puts its price at 20, and Physical stays
		// unchanged.
		GameConstants.updateCoins (19);
		Play.Type ("upgradePack", "wait 0.5");
		Assert.Equal (1, GameConstants.neededCoins);
		Assert.Equal (after.Physical, ((TeamManagement)Play.Find<PlayerLineUpManager> ().tournament1.listPlayers [5]).Physical);

		string[] squad = Squad ();
		// After a restart, wait 7 and continue lead back to the menu, and both the line-up and the
		// upgraded stat come back from the save.
		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "quickButtonClicked", "openPlayerSubstitutionMenu", "wait 0.1");
		Assert.Equal (squad, Squad ());
		Assert.Equal (after.Physical, ((TeamManagement)Play.Find<PlayerLineUpManager> ().tournament1.listPlayers [5]).Physical);
	}

	[Fact]
	public void AMatchPlayedTiresTheStartingPlayers ()
	{
		MainMenuTests.ReturningPlayer ();
		Play.Type ("quickButtonClicked", "changeRegion", "buttonDownClicked", "openPlayerSubstitutionMenu", "wait 0.1");
		float[] fresh = Play.Find<PlayerLineUpManager> ().tournament1.listPlayers.Cast<TeamManagement> ().Select (p => p.Physical).ToArray ();
		// The match is ended early from the pause menu after 4 seconds of play.
		Play.Type ("startMatchButton", "wait 4", "pauseButtonClicked", "EndMatchButtonClicked", "wait 0.5");
		Play.Type ("ResumeButtonClicked", "wait 0.5", "PlayerGymButtonClicked");
		float[] tired = GameConstants.teamPlayerList.Cast<TeamManagement> ().Take (8).Select (p => p.Physical).ToArray ();
		// The first four, the starters, lose 5 Physical if they had at least 30: 42 becomes 37,
		// while 28 and every later player keep their value.
		Assert.Equal (fresh.Select ((v, i) => i < 4 && v >= 30 ? v - 5 : v), tired);
	}

	[Fact]
	public void RenamedPlayerAndApproachAreKept ()
	{
		MainMenuTests.ReturningPlayer ();
		Play.Type ("quickButtonClicked", "openPlayerSubstitutionMenu", "wait 0.1");
		PlayerNameListMenu names = Play.Find<PlayerNameListMenu> ();
		Assert.Equal ("Rossi", names.playerNamesOnField [2].text);
		names.playerNameLabels [2].text = "Pele";
		// UpdateMyName is called directly with a throwaway object and the edited label's object,
		// in place of the on-screen edit.
		names.UpdateMyName (new GameObject ("c"), names.playerNameLabels [2].gameObject);
		// An approach slider at its top value of 1 gives ATTACKING.
		names.approachValue.value = 1f;
		Play.Type ("setApproach");
		Assert.Equal ("ATTACKING", names.approachType.text);
		Assert.Equal (PlayerNameListMenu.LineUp.ATTACKING, PlayerNameListMenu.state);

		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "quickButtonClicked", "openPlayerSubstitutionMenu", "wait 0.1");
		// The name comes back after a restart, both on the field and in GameConstants.playerNames.
		Assert.Equal ("Pele", Play.Find<PlayerNameListMenu> ().playerNamesOnField [2].text);
		Assert.Equal ("Pele", GameConstants.playerNames [2]);
	}

	/// <summary>A world map level's line-up, as the map opens it for the first level of La Liga.</summary>
	static string WorldMapLineUp ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked", "wait 4", "continueButtonClicked", "wait 0.1");
		// Team 3 is chosen as the club, then the map, La Liga and its first level.
		Play.Type ("SelectCountry Teams/3", "mapButtonClicked", "SelectContinent Continents/La Liga", "SelectCountry Countries/1");
		string opponent = Play.Find<PLayerListController> ().Team2Name.text;
		Assert.Equal (ControllerScript.AmericanTeams [0], opponent);
		return opponent;
	}

	[Fact]
	public void WorldMapPitchChoiceLeadsThroughTheEntranceAndVersusToTheLevelShown ()
	{
		string opponent = WorldMapLineUp ();
		Play.Type ("NextButtonClicked", "GroundTextureChange 3");
		StadiumSelectionMenuListener stadium = Play.Find<StadiumSelectionMenuListener> ();
		// Ground 3 lights the third of the six buttons (index 2) and stores 3 under the Ground
		// key.
		Assert.Equal (new[] { false, false, true, false, false, false }, stadium.selectedButtons.Select (b => b.activeSelf));
		Assert.Equal (3, PlayerPrefs.GetInt ("Ground"));
		// After 1.1 seconds the game has moved on to the Entrance scene, whose versus screen shows
		// the same opponent.
		Play.Type ("wait 1.1");
		Assert.Equal ("Entrance", Play.Scene);
		Assert.Equal (opponent, Play.Find<SelectEnemyPlayerScript> ().team2Name.text);
		Play.Type ("startMatchButtonClicked");
		Assert.Equal ("Football_Match", Play.Scene);
		Assert.Equal (opponent, ControllerScript.getTeamNameInt (ControllerScript.team2));
	}

	[Fact]
	public void WorldMapLineUpKickOffPlaysTheLevelShown ()
	{
		string opponent = WorldMapLineUp ();
		// KickOff from the line-up goes straight to the match without the stadium choice.
		Play.Type ("KickOff");
		Assert.Equal ("Football_Match", Play.Scene);
		Assert.Equal (opponent, ControllerScript.getTeamNameInt (ControllerScript.team2));
	}
}
