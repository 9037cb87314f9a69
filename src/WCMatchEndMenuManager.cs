/*
 * Runs once when the World Cup match-end menu opens. It shows both teams and the score and pays
 * the win coins, then either scores the group stage or settles a knockout match. It saves the
 * tournament state and clears the match stats; the next-match button then leads on.
 */
using UnityEngine;

public class WCMatchEndMenuManager : MonoBehaviour
{
	public UILabel goalsLabel;

	public UILabel team1Label;

	public UILabel team2Label;

	public UILabel coinsEarn;

	private void Start()
	{
		GameConstants.loadMySelectedTeam();
		team1Label.text = ControllerScript.team1Name;
		team2Label.text = GameConstants.tournamentOppenentTeam;
		goalsLabel.text = GameStatsScript.ownTeamGoals + "-" + GameStatsScript.otherTeamGoals;
		coinsEarn.text = "0";
		if (GameConstants.winner == GameConstants.Winner.PLAYER)
		{
			coinsEarn.text = GameConstants.totalCoinEarnWCMatchWin.ToString();
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.totalCoinEarnWCMatchWin);
		}
		// While wcMatchNumber is below 3 this is a group match: points go to every team and the
		// counter moves on. From 3 on it is a knockout match.
		if (GameConstants.wcMatchNumber < 3)
		{
			assignGroupPoints();
			GameConstants.wcMatchNumber++;
		}
		else
		{
			// the semi-final is played before the final's teams are drawn; a rematch is played again at its own stage
			GameConstants.wcknockoutMatch = (GameConstants.wcFinalTeams == null) ? 1 : 2;
			if (GameConstants.winner == GameConstants.Winner.PLAYER)
			{
				GameConstants.winningTeamName = ControllerScript.team1Name;
				// Only a won final pays the cup coins, on top of the match-win coins paid above.
				if (GameConstants.wcknockoutMatch == 2)
				{
					GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsToWinCup);
				}
			}
			else
			{
				GameConstants.winningTeamName = GameConstants.tournamentOppenentTeam;
				Object.Instantiate(Resources.Load("SubMenus/wcLooseAlert"));
			}
		}
		GameConstants.wcSavetournamentStaticVariablesValue();
		GameStatsScript.resetStatsData();
	}

	private void assignGroupPoints()
	{
		int result = 0;
		int others = 0;
		for (int i = 0; i < GameConstants.wcPlayingTeams.Count; i++)
		{
			tournamentTeam team = (tournamentTeam)GameConstants.wcPlayingTeams[i];
			if (team.name.Equals(ControllerScript.team1Name))
			{
				// Result codes are 2 for a win, 1 for a draw and 0 for a loss; the opponent's line
				// below mirrors the player's.
				addResult(team, GameConstants.winner == GameConstants.Winner.PLAYER ? 2 : (GameConstants.winner == GameConstants.Winner.DRAW ? 1 : 0));
			}
			else if (team.name == GameConstants.tournamentOppenentTeam)
			{
				addResult(team, GameConstants.winner == GameConstants.Winner.AI ? 2 : (GameConstants.winner == GameConstants.Winner.DRAW ? 1 : 0));
			}
			else
			{
				// the other teams play each other two by two: a win for one is a loss for the other
				result = (others % 2 == 0) ? Random.Range(0, 3) : 2 - result;
				// For example, a draw of 0 for the first other team gives the second 2, and the
				// third team draws afresh.
				addResult(team, result);
				others++;
			}
		}
	}

	private void addResult(tournamentTeam team, int result)
	{
		if (result == 2)
		{
			team.win++;
			team.pointss += GameConstants.leaguaeMatchWinPoints;
		}
		else if (result == 1)
		{
			team.draw++;
			team.pointss += GameConstants.leaguaeMatchDrawPoints;
		}
		else
		{
			team.lose++;
			team.pointss += GameConstants.leaguaeMatchLosePoints;
		}
	}

	public void nextMatchButtonClicked()
	{
		Time.timeScale = 1f;
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		// The victory scene follows only a won final; every other outcome goes back to the main
		// menu.
		if (GameConstants.wcknockoutMatch == 2 && GameConstants.winningTeamName.Equals(ControllerScript.team1Name))
		{
			ControllerScript.LoadVictoryMenuScene();
		}
		else
		{
			ControllerScript.LoadMainMenuScene();
		}
	}
}
