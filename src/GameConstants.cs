/*
 * Serves as the game's static store: fixed coin, point and price values, the map, match and
 * tournament state in static fields, and PlayerPrefs getters and setters for coins, unlocks,
 * looks, skills and statistics. Static fields hold state only for the session. Each tournament is
 * therefore written out and read back with its own Save and Load pair, and cleared by its
 * QuitAndReset method. Team lists go through saveTeams and loadTeams, which store each team as its
 * class name and JSON on one line.
 */
using UnityEngine;
using System.Collections;

public class GameConstants
{
	public enum Winner
	{
		PLAYER,
		AI,
		DRAW
	}

	public enum AdRewardStates
	{
		Header,
		Insufficient,
		MatchEnd,
		Pause,
		MapLevel
	}

	public static Winner winner;
	public static AdRewardStates rewardCurrentState;

	public static string INAPPKEY_REMOVEADS = "remove_ads";
	public static string shareFacebook = "https://www.facebook.com/examplegamestudio";
	/// <summary>
	/// Built on each read from AdConstants.packageName, so it follows whatever package name is set
	/// at the time.
	/// </summary>
	public static string ratepopubUrl
	{
		get
		{
			return "https://play.google.com/store/apps/details?id=" + AdConstants.packageName;
		}
	}

	public static string[] lang = new string[]{ "English", "Spanish", "French", "German" };

	//coins and prices
	public static int neededCoins;
	public static int CoinsEarnQuickMatchWin = 30;
	public static int coinsEarnLeaguaeMatchWin = 30;
	public static int coinsEarnLeaguaeMatchDraw = 15;
	public static int coinsEarnLeaguaeMatchLose = 5;
	public static int coinsToRestartKnockoutMatch = 30;
	public static int suddenDeathTournamentEntryFees = 100;
	public static int coinsToWinSuddenDeathMatch = 50;
	/// <summary>
	/// Static initializers run in order of declaration, so this copies 50 from the field above; a
	/// later change to that field does not carry over.
	/// </summary>
	public static int totalCoinEarnKOMatchWin = coinsToWinSuddenDeathMatch;
	public static int coinsToWinSuddenDeathTournament = 500;
	public static int coinsToRestartSuddenDeathMatch = 20;
	public static int wcTournamentEntryFees = 200;
	public static int totalCoinEarnWCMatchWin = 100;
	public static int coinsToWinCup = 1000;
	public static int coinsToRestartwcMatch = 50;
	/// <summary>
	/// Eight prices by squad place, and the first four players cost nothing; unlockPlayers caps its
	/// count at this length.
	/// </summary>
	public static int[] PlayerPrice = new int[]{ 0, 0, 0, 0, 100, 150, 200, 250 };

	//league points
	public static int leaguaeMatchWinPoints = 3;
	public static int leaguaeMatchDrawPoints = 1;
	public static int leaguaeMatchLosePoints = 0;

	//line-up
	public static int availablePlayersInLineUp = 4;
	public static int availableOpponentsInLineUp = 4;
	public static ArrayList teamPlayerList = new ArrayList();
	public static ArrayList playerNumList = new ArrayList();
	/// <summary>
	/// Ten slots, matching the ten name labels the gym menu builds.
	/// </summary>
	public static string[] playerNames = new string[10];
	public static string managerAdvice = string.Empty;

	//player skills
	public static float PLAYER_SPEED_VALUE = 10f;
	public static float PLAYER_ATTACK_VALUE = 10f;
	public static float PLAYER_KICK_VALUE = 10f;
	public static float PLAYER_DEFENCE_VALUE = 10f;
	public static float PLAYER_PERFORMANCE_VALUE = 10f;
	public static float ENEMY_SPEED_VALUE = 50f;
	public static float ENEMY_ATTACK_VALUE = 50f;
	public static float ENEMY_DEFENCE_VALUE = 50f;
	public static int matchesNeedToUpgradeLevel = 5;

	//map and match state
	public static string selectedContinent = string.Empty;
	public static int selectedCountry;
	public static int lastCountryUnlocked;
	public static int MapLevelNo;
	public static int UnlockTeam;
	public static bool CheckTeam;
	public static bool CheckUnlockTeam;
	public static bool matchWin;
	public static bool isHalfTimeAnimationRunning;
	public static bool isfirstTime = true;
	public static int totRounds = 3;
	public static int totTime = 60;
	public static int currentRound = 1;

	//tournaments
	public static string OpponentPlayerName = string.Empty;
	public static string OpponentTeamName = string.Empty;
	public static string tournamentOppenentTeam = string.Empty;

	public static int suddenDeathTotalMatches = 8;
	public static int suddenDeathMatchNumber = 1;
	public static int isSuddenMatchWinner = 1;

	public static int leaguaeMatchNumber = 1;
	public static string leaguaeOppenentTeam = string.Empty;
	public static ArrayList leaguaePlayingTeams = new ArrayList();

	public static int wcMatchNumber;
	public static int wcknockoutMatch;
	public static string winningTeamName = string.Empty;
	public static ArrayList wcPlayingTeams = new ArrayList();
	public static ArrayList wcSFTeams;
	public static ArrayList wcFinalTeams;

	#region coins and unlocks
	public static int getCoins ()
	{
		// A new install starts with 100 coins.
		return PlayerPrefs.GetInt ("coins", 100);
	}

	public static void updateCoins (int coins)
	{
		PlayerPrefs.SetInt ("coins", coins);
	}

	public static bool isItemUnlocked (string key)
	{
		// A key counts as unlocked only when it stores 1; unset keys read 0.
		return PlayerPrefs.GetInt (key, 0) == 1;
	}

	public static void unlockItem (string key)
	{
		PlayerPrefs.SetInt (key, 1);
	}

	//the line-up players and one more substitute for every player level
	public static void unlockPlayers ()
	{
		// Unlocks the line-up plus one player per level above 1: level 1 gives 4+1-1 = 4, keys
		// "Players0" to "Players3"; level 3 gives 6; any result above 8 is cut to PlayerPrice's 8.
		// It only sets flags to 1, so a lower level does not lock players again.
		int unlocked = Mathf.Min (availablePlayersInLineUp + AchievementManager.getPlayerLevel () - 1, PlayerPrice.Length);
		for (int i = 0; i < unlocked; i++) {
			unlockItem ("Players" + i);
		}
	}

	public static bool shouldDisplayAds ()
	{
		return AdConstants.shoudDisplayAds ();
	}

	public static void turnOffAds ()
	{
		AdConstants.disableAds ();
	}
	#endregion

	#region selected team and language
	public static void saveMySelectedTeam (string region, int team)
	{
		// The region and index are saved first; the club name is then looked up in the region's
		// list, so an index outside it throws before a club name is written.
		PlayerPrefs.SetString ("myRegion", region);
		PlayerPrefs.SetInt ("myTeam", team);
		PlayerPrefs.SetString ("clubName", ControllerScript.getArrayOfRegionTeams (region) [team]);
	}

	public static void loadMySelectedTeam ()
	{
		ControllerScript.myRegion = PlayerPrefs.GetString ("myRegion", "La Liga");
		ControllerScript.team1 = PlayerPrefs.GetInt ("myTeam", 0);
		// The default argument is computed before the call, so the team index is looked up in the
		// region's list even when a club name is stored.
		ControllerScript.team1Name = PlayerPrefs.GetString ("clubName", ControllerScript.getArrayOfRegionTeams (ControllerScript.myRegion) [ControllerScript.team1]);
		// Gives the region's place in this list plus one: "La Liga" gives 1, "Champions League"
		// gives 5, and a region missing from it, such as "League", gives -1 + 1 = 0.
		UnlockTeam = System.Array.IndexOf (new string[]{ "La Liga", "EnglishPremier", "Bundesliga", "League One", "Champions League" }, ControllerScript.myRegion) + 1;
	}

	public static int loadMyLanguage ()
	{
		return PlayerPrefs.GetInt ("language", 0);
	}

	public static void saveMyLanguage (int language)
	{
		PlayerPrefs.SetInt ("language", language);
	}

	public static string getPlayerName ()
	{
		return PlayerPrefs.GetString ("PlayerName", string.Empty);
	}

	public static string getPlayerAge ()
	{
		return PlayerPrefs.GetString ("PlayerAge", string.Empty);
	}
	#endregion

	#region player look
	public static string getBeard ()
	{
		return PlayerPrefs.GetString ("Beard", string.Empty);
	}

	public static void setBeard (string beard)
	{
		PlayerPrefs.SetString ("Beard", beard);
	}

	public static string getMoustache ()
	{
		return PlayerPrefs.GetString ("Moustache", string.Empty);
	}

	public static void setMoustache (string moustache)
	{
		PlayerPrefs.SetString ("Moustache", moustache);
	}

	public static string getHair ()
	{
		return PlayerPrefs.GetString ("Hair", string.Empty);
	}

	public static void setHair (string hair)
	{
		PlayerPrefs.SetString ("Hair", hair);
	}

	public static string getGloves ()
	{
		// Look choices are stored as strings; gloves, shorts and skin read "1" until set, tattoo
		// reads "0", and beard, moustache and hair read empty.
		return PlayerPrefs.GetString ("Gloves", "1");
	}

	public static void setGloves (string gloves)
	{
		PlayerPrefs.SetString ("Gloves", gloves);
	}

	public static string getShorts ()
	{
		return PlayerPrefs.GetString ("Shorts", "1");
	}

	public static void setShorts (string shorts)
	{
		PlayerPrefs.SetString ("Shorts", shorts);
	}

	public static string getSkin ()
	{
		return PlayerPrefs.GetString ("Skin", "1");
	}

	public static void setSkin (string skin)
	{
		PlayerPrefs.SetString ("Skin", skin);
	}

	public static string getTattoo ()
	{
		return PlayerPrefs.GetString ("Tattoo", "0");
	}

	public static void setTattoo (string tattoo)
	{
		PlayerPrefs.SetString ("Tattoo", tattoo);
	}

	public static int getUniformNumber ()
	{
		return PlayerPrefs.GetInt ("UniformNumber", 1);
	}

	public static void setUniformNumber (int number)
	{
		PlayerPrefs.SetInt ("UniformNumber", number);
	}

	public static int loadPlayerShirt ()
	{
		return PlayerPrefs.GetInt ("PlayerShirt", 1);
	}

	public static void savePlayerShirt (int shirt)
	{
		PlayerPrefs.SetInt ("PlayerShirt", shirt);
	}

	public static int loadPlayerSkin ()
	{
		return PlayerPrefs.GetInt ("PlayerSkin", 1);
	}

	public static void savePlayerSkin (int skin)
	{
		PlayerPrefs.SetInt ("PlayerSkin", skin);
	}

	public static int loadPlayerShoes ()
	{
		return PlayerPrefs.GetInt ("PlayerShoes", 1);
	}

	public static void savePlayerShoes (int shoes)
	{
		PlayerPrefs.SetInt ("PlayerShoes", shoes);
	}
	#endregion

	#region player skills
	public static void loadAllPlayerGymValues ()
	{
		// Reads the four trained skills, 10 when unsaved, and refreshes performance through
		// getPerformance; the enemy values are not stored here.
		PLAYER_SPEED_VALUE = PlayerPrefs.GetFloat ("PLAYER_SPEED_VALUE", 10f);
		PLAYER_ATTACK_VALUE = PlayerPrefs.GetFloat ("PLAYER_ATTACK_VALUE", 10f);
		PLAYER_KICK_VALUE = PlayerPrefs.GetFloat ("PLAYER_KICK_VALUE", 10f);
		PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat ("PLAYER_DEFENCE_VALUE", 10f);
		getPerformance ();
	}

	public static void setSpeed ()
	{
		// Each setter stores the static field as it is, so callers change the field first.
		PlayerPrefs.SetFloat ("PLAYER_SPEED_VALUE", PLAYER_SPEED_VALUE);
	}

	public static void setAttack ()
	{
		PlayerPrefs.SetFloat ("PLAYER_ATTACK_VALUE", PLAYER_ATTACK_VALUE);
	}

	public static void setKick ()
	{
		PlayerPrefs.SetFloat ("PLAYER_KICK_VALUE", PLAYER_KICK_VALUE);
	}

	public static void setPerformance ()
	{
		PlayerPrefs.SetFloat ("PLAYER_PERFORMANCE_VALUE", PLAYER_PERFORMANCE_VALUE);
	}

	public static float getPerformance ()
	{
		// Reading also overwrites the static field with the stored value, so an unsaved change to
		// it is lost.
		PLAYER_PERFORMANCE_VALUE = PlayerPrefs.GetFloat ("PLAYER_PERFORMANCE_VALUE", 10f);
		return PLAYER_PERFORMANCE_VALUE;
	}
	#endregion

	#region statistics
	public static void recordAMatchPlay ()
	{
		PlayerPrefs.SetInt ("MatchesPlayed", totalNumberOfMatchesPlayed () + 1);
		// Every recorded match also sets ControllerScript.isTeamTired.
		ControllerScript.isTeamTired = true;
	}

	public static int totalNumberOfMatchesPlayed ()
	{
		return PlayerPrefs.GetInt ("MatchesPlayed", 0);
	}

	public static void recordAMatchWon ()
	{
		PlayerPrefs.SetInt ("MatchesWon", totalNumberOfMatchesWon () + 1);
	}

	public static int totalNumberOfMatchesWon ()
	{
		return PlayerPrefs.GetInt ("MatchesWon", 0);
	}

	public static void recordTotalGoals (int goals)
	{
		// Adds to the stored total; a goal count of 0 leaves it unchanged.
		PlayerPrefs.SetInt ("TotalGoals", totalNumberOfGoals () + goals);
	}

	public static int totalNumberOfGoals ()
	{
		return PlayerPrefs.GetInt ("TotalGoals", 0);
	}

	public static void recordTotalPasses (int passes)
	{
		PlayerPrefs.SetInt ("TotalPasses", totalNumberOfPasses () + passes);
	}

	public static int totalNumberOfPasses ()
	{
		return PlayerPrefs.GetInt ("TotalPasses", 0);
	}

	public static int getTotalWinsChallenges ()
	{
		return PlayerPrefs.GetInt ("WinsChallenges", 0);
	}

	/// <summary>
	/// These store absolute totals, unlike the record methods above, which add to the stored value.
	/// </summary>
	public static void setTotalWinsChallenges (int wins)
	{
		PlayerPrefs.SetInt ("WinsChallenges", wins);
	}

	public static int getTotalPlayedChallenges ()
	{
		return PlayerPrefs.GetInt ("PlayedChallenges", 0);
	}

	public static void setTotalPlayedChallenges (int played)
	{
		PlayerPrefs.SetInt ("PlayedChallenges", played);
	}
	#endregion

	#region tournaments
	public static int isKO_Unlocked ()
	{
		// Returns the stored int, 0 when never set, rather than a bool; koUnlock(0) writes it back
		// to 0.
		return PlayerPrefs.GetInt ("KO_Unlocked", 0);
	}

	public static void koUnlock (int unlock)
	{
		PlayerPrefs.SetInt ("KO_Unlocked", unlock);
	}

	public static int isWC_Unlocked ()
	{
		return PlayerPrefs.GetInt ("WC_Unlocked", 0);
	}

	public static void wcUnlock (int unlock)
	{
		PlayerPrefs.SetInt ("WC_Unlocked", unlock);
	}

	public static void leaguaeUnlock (int unlock)
	{
		PlayerPrefs.SetInt ("Leaguae_Unlocked", unlock);
	}

	//a new team starts every tournament again
	public static void resetTournaments ()
	{
		// Each reset clears that tournament's static state, drops or overwrites its saved keys and
		// sets its unlock flag to 0.
		SuddenDeathQuitAndResetStaticVariables ();
		leaguaeQuitAndResetStaticVariables ();
		wcQuitAndResetStaticVariables ();
	}

	public static void LoadSuddenDeathTournament ()
	{
		// A missing save starts at match 1 with the winner flag 1, the same values the reset
		// writes.
		suddenDeathMatchNumber = PlayerPrefs.GetInt ("suddenDeathMatchNumber", 1);
		isSuddenMatchWinner = PlayerPrefs.GetInt ("isSuddenMatchWinner", 1);
	}

	public static void saveSuddenDeathTournament ()
	{
		PlayerPrefs.SetInt ("suddenDeathMatchNumber", suddenDeathMatchNumber);
		PlayerPrefs.SetInt ("isSuddenMatchWinner", isSuddenMatchWinner);
	}

	public static void SuddenDeathQuitAndResetStaticVariables ()
	{
		suddenDeathMatchNumber = 1;
		isSuddenMatchWinner = 1;
		// The reset writes the defaults back rather than deleting the keys, so a later load reads
		// the same values.
		saveSuddenDeathTournament ();
		koUnlock (0);
	}

	public static void SaveleaguaeStaticVariablesValue ()
	{
		PlayerPrefs.SetInt ("leaguaeMatchNumber", leaguaeMatchNumber);
		PlayerPrefs.SetString ("leaguaeOppenentTeam", leaguaeOppenentTeam);
		saveTeams ("leaguaePlayingTeams", leaguaePlayingTeams);
	}

	public static void LoadleaguaeStaticVariablesValue ()
	{
		leaguaeMatchNumber = PlayerPrefs.GetInt ("leaguaeMatchNumber", 1);
		leaguaeOppenentTeam = PlayerPrefs.GetString ("leaguaeOppenentTeam", string.Empty);
		// loadTeams gives null when nothing is saved; the league list then becomes an empty list.
		leaguaePlayingTeams = loadTeams ("leaguaePlayingTeams") ?? new ArrayList ();
	}

	public static void leaguaeQuitAndResetStaticVariables ()
	{
		leaguaeMatchNumber = 1;
		leaguaeOppenentTeam = string.Empty;
		leaguaePlayingTeams = new ArrayList ();
		// The keys are deleted, so the next load falls back to match 1, no opponent and an empty
		// team list.
		PlayerPrefs.DeleteKey ("leaguaeMatchNumber");
		PlayerPrefs.DeleteKey ("leaguaeOppenentTeam");
		PlayerPrefs.DeleteKey ("leaguaePlayingTeams");
		leaguaeUnlock (0);
	}

	public static void wcSaveWinningTeam ()
	{
		PlayerPrefs.SetString ("winningTeamName", winningTeamName);
	}

	public static void wcLoadWinningTeam ()
	{
		// An unsaved winner defaults to whatever team1Name holds when this runs.
		winningTeamName = PlayerPrefs.GetString ("winningTeamName", ControllerScript.team1Name);
	}

	public static void wcSavetournamentStaticVariablesValue ()
	{
		PlayerPrefs.SetInt ("wcMatchNumber", wcMatchNumber);
		PlayerPrefs.SetInt ("wcknockoutMatch", wcknockoutMatch);
		PlayerPrefs.SetString ("tournamentOppenentTeam", tournamentOppenentTeam);
		wcSaveWinningTeam ();
		saveTeams ("wcPlayingTeams", wcPlayingTeams);
		saveTeams ("wcSFTeams", wcSFTeams);
		saveTeams ("wcFinalTeams", wcFinalTeams);
	}

	public static void wcLoadtournamentStaticVariablesValue ()
	{
		wcMatchNumber = PlayerPrefs.GetInt ("wcMatchNumber", 0);
		wcknockoutMatch = PlayerPrefs.GetInt ("wcknockoutMatch", 0);
		tournamentOppenentTeam = PlayerPrefs.GetString ("tournamentOppenentTeam", string.Empty);
		wcLoadWinningTeam ();
		wcPlayingTeams = loadTeams ("wcPlayingTeams") ?? new ArrayList ();
		// Unlike the playing teams, the semi-final and final lists stay null when never saved,
		// matching the nulls the reset sets.
		wcSFTeams = loadTeams ("wcSFTeams");
		wcFinalTeams = loadTeams ("wcFinalTeams");
	}

	public static void wcQuitAndResetStaticVariables ()
	{
		wcMatchNumber = 0;
		wcknockoutMatch = 0;
		tournamentOppenentTeam = string.Empty;
		winningTeamName = ControllerScript.team1Name;
		wcPlayingTeams = new ArrayList ();
		wcSFTeams = null;
		wcFinalTeams = null;
		string[] keys = { "wcMatchNumber", "wcknockoutMatch", "tournamentOppenentTeam", "winningTeamName", "wcPlayingTeams", "wcSFTeams", "wcFinalTeams" };
		foreach (string key in keys) {
			PlayerPrefs.DeleteKey (key);
		}
		wcUnlock (0);
	}

	//a team list is kept one team a line: the team's class name, then the team as json
	static void saveTeams (string key, ArrayList teams)
	{
		// A null list deletes the key, so loadTeams returns null again; an empty list saves an
		// empty string and loads back as an empty list, which keeps the two cases apart.
		if (teams == null) {
			PlayerPrefs.DeleteKey (key);
			return;
		}
		string data = string.Empty;
		foreach (object team in teams) {
			// Example: a list holding one object of class T becomes "T|" followed by its JSON and
			// a newline; only the simple class name is written, without namespace or assembly.
			data += team.GetType ().Name + "|" + JsonUtility.ToJson (team) + "\n";
		}
		PlayerPrefs.SetString (key, data);
	}

	static ArrayList loadTeams (string key)
	{
		if (!PlayerPrefs.HasKey (key))
			return null;
		ArrayList teams = new ArrayList ();
		// The trailing newline leaves an empty last piece, which is skipped because IndexOf gives
		// -1; a line starting with '|' is skipped too, as bar must be above 0.
		foreach (string line in PlayerPrefs.GetString (key).Split ('\n')) {
			int bar = line.IndexOf ('|');
			// Type.GetType looks up the simple name as saveTeams wrote it, and JsonUtility
			// rebuilds the object from the text after the bar as that type.
			if (bar > 0)
				teams.Add (JsonUtility.FromJson (line.Substring (bar + 1), System.Type.GetType (line.Substring (0, bar))));
		}
		return teams;
	}
	#endregion
}
