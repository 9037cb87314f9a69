/*
 * Holds static state shared across scenes: the team tables of each league, the two teams of the
 * next match, PlayerPrefs settings and first-run flags, and scene loading by name. A team index
 * turns into a name through getArrayOfRegionTeams, which getTeamNameInt drives from the game mode
 * and GameConstants.selectedContinent. The static fields outlive each scene load, so values set
 * before a load reach the next scene.
 */
using UnityEngine;

public class ControllerScript
{
	//team names are the names of their flags and kits (Resources/Flags/<name>)
	public static string[] AmericanTeams = new string[]{ "Brazil", "Argentina", "Uruguay", "Colombia", "Chile", "Mexico", "USA", "Peru", "Ecuador", "Paraguay", "Canada", "Costa Rica" };
	public static string[] AfricanTeams = new string[]{ "Nigeria", "Senegal", "Morocco", "Egypt", "Cameroon", "Ghana", "Algeria", "Tunisia", "Ivory Coast", "Mali", "South Africa", "Zambia" };
	public static string[] AsianTeams = new string[]{ "Japan", "Korea", "Iran", "Saudi Arabia", "Qatar", "China", "Iraq", "Emirates", "Uzbekistan", "Jordan", "Oman", "Syria" };
	public static string[] OceanicTeams = new string[]{ "Australia", "New Zealand", "Fiji", "Papua New Guinea", "Solomon Islands", "Tahiti", "Vanuatu", "New Caledonia", "Samoa", "Tonga", "Cook Islands", "American Samoa" };
	public static string[] EuropianTeams = new string[]{ "Germany", "Spain", "France", "Italy", "England", "Portugal", "Netherlands", "Belgium", "Croatia", "Denmark", "Switzerland", "Poland" };
	/// <summary>
	/// Ten teams here against twelve in the other league lists, so an index of 10 or 11 is out of
	/// range only for this list.
	/// </summary>
	public static string[] LeagueTeams = new string[]{ "Sweden", "Norway", "Austria", "Scotland", "Wales", "Ireland", "Czechia", "Turkey", "Greece", "Serbia" };
	public static string[] getArrayOfTopInternationalTeams = new string[]{ "Brazil", "Germany", "Argentina", "Spain", "France", "Italy", "England", "Portugal", "Netherlands", "Uruguay", "Belgium", "Croatia" };

	//the squad: names and shirt numbers
	public static string[] getArrayOfPlayers = new string[]{ "Garcia", "Silva", "Rossi", "Martin", "Novak", "Costa", "Kim", "Diallo" };
	public static string[] getNumberOfPlayers = new string[]{ "1", "4", "5", "7", "8", "9", "10", "11" };

	//the two teams of the next match
	public static int team1;
	public static string team1Name = string.Empty;
	public static int team2;
	public static string team2Name = string.Empty;
	public static string myRegion = "La Liga";
	public static bool isTeamTired;
	public static bool isTorunament;

	public static string[] getArrayOfRegionTeams (string region)
	{
		// Matches the league by exact, case-sensitive name; "Champions League" and "Europe" both
		// give the European list, and any other name, empty included, falls back to the top
		// international teams. The shared array itself is returned, so writing into the result
		// changes the table.
		if (region.Equals ("La Liga"))
			return AmericanTeams;
		else if (region.Equals ("EnglishPremier"))
			return AfricanTeams;
		else if (region.Equals ("League One"))
			return AsianTeams;
		else if (region.Equals ("Bundesliga"))
			return OceanicTeams;
		else if (region.Equals ("Champions League") || region.Equals ("Europe"))
			return EuropianTeams;
		else if (region.Equals ("League"))
			return LeagueTeams;
		else
			return getArrayOfTopInternationalTeams;
	}

	//a team of the league selected now; in the World Cup, of the top international teams
	public static string getTeamNameInt (int team)
	{
		// In WORLDCUP or QUARTERFINAL mode the index reads the top international list whatever
		// league is chosen; otherwise it reads the chosen league's list, e.g. selectedContinent
		// "Bundesliga" with team 2 gives "Fiji".
		if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL)
			return getArrayOfTopInternationalTeams [team];
		return getArrayOfRegionTeams (GameConstants.selectedContinent) [team];
	}

	#region settings
	public static bool isSoundOn ()
	{
		// An unsaved setting counts as on; any stored value but 1 counts as off.
		return PlayerPrefs.GetInt ("Sound", 1) == 1;
	}

	public static void toggleSoundOnOff (bool on)
	{
		PlayerPrefs.SetInt ("Sound", on ? 1 : 0);
		// The choice is saved even when no sound manager exists yet; the menu music is started or
		// stopped only when one does.
		if (SoundEffectManager.instance != null) {
			if (on)
				SoundEffectManager.instance.playMenuBackgroundSound ();
			else
				SoundEffectManager.instance.stopMenuBackgroundSound ();
		}
	}

	public static int getGamePlayTimeFactor ()
	{
		return PlayerPrefs.GetInt ("GamePlayTimeFactor", 1);
	}

	public static void setGamePlayTimeFactor (int factor)
	{
		PlayerPrefs.SetInt ("GamePlayTimeFactor", factor);
	}
	#endregion

	#region first run, rating and statistics
	public static bool hasPlayedBefore ()
	{
		return PlayerPrefs.GetInt ("PlayedFirstTime", 0) == 1;
	}

	public static void playedFirstTime ()
	{
		PlayerPrefs.SetInt ("PlayedFirstTime", 1);
	}

	public static bool isClickedFirstTime ()
	{
		return PlayerPrefs.GetInt ("ClickedFirstTime", 0) == 1;
	}

	public static void clickedFirstTime ()
	{
		PlayerPrefs.SetInt ("ClickedFirstTime", 1);
	}

	public static bool hasUserRatedApp ()
	{
		return PlayerPrefs.GetInt ("UserRatedApp", 0) == 1;
	}

	public static void userHasRatedApp ()
	{
		PlayerPrefs.SetInt ("UserRatedApp", 1);
	}

	//wins in a row; a lost match sets them back to 0
	public static void recordAMatchWon ()
	{
		// Reads the stored count, 0 when absent, and writes it back one higher.
		PlayerPrefs.SetInt ("ContinounsMatchedWon", PlayerPrefs.GetInt ("ContinounsMatchedWon", 0) + 1);
	}

	public static int totalNumberOfMatchesPlayed ()
	{
		// Same "MatchesPlayed" key that GameConstants.recordAMatchPlay increments.
		return GameConstants.totalNumberOfMatchesPlayed ();
	}
	#endregion

	#region scenes
	public static void displayTutorial ()
	{
		// The mode is set before the load; being static, it is still set when the Training scene
		// starts.
		GameModeManager.mode = GameModeManager.GameMode.TRAINING;
		LoadTrainingScene ();
	}

	public static void LoadMainMenuScene ()
	{
		// Application.LoadLevel finds the scene by this exact name in the build's scene list.
		Application.LoadLevel ("MainMenu");
	}

	public static void LoadGamePlayScene ()
	{
		Application.LoadLevel ("Football_Match");
	}

	public static void LoadEntranceScene ()
	{
		Application.LoadLevel ("Entrance");
	}

	public static void LoadLevelMenuScene ()
	{
		Application.LoadLevel ("LevelMenu");
	}

	public static void LoadTrainingScene ()
	{
		Application.LoadLevel ("Training");
	}

	public static void LoadVictoryMenuScene ()
	{
		Application.LoadLevel ("VictoryMenu");
	}
	#endregion
}
