using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10, 11 and 12: the league, the knockout and the World Cup, from the main menu to the trophy. A match is
/// ended as its clock ends it, with the score set, and the summary hands it on to the competition's end screen.</summary>
public class CupTests
{
	/// <summary>A first run up to the main menu, with the third club of the "League" teams chosen.</summary>
	static void MainMenu (int coins = -1)
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked", "wait 4", "continueButtonClicked", "wait 0.1", "SelectContinent League", "SelectCountry 3", "wait 0.1");
		if (coins >= 0)
			GameConstants.updateCoins (coins);
	}

	/// <summary>From the versus screen (or, replayed, from the loaded match) to the kick-off, then to the final whistle with the
	/// given score, the summary and the competition's match-end screen.</summary>
	static void Match (int own, int other, bool replay = false)
	{
		if (!replay)
			Play.Type ("startMatchButtonClicked", "wait 0.1");
		Assert.Equal ("Football_Match", Play.Scene);
		CoreGame game = Play.Find<CoreGame> ();
		for (int i = 0; i < 20 && game.GetState () != CoreGame.InGameState.PLAYING; i++)
			Play.Type ("wait 0.5");
		game.scorerTime.enabled = false;
		CoreGame.gameTime = 90;
		game.score_local = own;
		game.score_visiting = other;
		game.gamefinished ();
		Play.Type ("wait 2.5", "continueButtonClicked", "wait 0.1");
	}

	/// <summary>Wins the World Cup's next matches 1 - 0, each from its screen's next button.</summary>
	static void WinWorldCupMatches (int count)
	{
		for (int match = 0; match < count; match++) {
			Play.Type ("nextButtonClicked", "wait 0.1");
			Match (1, 0);
			Play.Type ("nextMatchButtonClicked", "wait 0.1");
		}
	}

	static T Row<T> (IEnumerable teams, string name) where T : class
	{
		return teams.Cast<object> ().First (t => (string)t.GetType ().GetField ("name").GetValue (t) == name) as T;
	}

	static string Table ()
	{
		return string.Join (",", GameConstants.leaguaePlayingTeams.Cast<leaguaeTeam> ().Select (t => t.name + t.matchNumber + t.win + t.draw + t.lose + t.pointss));
	}

	[Fact]
	public void LeagueGivesPointsAndCoinsAndTheLeaderIsChampion ()
	{
		MainMenu ();
		Play.Type ("LeagueButtonClicked", "wait 0.1");
		Assert.Equal (10, GameConstants.leaguaePlayingTeams.Count);
		// a win, a draw and a loss, then wins: the points each side gets and the coins paid
		int[] own = { 1, 1, 0 }, other = { 0, 1, 1 }, mine = { 3, 1, 0 }, theirs = { 0, 1, 3 }, paid = { 30, 15, 5 };
		for (int match = 0; match < 8; match++) {
			int k = match < 3 ? match : 0, coins = GameConstants.getCoins ();
			leaguaeTeam me = Row<leaguaeTeam> (GameConstants.leaguaePlayingTeams, ControllerScript.team1Name);
			leaguaeTeam rival = Row<leaguaeTeam> (GameConstants.leaguaePlayingTeams, GameConstants.leaguaeOppenentTeam);
			int mePoints = me.pointss, rivalPoints = rival.pointss;
			Play.Type ("nextButtonClicked", "wait 0.1");
			Match (own [k], other [k]);
			Assert.Equal (coins + paid [k], GameConstants.getCoins ());
			Assert.Equal (mePoints + mine [k], me.pointss);
			Assert.Equal (rivalPoints + theirs [k], rival.pointss);
			if (match == 0) {
				// the game quit and started again: the league goes on, its table and its next match kept
				string table = Table ();
				Play.Restart ();
				Play.Type ("wait 3", "wait 4", "continueButtonClicked", "wait 0.1", "LeagueButtonClicked", "wait 0.1");
				Assert.Equal (table, Table ());
				Assert.Equal ("Match # 2", Play.Find<LeaguaeLevelsMenu> ().matchTitleLabel.text);
			} else if (match < 7)
				Play.Type ("nextMatchButtonClicked", "wait 0.1");
		}
		Assert.Equal ("VictoryMenu", Play.Scene);
		Assert.True (AchievementManager.IsAchievementUnlock (AchievementManager.AchievementNames.WINLEAGUAE));
		Assert.Empty (GameConstants.leaguaePlayingTeams);
		// back from the celebration, a new league
		Play.Type ("backButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<LeaguaeLevelsMenu> ());
		Assert.Equal (10, GameConstants.leaguaePlayingTeams.Count);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void ALeagueMatchIsRestartedForItsCoinsAndRefusedWithout ()
	{
		MainMenu (0);
		Play.Type ("LeagueButtonClicked", "wait 0.1", "nextButtonClicked", "wait 0.1");
		Match (0, 1);
		Play.Type ("restartButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<InsufficientAmountDialogListener> ());
		Assert.Equal (GameConstants.coinsEarnLeaguaeMatchLose, GameConstants.getCoins ());
		Play.Type ("InsufficientAmountDialogListener.closeButtonClicked", "wait 0.1");
		GameConstants.updateCoins (100);
		Play.Type ("restartButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Equal (100 - GameConstants.coinsToRestartKnockoutMatch, GameConstants.getCoins ());
		Assert.Null (Play.Find<LeaguaeMatchEndMenuManager> ());
		Match (1, 0, true);
		Assert.NotNull (Play.Find<LeaguaeMatchEndMenuManager> ());
		Assert.Equal (100 - GameConstants.coinsToRestartKnockoutMatch + GameConstants.coinsEarnLeaguaeMatchWin, GameConstants.getCoins ());
	}

	[Fact]
	public void KnockoutTakesTheFeeClimbsTheLadderAndGivesTheCup ()
	{
		MainMenu ();
		Play.Type ("KnockOutButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Equal (0, GameConstants.getCoins ());
		Assert.NotNull (Play.Find<SuddenDeathTournamentScript> ());
		Assert.Equal (8, ControllerScript.team2);

		Play.Type ("nextButtonClicked", "wait 0.1");
		Match (2, 1);
		Assert.Equal (GameConstants.coinsToWinSuddenDeathMatch, GameConstants.getCoins ());
		Play.Type ("nextMatchButtonClicked", "wait 0.1");
		Assert.Equal (2, GameConstants.suddenDeathMatchNumber);
		Assert.Equal (7, ControllerScript.team2);

		// a loss: the restart costs its coins and plays the match again
		Play.Type ("nextButtonClicked", "wait 0.1");
		Match (0, 1);
		Assert.False (Play.Find<TournamentPostMatchSummary> ().nextMatchButton.activeSelf);
		Play.Type ("restartButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Equal (GameConstants.coinsToWinSuddenDeathMatch - GameConstants.coinsToRestartSuddenDeathMatch, GameConstants.getCoins ());
		Match (1, 0, true);
		for (int match = 3; match <= 8; match++) {
			Play.Type ("nextMatchButtonClicked", "wait 0.1", "nextButtonClicked", "wait 0.1");
			Match (3, 0);
		}
		// the last win: the cup, and no ninth match
		Play.Type ("nextMatchButtonClicked", "wait 0.1");
		Assert.Equal ("VictoryMenu", Play.Scene);
		Play.Type ("backButtonClicked", "wait 0.1");
		Assert.True (Play.Find<SuddenDeathTournamentScript> ().cup.activeSelf);
		Play.Type ("nextButtonClicked", "wait 0.1");
		Assert.Equal ("MainMenu", Play.Scene);
		Assert.NotNull (Play.Find<AlertDialogManager> ());
		Assert.Equal (GameConstants.coinsToWinSuddenDeathMatch * 8 - GameConstants.coinsToRestartSuddenDeathMatch + GameConstants.coinsToWinSuddenDeathTournament, GameConstants.getCoins ());
	}

	[Fact]
	public void KnockoutLostWithoutCoinsForTheRestartEndsAndTheFeeIsAskedAgain ()
	{
		MainMenu ();
		Play.Type ("KnockOutButtonClicked", "okButtonClicked", "wait 0.1", "nextButtonClicked", "wait 0.1");
		Match (0, 2);
		Play.Type ("restartButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<InsufficientAmountDialogListener> ());
		Assert.Equal ("Football_Match", Play.Scene);
		Play.Type ("QuitMatchButtonClicked", "wait 0.1");
		Assert.Equal ("you are knocked out of the tournament. better luck next time", Play.Find<SuddenDeathTournamentScript> ().message.text);
		Play.Type ("nextButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Equal (0, GameConstants.isKO_Unlocked ());
		Play.Type ("KnockOutButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Null (Play.Find<SuddenDeathTournamentScript> ());
		Assert.NotNull (Play.Find<InsufficientAmountDialogListener> ());
	}

	[Fact]
	public void WorldCupFromTheGroupToTheChampion ()
	{
		MainMenu ();
		Play.Type ("ChampionShipButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<InsufficientAmountDialogListener> ());
		Assert.Null (Play.Find<wcGroupStage> ());
		GameConstants.updateCoins (300);
		Play.Type ("ChampionShipButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Equal (100, GameConstants.getCoins ());
		Assert.Equal (8, GameConstants.wcPlayingTeams.Count);

		// the group: a win, a draw and a win are seven points and the top two
		int[][] scores = { new[] { 2, 0 }, new[] { 1, 1 }, new[] { 1, 0 } };
		foreach (int[] score in scores) {
			Play.Type ("nextButtonClicked", "wait 0.1");
			Assert.Equal (GameConstants.tournamentOppenentTeam, Play.Find<SelectEnemyPlayerScript> ().team2Name.text);
			Match (score [0], score [1]);
			Play.Type ("nextMatchButtonClicked", "wait 0.1");
		}
		tournamentTeam me = Row<tournamentTeam> (GameConstants.wcPlayingTeams, ControllerScript.team1Name);
		Assert.Equal (new[] { 2, 1, 0, 7 }, new[] { me.win, me.draw, me.lose, me.pointss });
		Assert.Equal (300, GameConstants.getCoins ());
		Assert.Equal ("3/3", Play.Find<wcGroupStage> ().progressPercentage.text);
		Play.Type ("nextButtonClicked", "okButtonClicked", "wait 0.1");

		// the semi-final lost, then won in the rematch bought for coins; the final won
		Play.Type ("nextButtonClicked", "wait 0.1");
		Assert.Equal (GameConstants.tournamentOppenentTeam, Play.Find<SelectEnemyPlayerScript> ().team2Name.text);
		Match (0, 1);
		Play.Type ("okButtonClicked", "wait 0.1");
		Assert.Equal (300 - GameConstants.coinsToRestartwcMatch, GameConstants.getCoins ());
		Match (2, 0, true);
		Assert.Equal (1, GameConstants.wcknockoutMatch);
		Play.Type ("nextMatchButtonClicked", "wait 0.1", "nextButtonClicked", "wait 0.1");
		Match (1, 0);
		Play.Type ("nextMatchButtonClicked", "wait 0.1");
		Assert.Equal ("VictoryMenu", Play.Scene);
		Assert.Equal (250 + 2 * GameConstants.totalCoinEarnWCMatchWin + GameConstants.coinsToWinCup, GameConstants.getCoins ());
		Play.Type ("backButtonClicked", "wait 0.1");
		Assert.Equal (ControllerScript.team1Name, Play.Find<wcKnockOutStage> ().WinnerLabel.text);

		// reset: back to the group, whose back button now offers it
		Play.Type ("backBtn", "wait 0.1", "backButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Equal (0, GameConstants.isWC_Unlocked ());
		Assert.Equal (0, GameConstants.wcknockoutMatch);
		Assert.Empty (GameConstants.wcPlayingTeams);
	}

	[Fact]
	public void AWorldCupKnockoutLostAndNotReplayedPutsTheTeamOut ()
	{
		MainMenu (200);
		Play.Type ("ChampionShipButtonClicked", "okButtonClicked", "wait 0.1");
		WinWorldCupMatches (3);
		Play.Type ("nextButtonClicked", "okButtonClicked", "wait 0.1", "nextButtonClicked", "wait 0.1");
		Match (0, 1);
		Play.Type ("closeButtonClicked", "wait 0.1");
		Assert.Equal ("MainMenu", Play.Scene);
		Assert.Equal (GameConstants.tournamentOppenentTeam, GameConstants.winningTeamName);
		// a later run: the group screen goes straight to the knockouts, where the lost semi-final ends the cup
		Play.Restart ();
		Play.Type ("wait 3", "wait 4", "continueButtonClicked", "wait 0.1", "ChampionShipButtonClicked", "wait 0.1", "nextButtonClicked", "wait 0.1", "nextButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<wcLossMenuListener> ());
		Play.Type ("okButtonClicked", "wait 0.1");
		Assert.Equal (0, GameConstants.isWC_Unlocked ());
	}

	[Fact]
	public void AWorldCupAlertsConfirmOpensOneScreen ()
	{
		MainMenu (200);
		Play.Type ("ChampionShipButtonClicked", "okButtonClicked", "wait 0.1");
		WinWorldCupMatches (3);
		// the qualification alert opens one knockout screen: next pressed twice, or the group left and opened again
		Play.Type ("nextButtonClicked", "nextButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Single (Object.FindObjectsOfType<wcKnockOutStage> ());
		Play.Type ("backBtn", "wait 0.1", "nextButtonClicked", "backButtonClicked", "wait 0.1", "ChampionShipButtonClicked", "wait 0.1", "nextButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Single (Object.FindObjectsOfType<wcKnockOutStage> ());
		// after the final, back pressed twice: the reset's confirm opens one main menu
		WinWorldCupMatches (2);
		Play.Type ("backButtonClicked", "wait 0.1", "backBtn", "wait 0.1", "backButtonClicked", "backButtonClicked", "okButtonClicked", "wait 0.1");
		Assert.Single (Object.FindObjectsOfType<MainMenuListener> ());
		Assert.Equal (0, GameConstants.isWC_Unlocked ());
	}
}
