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
       if (GameConstants.winner == GameConstants.Winner.DRAW)
		{
			coinsEarn.text = GameConstants.coinsEarnLeaguaeMatchDraw.ToString();
			coinsEarn.gameObject.GetComponent<UICountingLabel>().endingValue = GameConstants.coinsEarnLeaguaeMatchDraw;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnLeaguaeMatchDraw);
		}
		else if (GameConstants.Winner.PLAYER == GameConstants.winner)
		{
			int num = Camera.main.GetComponent<CoreGame>().score_local - Camera.main.GetComponent<CoreGame>().score_visiting;
			coinsEarn.text = GameConstants.coinsEarnLeaguaeMatchWin.ToString();
			coinsEarn.gameObject.GetComponent<UICountingLabel>().endingValue = GameConstants.coinsEarnLeaguaeMatchWin;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnLeaguaeMatchWin);
			if (num > 3)
			{
				num = 3;
			}
		}
		else
		{
			coinsEarn.text = GameConstants.coinsEarnLeaguaeMatchLose.ToString();
			coinsEarn.gameObject.GetComponent<UICountingLabel>().endingValue = GameConstants.coinsEarnLeaguaeMatchLose;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnLeaguaeMatchLose);
		}
		assignleaguaePoints();
		assignleaguaePointsToOtherTeams();
		team1Label.text = ControllerScript.team1Name;
		team2Label.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
		team1Sprite.spriteName = ControllerScript.team1Name;
		team2Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		goalsLabel.text = string.Concat(Camera.main.GetComponent<CoreGame>().score_local, "-", Camera.main.GetComponent<CoreGame>().score_visiting);
		dispayStoreItemDialog();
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
			GameAnalyticsManager.SendCustomEvent("leaguae:matchesplay:" + GameConstants.leaguaeMatchNumber);
			GameConstants.leaguaeMatchNumber++;
			GameConstants.SaveleaguaeStaticVariablesValue();
		}
    }

    public void assignleaguaePoints()
    {
        if (GameConstants.winner == GameConstants.Winner.DRAW)
		{
			for (int i = 0; i < GameConstants.leaguaePlayingTeams.Count; i++)
			{
				leaguaeTeam leaguaeTeam = (leaguaeTeam)GameConstants.leaguaePlayingTeams[i];
				if (leaguaeTeam.name.Equals(ControllerScript.team1Name))
				{
					leaguaeTeam.pointss += GameConstants.leaguaeMatchDrawPoints;
					leaguaeTeam.draw++;
				}
				else if (leaguaeTeam.name == GameConstants.leaguaeOppenentTeam)
				{
					leaguaeTeam.pointss += GameConstants.leaguaeMatchDrawPoints;
					leaguaeTeam.draw++;
				}
			}
		}
		else if (GameConstants.Winner.PLAYER == GameConstants.winner)
		{
			for (int j = 0; j < GameConstants.leaguaePlayingTeams.Count; j++)
			{
				leaguaeTeam leaguaeTeam2 = (leaguaeTeam)GameConstants.leaguaePlayingTeams[j];
				if (leaguaeTeam2.name.Equals(ControllerScript.team1Name))
				{
					leaguaeTeam2.pointss += GameConstants.leaguaeMatchWinPoints;
					leaguaeTeam2.win++;
				}
				else if (leaguaeTeam2.name == GameConstants.leaguaeOppenentTeam)
				{
					leaguaeTeam2.pointss += GameConstants.leaguaeMatchLosePoints;
					leaguaeTeam2.lose++;
				}
			}
		}
		else
		{
			for (int k = 0; k < GameConstants.leaguaePlayingTeams.Count; k++)
			{
				leaguaeTeam leaguaeTeam3 = (leaguaeTeam)GameConstants.leaguaePlayingTeams[k];
				if (leaguaeTeam3.name.Equals(ControllerScript.team1Name))
				{
					leaguaeTeam3.pointss += GameConstants.leaguaeMatchLosePoints;
					leaguaeTeam3.lose++;
				}
				else if (leaguaeTeam3.name == GameConstants.leaguaeOppenentTeam)
				{
					leaguaeTeam3.pointss += GameConstants.leaguaeMatchWinPoints;
					leaguaeTeam3.win++;
				}
			}
		}
    }

    private void assignleaguaePointsToOtherTeams()
    {
        int[] array = new int[GameConstants.leaguaePlayingTeams.Count - 2];
		Debug.Log("leaguae playing team total " + GameConstants.leaguaePlayingTeams.Count);
		for (int i = 0; i < array.Length; i += 2)
		{
			switch (Random.Range(0, 3))
			{
			case 0:
				array[i] = 0;
				array[i + 1] = 2;
				break;
			case 1:
				array[i] = 1;
				array[i + 1] = 1;
				break;
			case 2:
				array[i] = 2;
				array[i + 1] = 0;
				break;
			}
		}
		for (int j = 0; j < array.Length; j++)
		{
			Debug.Log("the random array value is. " + array[j]);
		}
		int num = 0;
		for (int k = 0; k < GameConstants.leaguaePlayingTeams.Count; k++)
		{
			leaguaeTeam leaguaeTeam = (leaguaeTeam)GameConstants.leaguaePlayingTeams[k];
			Debug.Log("leaguae teamm " + leaguaeTeam + "  " + ControllerScript.team1 + "   " + GameConstants.leaguaeOppenentTeam);
			if (!leaguaeTeam.name.Equals(ControllerScript.team1Name) && !(leaguaeTeam.name == GameConstants.leaguaeOppenentTeam))
			{
				switch (array[num])
				{
				case 0:
					leaguaeTeam.lose++;
					break;
				case 1:
					leaguaeTeam.draw++;
					break;
				case 2:
					leaguaeTeam.win++;
					break;
				}
				leaguaeTeam.pointss += array[num];
				num++;
			}
		}
		GameConstants.leaguaePlayingTeams.Sort(new sortPlayerStatsSpeed());
    }

    public void restartButtonClicked()
    {
        Time.timeScale = 1f;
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

    private void OnDestroy()
    {
        Debug.Log("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogDeductCoinsConfirmButonClicked;
    }

	private void FindWinner()
	{
		Debug.Log("my selected team is " + ControllerScript.team1);
		ArrayList arrayList = null;
		arrayList = leaguaeWinnersF(GameConstants.leaguaePlayingTeams);
		if (arrayList.Count == 1)
		{
			leaguaeTeam leaguaeTeam = (leaguaeTeam)arrayList[0];
			if (leaguaeTeam.name.Equals(ControllerScript.team1Name))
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
			bool flag = false;
			string text = "Winners are ";
			for (int i = 0; i < arrayList.Count; i++)
			{
				leaguaeTeam leaguaeTeam2 = (leaguaeTeam)arrayList[i];
				Debug.Log(" team " + leaguaeTeam2.name + "  " + ControllerScript.team1);
				if (leaguaeTeam2.name.Equals(ControllerScript.team1Name))
				{
					flag = true;
				}
				text = text + leaguaeTeam2.name + "  ";
			}
			if (flag)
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

	private ArrayList leaguaeWinnersF(ArrayList leaguaePlayingTeams)
	{
		ArrayList arrayList = new ArrayList();
		leaguaeTeam leaguaeTeam = (leaguaeTeam)leaguaePlayingTeams[leaguaePlayingTeams.Count - 1];
		arrayList.Add(leaguaeTeam);
		Debug.Log("first winner is " + leaguaeTeam.name + " " + leaguaeTeam.pointss);
		int num = leaguaePlayingTeams.Count - 2;
		while (num >= 0)
		{
			leaguaeTeam leaguaeTeam2 = (leaguaeTeam)leaguaePlayingTeams[num];
			if (leaguaeTeam.pointss == leaguaeTeam2.pointss)
			{
				arrayList.Add(leaguaeTeam2);
				Debug.Log("other winner is " + leaguaeTeam2.name + "  " + leaguaeTeam2.pointss);
			}
			else
			{
				Debug.Log("other losers is " + leaguaeTeam2.name + "  " + leaguaeTeam2.pointss);
				break;
			}
			num--;
		}
		return arrayList;
	}

	private class sortPlayerStatsSpeed : IComparer
	{
		int IComparer.Compare(object a, object b)
		{
			leaguaeTeam leaguaeTeam = (leaguaeTeam)a;
			leaguaeTeam leaguaeTeam2 = (leaguaeTeam)b;
			if (leaguaeTeam.pointss > leaguaeTeam2.pointss)
			{
				return 1;
			}
			if (leaguaeTeam.pointss < leaguaeTeam2.pointss)
			{
				return -1;
			}
			return 0;
		}
	}
}
