/*
 * Runs the two-group league stage of the world cup mode: eight teams, the player's first, are
 * split into two groups of four, their tables are shown and the next opponent is picked. Teams and
 * the match counter live in static GameConstants state, which Start loads and which is saved
 * before moving on. The top two names of each group go into static fields that wcKnockOutStage
 * reads to seed its semifinals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;

public class wcGroupStage : MainMenuListener {
	private int resetCount;
	public UILabel resetCounter,group,matchTitleLabel;
	public UISlider matchProgressBar;
	public UILabel progressPercentage;
	public GameObject[] wcGroupA;
	public GameObject[] wcGroupB;
	public GameObject[] wcGroupC;
	public GameObject[] wcGroupD;
	private string[] wcTeamArray = new string[8];
	public GameObject gA, gB, gC, gD ;

	/// <summary>
	/// Top-two names of groups A and B, set by groupA and groupB and read by wcKnockOutStage.
	/// </summary>
	public static string a1,b1,c1,d1,a2,b2,c2,d2,a1PlayerName, b1PlayerName, a2PlayerName, b2PlayerName;
	public GameObject groupAButtonPressedState, groupBButtonPressedState;
	void Awake()
	{
		groupBButtonPressedState.SetActive (false);
		GameConstants.loadMySelectedTeam ();
	}

	wcTournament tournament1, tournament2,tournament3,tournament4;
	private string[] wcTeamPlayerName = new string[28];
	/// <summary>
	/// Restores saved tournament state and builds a fresh team list only when no match has been
	/// played and the list is empty.
	/// </summary>
	public void loadtournamentTeams()
	{
        GameConstants.wcLoadtournamentStaticVariablesValue();
		matchTitleLabel.text = "Match # " + GameConstants.wcMatchNumber;
		if (GameConstants.wcMatchNumber == 0 && GameConstants.wcPlayingTeams.Count <= 0) 
		{
			tournamentRandomTeamSelection ();

		}
	}

	void Start()
	{
		resetCount = 0;
		resetCounter.text = "Reset All";
		GameConstants.loadMySelectedTeam ();
		GameConstants.wcLoadWinningTeam ();
		teamLineUp ();
		loadtournamentTeams ();
		tournament1 = new wcTournament ();
		// Group A takes list entries 0 to 3 and group B takes entries 4 to 7.
		tournament1.intialized (GameConstants.wcPlayingTeams, 0, 3);
		tournament2 = new wcTournament ();
		tournament2.intialized (GameConstants.wcPlayingTeams, 4, 7);

		// Tables are sorted by points only once at least one match has been played.
		if (GameConstants.wcMatchNumber >= 1) {

			tournament1.wcTeams.Sort (new sortTeamsByPointsDescending ());
			tournament2.wcTeams.Sort (new sortTeamsByPointsDescending ());
		}
		gA.SetActive (true);
		gB.SetActive (true);
		groupA();
		groupB();

		// Marks only the first team whose matchNumber equals the current match as playing.
		for (int i = 0; i < GameConstants.wcPlayingTeams.Count; i++) {
			tournamentTeam team = (tournamentTeam)GameConstants.wcPlayingTeams [i];
			if (team.matchNumber == GameConstants.wcMatchNumber) {
				team.playing = true;

				break;
			}
		}
		matchProgressBar.value = 0f;
	}

	/// <summary>
	/// Opens the knockout menu after the qualification alert is confirmed, removes this menu, then
	/// unsubscribes from the static event.
	/// </summary>
	void AlertDialogConfirmButtonClicked() {
		Instantiate(Resources.Load("Menus/wcKnockOuts"));
		Destroy(transform.root.gameObject);
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
	}

	/// <summary>
	/// Moves the bar toward wcMatchNumber / 3 by 0.005 per frame; after match 2 the target is about
	/// 0.667, and because the test is &lt;=, the bar can go past it by one step.
	/// </summary>
	void LateUpdate()
	{
		if (GameConstants.wcMatchNumber >= 1) 
		{
			float percentage = GameConstants.wcMatchNumber;
			percentage = percentage / 3;
			if (matchProgressBar.value <=percentage) {
				matchProgressBar.value +=0.005f;
			} 
			progressPercentage.text = "" + GameConstants.wcMatchNumber+ "/"+3;

		}  
		else
		{
			matchProgressBar.value= 0.001f;
			progressPercentage.text = "0/3";
		}
	}
	public GameObject gridGroups;

	/// <summary>
	/// Puts the player's team in slot 0 and replaces any repeat of it in slots 1 to 7 with the name
	/// at index 8, so the source needs at least nine names. If the player's team was at index 3,
	/// the result is the player's team, names 1 and 2, name 8, then names 4 to 7.
	/// </summary>
	public void teamLineUp() {
		string[] topTeams = new string[ControllerScript.getArrayOfTopInternationalTeams.Length]; 

		Array.Copy(ControllerScript.getArrayOfTopInternationalTeams, topTeams, ControllerScript.getArrayOfTopInternationalTeams.Length);
		gA.SetActive (true);
		gB.SetActive (false);
		gC.SetActive (false);
		gD.SetActive (false);
		topTeams [0] = ControllerScript.team1Name;
		wcTeamArray [0] = topTeams [0];

		for (int i = 1; i < 8; i++) {

			if (topTeams[i].Equals(ControllerScript.team1Name)) {

				topTeams[i] = ControllerScript.getArrayOfTopInternationalTeams[8]; // inserting dummy team code

			} 
			wcTeamArray[i] = topTeams [i];
		}



	}

	/// <summary>
	/// Fills group A rows from tournament1 in its current order, reading each row's child labels as
	/// win, loss, draw, name and points. The first two names go into a1PlayerName and a2PlayerName,
	/// swapped when the player's team is second so that a1PlayerName holds it.
	/// </summary>
	public void groupA()
	{
		GameConstants.loadMySelectedTeam ();
		groupAButtonPressedState.SetActive (true);
		groupBButtonPressedState.SetActive (false);
		gA.SetActive (true);

		for (int i = 0; i < 4; i++) {
			tournamentTeam a = (tournamentTeam)tournament1.wcTeams [i];
			UILabel[] labels = wcGroupA [i].GetComponentsInChildren<UILabel> ();
			wcGroupA [i].GetComponentInChildren<UISprite> ().spriteName = a.name;
			labels [0].text = a.win.ToString ();
			labels [1].text = a.lose.ToString ();
			labels [2].text = a.draw.ToString ();
			labels [3].text = a.name;
			labels [4].text = a.pointss.ToString ();
			labels [3].GetComponent<UILocalize> ().key = labels [3].text;
			Localization.LoadAndSelect (Localization.language);

			if (i == 0) {
				a1PlayerName = labels [3].text;
			} else if (i == 1) {
				a2PlayerName = labels [3].text;
			}
		
		}
		if (a2PlayerName == ControllerScript.team1Name) {
			a1PlayerName = wcGroupA [1].GetComponentInChildren<UISprite> ().spriteName;
			a2PlayerName = wcGroupA [0].GetComponentInChildren<UISprite> ().spriteName;
		}
	}
	/// <summary>
	/// Same as groupA for tournament2, without the swap.
	/// </summary>
	public void groupB()
	{
		gB.SetActive (true);
		groupAButtonPressedState.SetActive (false);
		groupBButtonPressedState.SetActive (true);
		for (int i = 0; i < 4; i++) {
			tournamentTeam b = (tournamentTeam)tournament2.wcTeams [i];
			wcGroupB [i].GetComponentInChildren<UISprite> ().spriteName = b.name;
			UILabel[] labels = wcGroupB [i].GetComponentsInChildren<UILabel> ();
			labels [0].text = b.win.ToString ();
			labels [1].text = b.lose.ToString ();
			labels [2].text = b.draw.ToString ();
			labels [3].text = b.name;
			labels [4].text = b.pointss.ToString ();
			labels [3].GetComponent<UILocalize> ().key = labels [3].text;
			Localization.LoadAndSelect (Localization.language);
			if (i == 0) {
				b1PlayerName = labels [3].text;
			}
			else if (i == 1) {
				b2PlayerName = labels [3].text;
			}
		}
	}

	/// <summary>
	/// Orders teams by pointss, highest first; ties compare as 0 and may change places, since
	/// ArrayList.Sort is unstable.
	/// </summary>
	private class sortTeamsByPointsDescending: IComparer 
	{

		int IComparer.Compare(System.Object a, System.Object b)
		{
			tournamentTeam teamA = (tournamentTeam)a;
			tournamentTeam teamB = (tournamentTeam)b;

			if (teamA.pointss < teamB.pointss)
				return 1;
			else if(teamA.pointss > teamB.pointss)
				return -1;

			return 0;
		}

	}

	/// <summary>
	/// After match 3 the player must be in group A's top two: a qualification alert opens when
	/// wcknockoutMatch is 0, the knockout menu opens directly when it is above 0, and the loss menu
	/// opens if the player is not in the top two. Before match 3 it picks the next opponent and
	/// opens the versus menu.
	/// </summary>
	public void nextButtonClicked() {
        GameConstants.wcSavetournamentStaticVariablesValue();
        groupA ();
		groupB ();

		if (GameConstants.wcMatchNumber == 3) {
            // Only group A is checked because tournamentRandomTeamSelection adds the player's team
            // first, so it lands in tournament1.
            if (a1PlayerName == ControllerScript.team1Name || a2PlayerName == ControllerScript.team1Name) {
                if (GameConstants.wcMatchNumber == 3 && GameConstants.wcknockoutMatch == 0)
                {
                    // Removing the handler before adding it avoids a double subscription on
                    // repeated clicks.
                    AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
                    AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);

                    groupA();
                    groupB();
                    AlertDialogManager.descriptionText = "good job. you have qualified for worldcup knockouts !!!";
                    AlertDialogManager.shouldShowCoinWidget = false;
                    AlertDialogManager.enableCloseButton = true;
                    Instantiate(InstantiateMenuManager.instance.alertMenu);
                    
                }
            }
            

            if (a1PlayerName == ControllerScript.team1Name || a2PlayerName == ControllerScript.team1Name) {

                if (GameConstants.wcknockoutMatch > 0) {
                    Instantiate(Resources.Load("Menus/wcKnockOuts"));
                    Destroy (transform.root.gameObject);
                }

            }else {
                Instantiate(Resources.Load("SubMenus/wcLossMenu"));

            }
		} else {
			// Stops at the first group A team that is neither the player's team nor already played
			// against the host. The opponent fields and team2 are written before that test, so
			// they describe the chosen team, or the last row if none qualifies.
			for (int i = 0; i < 4; i++) {
				tournamentTeam a = (tournamentTeam)tournament1.wcTeams [i];
				GameConstants.OpponentPlayerName = a.PlayerName;
				GameConstants.OpponentTeamName = a.name;
				for (int j = 0; j < 9; j++) {
					if (ControllerScript.getTeamNameInt (j) == GameConstants.OpponentTeamName) {
						ControllerScript.team2 = j;


					}

				}
				if (a.alreadyPlayedWithHost == false && a.name != ControllerScript.team1Name) {
					a.alreadyPlayedWithHost = true;
					GameConstants.tournamentOppenentTeam = a.name;
					break;
				}
			}
			Instantiate(Resources.Load("SubMenus/VersusMenu3d"));


            Destroy (transform.root.gameObject);

		}
	}

	/// <summary>
	/// With wcknockoutMatch at 2, the value at which the knockout menu shows the winner, going back
	/// asks to reset; otherwise it returns to the main menu.
	/// </summary>
	public void backButtonClicked()
	{
        if (GameConstants.wcknockoutMatch == 2)
        {
            AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(resetWorldCupAllSettings);
            AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(resetWorldCupAllSettings);
            AlertDialogManager.descriptionText = "reset the tournament? all changes will be lost.";
            AlertDialogManager.enableCloseButton = true;
            AlertDialogManager.shouldShowCoinWidget = false;
            Instantiate(InstantiateMenuManager.instance.alertMenu);
        }
        else
        {
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            Instantiate(InstantiateMenuManager.instance.mainMenu);
            Destroy(transform.root.gameObject);
        }
	}


    private void resetWorldCupAllSettings()
    {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(InstantiateMenuManager.instance.mainMenu);
        GameConstants.wcQuitAndResetStaticVariables();
        resetCount = 0;
        Destroy(transform.root.gameObject);
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(resetWorldCupAllSettings);
    }

    /// <summary>
    /// Unsubscribes both handlers so the static event cannot call into this destroyed menu.
    /// </summary>
    void OnDestroy()
    {
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(resetWorldCupAllSettings);
    }

	/// <summary>
	/// Appends wcTeamArray entries in the order 0, 7, 6, 5, 4, 3, 2, 1, so group A holds the
	/// player's team with teams 7, 6 and 5, and group B holds teams 4, 3, 2 and 1.
	/// </summary>
	public void tournamentRandomTeamSelection()
	{
		if(GameConstants.wcPlayingTeams==null) 
		{
			Debug.Log(" tournament playing teams was null . ");
			GameConstants.wcPlayingTeams = new ArrayList();
		}
		Debug.Log("//////////   "+wcTeamArray[0]);
		tournamentTeam team=new tournamentTeam(wcTeamArray[0],wcTeamPlayerName[0],0,0,false,0,0,0,false);
		GameConstants.wcPlayingTeams.Add(team);


		for(int i=wcTeamArray.Length-1;i>=wcTeamArray.Length-4;i--)
		{
			team=new tournamentTeam(wcTeamArray[i],wcTeamPlayerName[i],0,i,false,0,0,0,false);
			GameConstants.wcPlayingTeams.Add(team);
		}

		for(int i=wcTeamArray.Length-5;i>=1;i--)
		{
			team=new tournamentTeam(wcTeamArray[i],wcTeamPlayerName[i],0,i,false,0,0,0,false);
			GameConstants.wcPlayingTeams.Add(team);
		}

	}

	/// <summary>
	/// Needs two taps: the first shows Tap Again, and the second clears the tournament and opens
	/// the main menu.
	/// </summary>
	public void resetWorldCup() {
		resetCount++;
		if (resetCount == 1) {
			resetCounter.text = "Tap Again";
		}
		if (resetCount == 2) {
			Instantiate (InstantiateMenuManager.instance.mainMenu);
			GameConstants.wcQuitAndResetStaticVariables ();
			resetCount = 0;
			resetCounter.text = "Reset All";
			Destroy (transform.root.gameObject);
		}
	}
}
