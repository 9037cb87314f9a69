/*
 * Runs when a league match ends. Start awards coins by result and updates the standings in
 * GameConstants.leaguaePlayingTeams. It does this for the player's team, then the opponent, then
 * random results for every other team, and fills the score labels. After match 8 it decides the
 * league winner and leaves the league; otherwise it advances and saves the match number. Restart
 * is paid for through AlertDialogManager's static confirm event.
 */
using System.Collections;
using UnityEngine;

public class LeaguaeMatchEndMenuManager : MonoBehaviour
{
    public UILabel goalsLabel;

    public UILabel team1Label;

    public UILabel team2Label;

    public UILabel coinsEarn;

    public UISprite team1Sprite;

    public UISprite team2Sprite;

    public GameObject nextMatchButton;

    public GameObject restartButton;

    public UILabel menuTitleLabel;

    private void Start()
    {
       // Each branch sets the label text and the counting label's end value to the same award,
       // then adds that award to the saved coins. Any result other than DRAW or PLAYER counts as a
       // loss.
       if (GameConstants.winner == GameConstants.Winner.DRAW)
		{
			coinsEarn.text = GameConstants.coinsEarnLeaguaeMatchDraw.ToString();
			coinsEarn.gameObject.GetComponent<UICountingLabel>().endingValue = GameConstants.coinsEarnLeaguaeMatchDraw;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnLeaguaeMatchDraw);
		}
		else if (GameConstants.Winner.PLAYER == GameConstants.winner)
		{
			int goalDifference = Camera.main.GetComponent<CoreGame>().score_local - Camera.main.GetComponent<CoreGame>().score_visiting;
			coinsEarn.text = GameConstants.coinsEarnLeaguaeMatchWin.ToString();
			coinsEarn.gameObject.GetComponent<UICountingLabel>().endingValue = GameConstants.coinsEarnLeaguaeMatchWin;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnLeaguaeMatchWin);
			if (goalDifference > 3)
			{
				goalDifference = 3;
			}
		}
		else
		{
			coinsEarn.text = GameConstants.coinsEarnLeaguaeMatchLose.ToString();
			coinsEarn.gameObject.GetComponent<UICountingLabel>().endingValue = GameConstants.coinsEarnLeaguaeMatchLose;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnLeaguaeMatchLose);
		}
		// Scoring the player's match comes first, because the other-teams pass ends by sorting the
		// whole table, and FindWinner relies on that order.
		assignleaguaePoints();
		assignleaguaePointsToOtherTeams();
		team1Label.text = ControllerScript.team1Name;
		team2Label.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
		team1Sprite.spriteName = ControllerScript.team1Name;
		team2Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		goalsLabel.text = string.Concat(Camera.main.GetComponent<CoreGame>().score_local, "-", Camera.main.GetComponent<CoreGame>().score_visiting);
		dispayStoreItemDialog();
		// Match 8 is the last one. FindWinner reads the sorted standings before
		// leaguaeQuitAndResetStaticVariables runs.
		if (GameConstants.leaguaeMatchNumber == 8)
		{
			GameAnalyticsManager.SendCustomEvent("leaguae:win");
			MenuManager.state = MenuManager.MenuState.LEAGUAE_MENU;
			FindWinner();
			Object.Destroy(nextMatchButton);
			Object.Destroy(restartButton);
			GameConstants.leaguaeQuitAndResetStaticVariables();
		}
		else
		{
			// The analytics tag uses the number of the match just played, before the increment.
			GameAnalyticsManager.SendCustomEvent("leaguae:matchesplay:" + GameConstants.leaguaeMatchNumber);
			GameConstants.leaguaeMatchNumber++;
			GameConstants.SaveleaguaeStaticVariablesValue();
		}
    }

    /// <summary>
    /// Only the team whose name equals team1Name and the one equal to leaguaeOppenentTeam change.
    /// leaguaeTeam is a class, so editing the fetched entry updates the list in place. Point values
    /// come from the GameConstants win, draw and lose constants.
    /// </summary>
    public void assignleaguaePoints()
    {
        if (GameConstants.winner == GameConstants.Winner.DRAW)
		{
			for (int i = 0; i < GameConstants.leaguaePlayingTeams.Count; i++)
			{
				leaguaeTeam team = (leaguaeTeam)GameConstants.leaguaePlayingTeams[i];
				if (team.name.Equals(ControllerScript.team1Name))
				{
					team.pointss += GameConstants.leaguaeMatchDrawPoints;
					team.draw++;
				}
				else if (team.name == GameConstants.leaguaeOppenentTeam)
				{
					team.pointss += GameConstants.leaguaeMatchDrawPoints;
					team.draw++;
				}
			}
		}
		else if (GameConstants.Winner.PLAYER == GameConstants.winner)
		{
			for (int j = 0; j < GameConstants.leaguaePlayingTeams.Count; j++)
			{
				leaguaeTeam team = (leaguaeTeam)GameConstants.leaguaePlayingTeams[j];
				if (team.name.Equals(ControllerScript.team1Name))
				{
					team.pointss += GameConstants.leaguaeMatchWinPoints;
					team.win++;
				}
				else if (team.name == GameConstants.leaguaeOppenentTeam)
				{
					team.pointss += GameConstants.leaguaeMatchLosePoints;
					team.lose++;
				}
			}
		}
		else
		{
			for (int k = 0; k < GameConstants.leaguaePlayingTeams.Count; k++)
			{
				leaguaeTeam team = (leaguaeTeam)GameConstants.leaguaePlayingTeams[k];
				if (team.name.Equals(ControllerScript.team1Name))
				{
					team.pointss += GameConstants.leaguaeMatchLosePoints;
					team.lose++;
				}
				else if (team.name == GameConstants.leaguaeOppenentTeam)
				{
					team.pointss += GameConstants.leaguaeMatchWinPoints;
					team.win++;
				}
			}
		}
    }

    private void assignleaguaePointsToOtherTeams()
    {
        // One slot for every team except the player and the opponent, so for 8 teams the array has
        // 6 slots.
        int[] otherTeamsPoints = new int[GameConstants.leaguaePlayingTeams.Count - 2];
		Debug.Log("leaguae playing team total " + GameConstants.leaguaePlayingTeams.Count);
		// Slots are filled in pairs, one simulated match per pair: 0/2, 1/1 or 2/0. With 6 slots
		// that is 3 matches, and a roll of 1 gives both teams a draw. The pairing needs an even
		// slot count.
		for (int i = 0; i < otherTeamsPoints.Length; i += 2)
		{
			switch (Random.Range(0, 3))
			{
			case 0:
				otherTeamsPoints[i] = 0;
				otherTeamsPoints[i + 1] = 2;
				break;
			case 1:
				otherTeamsPoints[i] = 1;
				otherTeamsPoints[i + 1] = 1;
				break;
			case 2:
				otherTeamsPoints[i] = 2;
				otherTeamsPoints[i + 1] = 0;
				break;
			}
		}
		for (int j = 0; j < otherTeamsPoints.Length; j++)
		{
			Debug.Log("the random array value is. " + otherTeamsPoints[j]);
		}
		// The array is consumed in list order, so the player and the opponent must each appear
		// exactly once for the indexes to line up.
		int otherTeamIndex = 0;
		for (int k = 0; k < GameConstants.leaguaePlayingTeams.Count; k++)
		{
			leaguaeTeam team = (leaguaeTeam)GameConstants.leaguaePlayingTeams[k];
			Debug.Log("leaguae teamm " + team + "  " + ControllerScript.team1 + "   " + GameConstants.leaguaeOppenentTeam);
			if (!team.name.Equals(ControllerScript.team1Name) && !(team.name == GameConstants.leaguaeOppenentTeam))
			{
				// The raw slot value is both the result (0 loss, 1 draw, 2 win) and the points
				// added.
				switch (otherTeamsPoints[otherTeamIndex])
				{
				case 0:
					team.lose++;
					break;
				case 1:
					team.draw++;
					break;
				case 2:
					team.win++;
					break;
				}
				team.pointss += otherTeamsPoints[otherTeamIndex];
				otherTeamIndex++;
			}
		}
		// Sorts ascending by points, so the leader ends up last. ArrayList.Sort is not stable, so
		// tied teams may change order.
		GameConstants.leaguaePlayingTeams.Sort(new sortTeamsByPoints());
    }

    public void restartButtonClicked()
    {
        Time.timeScale = 1f;
		// Set the handler and the dialog's static fields before Instantiate, because
		// AlertDialogManager reads them in Awake. The handler stays subscribed until the dialog
		// fires, closes or this object is destroyed.
		AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogDeductCoinsConfirmButonClicked;
		AlertDialogManager.descriptionText = GameConstants.coinsToRestartKnockoutMatch + " coins will be deduct ";
		AlertDialogManager.enableCloseButton = true;
		Object.Instantiate(InstantiateMenuManager.instance.alertMenu);
    }

    public void nextMatchButtonClicked()
    {
        Time.timeScale = 1f;
		MenuManager.state = MenuManager.MenuState.LEAGUAE_MENU;
		GameConstants.SaveleaguaeStaticVariablesValue();
		ControllerScript.LoadMainMenuScene();
    }
    
    public void tellFriendButtonClicked()
    {
        
    }
    
    public void QuitMatchButtonClicked()
    {
        Time.timeScale = 1f;
		if (GameConstants.leaguaeMatchNumber == 8)
		{
			Quitleaguae();
		}
		else
		{
			Quitleaguae();
		}
    }

    private void dispayStoreItemDialog()
    {
    }

    private void Quitleaguae()
    {
        MenuManager.state = MenuManager.MenuState.LEAGUAE_MENU;
		ControllerScript.LoadMainMenuScene();
    }

    private void AlertDialogConfirmButtonClicked()
    {
        Debug.Log("onclick Event recieved in button listener");
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.SaveleaguaeStaticVariablesValue();
		ControllerScript.LoadMainMenuScene();
    }

    private void AlertDialogCancelButtonClicked()
    {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		GameConstants.leaguaeQuitAndResetStaticVariables();
		ControllerScript.LoadMainMenuScene();
    }

    /// <summary>
    /// If restart costs 50 and the player has 30, neededCoins becomes 20. The handler then
    /// unsubscribes so a later confirm won't retry, and the insufficient-coins dialog opens.
    /// </summary>
    private void AlertDialogDeductCoinsConfirmButonClicked()
    {
        if (GameConstants.getCoins() >= GameConstants.coinsToRestartKnockoutMatch)
		{
			GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToRestartKnockoutMatch);
			ControllerScript.LoadGamePlayScene();
		}
		else
		{
			GameConstants.neededCoins = GameConstants.coinsToRestartKnockoutMatch - GameConstants.getCoins();
			AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogDeductCoinsConfirmButonClicked;
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			Object.Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
		}
    }

    private void AlertDialogDeductCoinsCancelButtonClicked()
    {
    }

    /// <summary>
    /// The event is static and would keep pointing at this destroyed component. Removing a handler
    /// that was never added has no effect.
    /// </summary>
    private void OnDestroy()
    {
        Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogDeductCoinsConfirmButonClicked;
    }

	/// <summary>
	/// The player wins if among the teams tied on the top points, even if the top place is shared;
	/// otherwise this goes back to the main menu.
	/// </summary>
	private void FindWinner()
	{
		Debug.Log("my selected team is " + ControllerScript.team1);
		ArrayList winners = leaguaeWinnersF(GameConstants.leaguaePlayingTeams);
		if (winners.Count == 1)
		{
			leaguaeTeam winner = (leaguaeTeam)winners[0];
			if (winner.name.Equals(ControllerScript.team1Name))
			{
				YouWon();
			}
			else
			{
				YouLose();
			}
		}
		else
		{
			bool playerIsWinner = false;
			string winnersText = "Winners are ";
			for (int i = 0; i < winners.Count; i++)
			{
				leaguaeTeam team = (leaguaeTeam)winners[i];
				Debug.Log(" team " + team.name + "  " + ControllerScript.team1);
				if (team.name.Equals(ControllerScript.team1Name))
				{
					playerIsWinner = true;
				}
				winnersText = winnersText + team.name + "  ";
			}
			if (playerIsWinner)
			{
				YouWon();
			}
			else
			{
				YouLose();
			}
		}
	}

	private void YouWon()
	{
		// Unlocks the league achievement only once, then loads the victory scene.
		if (!AchievementManager.IsAchievementUnlock(AchievementManager.AchievementNames.WINLEAGUAE))
		{
			AchievementManager.UnlockAchievement(AchievementManager.AchievementNames.WINLEAGUAE);
		}
		ControllerScript.LoadVictoryMenuScene();
	}

	private void YouLose()
	{
		ControllerScript.LoadMainMenuScene();
	}

	/// <summary>
	/// Expects the list sorted ascending and non-empty. It takes the last team as leader and walks
	/// backward while points match. With points [3,5,7,7] it returns both 7-point teams and stops
	/// at 5.
	/// </summary>
	private ArrayList leaguaeWinnersF(ArrayList leaguaePlayingTeams)
	{
		ArrayList winners = new ArrayList();
		leaguaeTeam leader = (leaguaeTeam)leaguaePlayingTeams[leaguaePlayingTeams.Count - 1];
		winners.Add(leader);
		Debug.Log("first winner is " + leader.name + " " + leader.pointss);
		int index = leaguaePlayingTeams.Count - 2;
		while (index >= 0)
		{
			leaguaeTeam team = (leaguaeTeam)leaguaePlayingTeams[index];
			if (leader.pointss == team.pointss)
			{
				winners.Add(team);
				Debug.Log("other winner is " + team.name + "  " + team.pointss);
			}
			else
			{
				Debug.Log("other losers is " + team.name + "  " + team.pointss);
				break;
			}
			index--;
		}
		return winners;
	}

	/// <summary>
	/// Orders by pointss ascending; every element must be a leaguaeTeam or the cast throws.
	/// </summary>
	private class sortTeamsByPoints : IComparer
	{
		int IComparer.Compare(object a, object b)
		{
			leaguaeTeam teamA = (leaguaeTeam)a;
			leaguaeTeam teamB = (leaguaeTeam)b;
			if (teamA.pointss > teamB.pointss)
			{
				return 1;
			}
			if (teamA.pointss < teamB.pointss)
			{
				return -1;
			}
			return 0;
		}
	}
}
