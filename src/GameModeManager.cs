/*
 * Holds the current game mode and the tournament state. This covers the match number, a fixed
 * match count and the list of opponent teams drawn at random from the top international teams.
 */
using System.Collections;
using UnityEngine;

public class GameModeManager : MonoBehaviour
{
    public enum GameMode
    {
        NONE, QUICK_MATCH, WORLDMAP, TUTORIAL, DAILY_CHALLENGE,TOURNAMENT,WORLDCUP,LEAGUE,SUDDEN_DEATH,QUARTERFINAL,WCKNOCKOUTS,TRAINING,KNOCKOUT,MAP
    }
    public static GameMode mode;

	public static int tournamentMatchNumber;
	public static int tournamentTotalMatches = 4;
	public static ArrayList tornamentPlayingTeams = new ArrayList();

	public static string tournamentMatchTitle(int matchNumber)
	{
		string[] titles = new string[] { "Qualifying", "First Round", "Semi Final", "Final" };
		// Valid only for matchNumber 0 to 3; any other index throws.
		return titles[matchNumber];
	}

    public static string tournamentTeamsSkillLevelPercentage(int matchNumber)
    {
        int[] skillLevels = new int[] { 60,70,80,90 };
        // Integer Random.Range excludes its upper bound, so match 2 yields a value from "80%" to
        // "88%".
        return string.Empty+(skillLevels[matchNumber]+UnityEngine.Random.Range(0,9))+"%";
    }

	public static void tournamentRandomTeamSelection()
	{
		if (tornamentPlayingTeams == null)
		{
			tornamentPlayingTeams = new ArrayList();
		}
		string[] arrayOfTopInternationalTeams = ControllerScript.getArrayOfTopInternationalTeams;
		// Only the first nine entries of the team array can be drawn.
		string team = arrayOfTopInternationalTeams[UnityEngine.Random.Range(0, 9)];
		// Recurses until the list holds tournamentTotalMatches distinct teams, each different from
		// team1; duplicates and team1 just trigger another draw.
		if (!tornamentPlayingTeams.Contains(team) && !team.Equals(ControllerScript.team1))
		{
			tornamentPlayingTeams.Add(team);
			Debug.Log(ControllerScript.team1 + " VS " + team);
			if (tornamentPlayingTeams.Count < tournamentTotalMatches)
			{
				tournamentRandomTeamSelection();
			}
		}
		else
		{
			tournamentRandomTeamSelection();
		}
	}

	public static void tournamentQuitAndResetStaticVariables()
	{
		tornamentPlayingTeams.Clear();
		tournamentMatchNumber = 0;
	}
}
