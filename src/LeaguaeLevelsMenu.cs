/*
 * On opening, the screen loads the saved league state and builds a ten-team list if the list is
 * empty. It then marks which team plays the current match and fills the table labels. The list is
 * written bottom-up, so its last entry lands in row 0. Choosing next opens the versus screen and
 * choosing back opens the main menu; either way this menu's whole root object is destroyed.
 */
using UnityEngine;

/// <summary>
/// League screen. A new league is the player's team and nine league teams; the table shows the leader first, and the
/// next match is against the team whose matchNumber is the league's match number.
/// </summary>
public class LeaguaeLevelsMenu : MonoBehaviour
{
	public UILabel matchTitleLabel;
	public UILabel[] tableRows;

	void Start ()
	{
		MenuManager.state = MenuManager.MenuState.LEAGUAE_MENU;
		GameConstants.loadMySelectedTeam ();
		GameConstants.selectedContinent = "League";
		GameConstants.LoadleaguaeStaticVariablesValue ();
		if (GameConstants.leaguaePlayingTeams.Count == 0) {
			// The user's team gets matchNumber 0. Each league team gets the list size at the
			// moment it is added, 1 to 9, so match n is against the nth team added.
			GameConstants.leaguaePlayingTeams.Add (new leaguaeTeam (ControllerScript.team1Name, 0, 0, false, 0, 0, 0, false));
			// The loop skips the user's own team name and stops once the list holds 10 teams or
			// LeagueTeams runs out.
			for (int i = 0; i < ControllerScript.LeagueTeams.Length && GameConstants.leaguaePlayingTeams.Count < 10; i++) {
				if (ControllerScript.LeagueTeams [i] != ControllerScript.team1Name) {
					GameConstants.leaguaePlayingTeams.Add (new leaguaeTeam (ControllerScript.LeagueTeams [i], 0, GameConstants.leaguaePlayingTeams.Count, false, 0, 0, 0, false));
				}
			}
		}
		matchTitleLabel.text = "Match # " + GameConstants.leaguaeMatchNumber;
		int count = GameConstants.leaguaePlayingTeams.Count;
		for (int i = 0; i < count; i++) {
			leaguaeTeam team = (leaguaeTeam)GameConstants.leaguaePlayingTeams [i];
			// Every team's playing flag is recomputed, so a team marked for an earlier match is
			// cleared.
			team.playing = (team.matchNumber == GameConstants.leaguaeMatchNumber);
			if (team.playing) {
				GameConstants.leaguaeOppenentTeam = team.name;
				// team2 is the team's index in LeagueTeams; Array.IndexOf gives -1 when the name
				// is not there.
				ControllerScript.team2 = System.Array.IndexOf (ControllerScript.LeagueTeams, team.name);
			}
			// Row index is count-1-i. With 10 teams and 8 rows, list entries 0 and 1 (rows 9 and
			// 8) are not shown.
			if (count - 1 - i < tableRows.Length) {
				tableRows [count - 1 - i].text = team.name + "  " + team.win + "  " + team.draw + "  " + team.lose + "  " + team.pointss;
			}
		}
	}

	public void nextButtonClicked ()
	{
		// The versus screen is loaded by path from Resources.
		Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));
		Destroy (transform.root.gameObject);
	}

	public void backButtonClicked ()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		Instantiate (InstantiateMenuManager.instance.mainMenu);
		Destroy (transform.root.gameObject);
	}
}
