/*
 * Shows the knockout bracket. The semifinals are seeded from the group stage's top-two names as A1
 * against B2 and A2 against B1, the final and winner slots fill as wcknockoutMatch rises to 1 and
 * 2, and the next button starts the player's next match. Progress is tracked through
 * GameConstants.winningTeamName, which is set to the player's team while wcknockoutMatch is 0.
 * Semifinal and final teams are appended to static GameConstants lists and saved.
 */
using UnityEngine;
using System.Collections;

public class wcKnockOutStage : MonoBehaviour {

	public UISprite[] qualifiers;

	public UISprite[] semiFinalist;

	public UISprite[] Finalist;

	public UISprite Winner;

    public UILabel WinnerLabel;



	private string[] wcSemifinalTeam = new string[4];
	private string[] wcSemifinalPlayers = new string[4];
    private string[] wcfinalTeam = new string[2];
    private string[] wcfinalPlayers = new string[2];
    private string opponentTeam;
    
    public GameObject nextBtn;


	void Start () 
	{
	
		GameConstants.loadMySelectedTeam ();
		GameConstants.wcLoadWinningTeam ();

		if (GameConstants.wcknockoutMatch == 0) 
		{
			GameConstants.winningTeamName = ControllerScript.team1Name;
			GameConstants.wcSaveWinningTeam ();
		}
		ControllerScript.team1 = ControllerScript.team1;
		GameConstants.wcLoadtournamentStaticVariablesValue ();
		// Slots 0 and 1 form one semifinal, A1 against B2, and slots 2 and 3 form the other;
		// nextButtonClicked pairs slot 0 with slot 1.
		wcSemifinalTeam [0] = wcGroupStage.a1PlayerName;
		wcSemifinalTeam [1] = wcGroupStage.b2PlayerName;
		wcSemifinalTeam [2] = wcGroupStage.a2PlayerName;
		wcSemifinalTeam [3] = wcGroupStage.b1PlayerName;

        // team2 becomes the index of B2 among the first nine team names, since B2 faces slot 0 in
        // the semifinal.
        for (int i = 0; i < 9; i++)
        {
            if (wcSemifinalTeam[1] == ControllerScript.getArrayOfTopInternationalTeams[i])
            {   
                ControllerScript.team2 = i;
                
            }
        }

		wcSemifinalPlayers [0] = wcGroupStage.a1PlayerName;
		wcSemifinalPlayers [1] = wcGroupStage.b2PlayerName;
		wcSemifinalPlayers [2] = wcGroupStage.a2PlayerName;
		wcSemifinalPlayers [3] = wcGroupStage.b1PlayerName;

        // Before the final, the opponent player name is B2.
        GameConstants.OpponentPlayerName= wcGroupStage.b2PlayerName;

        semiFinalist[0].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[0];
        semiFinalist[1].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[1];
        semiFinalist[2].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[2];
        semiFinalist[3].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[3];

        super4();
		if (GameConstants.wcknockoutMatch >= 1)
        {
          
            // The first finalist is the saved winner; when that is the player's team its label
            // shows a1PlayerName, otherwise b2PlayerName. The second finalist is always B1.
            wcfinalTeam[0] = GameConstants.winningTeamName;
            if (GameConstants.winningTeamName.Equals(ControllerScript.team1Name))
            {
                wcfinalPlayers[0] = wcGroupStage.a1PlayerName;
                Finalist[0].GetComponentInChildren<UILabel>().text = wcfinalPlayers[0];
            }
            else {
                
                wcfinalPlayers[0] = wcGroupStage.b2PlayerName;
                Finalist[0].GetComponentInChildren<UILabel>().text = wcfinalPlayers[0];
            }

            
            wcfinalTeam[1] = wcGroupStage.b1PlayerName;
            wcfinalPlayers[1] = wcGroupStage.b1PlayerName;
            GameConstants.OpponentPlayerName = wcGroupStage.b1PlayerName;
            Finalist[1].GetComponentInChildren<UILabel>().text = wcfinalPlayers[1];
            
            finalContender();
		}

        // At 2 the winner slot is filled with the player's team name if the player won, otherwise
        // with the second finalist's label, and the next button is removed.
        if (GameConstants.wcknockoutMatch == 2)
        {
            Winner.spriteName = GameConstants.winningTeamName;
                
            if (GameConstants.winningTeamName.Equals(ControllerScript.team1Name))
            {
                WinnerLabel.text = GameConstants.winningTeamName;
            }
            else
            {
                WinnerLabel.text = Finalist[1].GetComponentInChildren<UILabel>().text;
            }

            Destroy(nextBtn);
        }

	}


    /// <summary>
    /// Builds the semifinal group: super4Selection appends the four seeded teams to wcSFTeams,
    /// tournament6 takes entries 0 to 3, and the state is saved. The test holds for any
    /// non-negative wcknockoutMatch.
    /// </summary>
    private void super4()
    {
        if (GameConstants.wcknockoutMatch >= 0)
        {
            super4Selection();
            for (int i = 0; i < 4; i++)
            {
                tournamentTeam team = (tournamentTeam)GameConstants.wcSFTeams[i];
            }
            tournament6 = new wcTournament();
            tournament6.intialized(GameConstants.wcSFTeams, 0, 3);
            GameConstants.wcSavetournamentStaticVariablesValue();
        }
    }

    /// <summary>
    /// Reloads saved state first, then appends rather than replaces, so any loaded entries stay
    /// ahead of the four new ones.
    /// </summary>
    public void super4Selection()
    {
        GameConstants.wcLoadtournamentStaticVariablesValue();
        if (GameConstants.wcSFTeams == null)
        {
            Debug.Log(" tournament playing teams was null . ");
            GameConstants.wcSFTeams = new ArrayList();
        }

        for (int i = 0; i < 4; i++)
        {
            tournamentTeam team = new tournamentTeam(wcSemifinalTeam[i], wcSemifinalPlayers[i], 0, i, false, 0, 0, 0, false);
            GameConstants.wcSFTeams.Add(team);
        }
    }

    wcTournament tournament5, tournament6, final;
        /// <summary>
        /// Appends the two finalists to wcFinalTeams, then labels the finalist slots from its first
        /// two entries, which are earlier loaded entries if any exist. team2 becomes the index of
        /// the second finalist among the first nine names. The final holds entries 0 and 1, and the
        /// state is saved.
        /// </summary>
        private void finalContender()
        {

        if (GameConstants.wcknockoutMatch >= 1)
            {
                GameConstants.wcLoadtournamentStaticVariablesValue();
                if (GameConstants.wcFinalTeams == null)
                {
                    GameConstants.wcFinalTeams = new ArrayList();
                }
                for (int i = 0; i < 2; i++)
                {
                    tournamentTeam team = new tournamentTeam(wcfinalTeam[i], wcfinalPlayers[i], 0, i, false, 0, 0, 0, false);
                    GameConstants.wcFinalTeams.Add(team);
                }


                for (int i = 0; i < 2; i++)
                {
                    tournamentTeam finalist = (tournamentTeam)GameConstants.wcFinalTeams[i];
                    Finalist[i].spriteName = finalist.name;
                wcfinalPlayers[i] = finalist.PlayerName;
                Finalist[i].GetComponentInChildren<UILabel>().text = wcfinalPlayers[i] ;
                for (int j = 0; j < 9; j++)
                    {
                        if (wcfinalTeam[1] == ControllerScript.getArrayOfTopInternationalTeams[j])
                        {
                            ControllerScript.team2 = j;
                            Debug.Log("asd:" + ControllerScript.team2);
                        }
                    }
                }
                final = new wcTournament();
                final.intialized(GameConstants.wcFinalTeams, 0, 1);
                GameConstants.wcSavetournamentStaticVariablesValue();
            }
        }

    /// <summary>
    /// Returns to the group stage menu and removes this one.
    /// </summary>
    public void backBtn()
    {
        MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
        Instantiate(Resources.Load("Menus/wcGroupStage"));
        Destroy(transform.root.gameObject);
    }

	/// <summary>
	/// Goes on only while winningTeamName is the player's team; otherwise the loss menu opens. At
	/// knockout match 0 the player must be in semifinal slot 0 and faces slot 1, and at 1 the
	/// player must be the first finalist and faces the second; a mismatch opens the loss menu. At 2
	/// the tournament is cleared and the main menu loads.
	/// </summary>
	public void nextButtonClicked()
	{
        if (GameConstants.winningTeamName.Equals(ControllerScript.team1Name))
        {

            GameModeManager.mode = GameModeManager.GameMode.QUARTERFINAL;
            MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;

            if (GameConstants.wcknockoutMatch == 0)
            {
                if (semiFinalist[0].GetComponentInChildren<UILabel>().text.Equals(ControllerScript.team1Name))
                {
                    GameConstants.tournamentOppenentTeam = semiFinalist[1].GetComponentInChildren<UILabel>().text;


                }
                else
                {

                    Instantiate(Resources.Load("SubMenus/wcLossMenu"));
                    return;

                }

                Instantiate(Resources.Load("SubMenus/VersusMenu3d"));

                Destroy(transform.root.gameObject);
            }

            if (GameConstants.wcknockoutMatch == 1)
            {
                if (Finalist[0].GetComponentInChildren<UILabel>().text.Equals(ControllerScript.team1Name))
                {
                    GameConstants.tournamentOppenentTeam = Finalist[1].GetComponentInChildren<UILabel>().text;


                }
                else
                {

                    Instantiate(Resources.Load("SubMenus/wcLossMenu"));
                    return;

                }

                Instantiate(Resources.Load("SubMenus/VersusMenu3d"));

                Destroy(transform.root.gameObject);
            }
            else if (GameConstants.wcknockoutMatch == 2)
            {
                MenuManager.state = MenuManager.MenuState.MAIN_MENU;
                ControllerScript.LoadMainMenuScene();
            
                GameConstants.wcQuitAndResetStaticVariables();
                
            }


        }
        else
        {
            Instantiate(Resources.Load("SubMenus/wcLossMenu"));
        }
	}
}
