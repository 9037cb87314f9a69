using UnityEngine;
using Xunit;

/// <summary>Jobs 4 (choose your club), 8 (the world map's levels) and 9 (training).</summary>
public class WorldMapTests
{
	static void FirstRun ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked", "wait 4", "continueButtonClicked", "wait 0.1");
	}

	[Fact]
	public void ChooseYourClubFromAnOpenLeagueAfterTheManagersIntro ()
	{
		FirstRun ();
		Assert.NotNull (Play.Find<UiRegionTeamSelectionMenuListener> ());
		Assert.Same (Play.Find<UiRegionTeamSelectionMenuListener> (), UiRegionTeamSelectionMenuListener.share);
		Play.Type ("SelectContinent Leagues/EnglishPremier");
		Assert.True (Play.Logged ("Leagues/EnglishPremier: Lock lies over it"));
		Play.Type ("SelectCountry Teams/3");
		Assert.Null (Play.Find<UiRegionTeamSelectionMenuListener> ());
		Assert.NotNull (Play.Find<MainMenuListener> ());

		GameConstants.unlockItem ("EnglishPremier");
		ControllerScript.LoadLevelMenuScene ();
		Play.Type ("wait 1", "hidemanager", "hidemanager", "buildTeamButtonCLicked", "wait 30", "hidemanager", "wait 0.1");
		Assert.Null (Play.Find<BuildTeamScript> ());
		Play.Type ("SelectContinent Leagues/EnglishPremier", "SelectCountry Teams/2");
		Play.Restart ();
		Play.Type ("wait 7", "continueButtonClicked", "wait 0.1");
		Assert.NotNull (Play.Find<MainMenuListener> ());
		Assert.Equal ("EnglishPremier", ControllerScript.myRegion);
		Assert.Equal (ControllerScript.AfricanTeams [1], ControllerScript.team1Name);
	}

	[Fact]
	public void TheClubsOwnLeagueOpensItsLevelsOnTheMapAndKeepsTheClub ()
	{
		FirstRun ();
		GameConstants.unlockItem ("Bundesliga");
		Play.Type ("SelectCountry Teams/3", "teamSelectionButtonClicked", "SelectContinent Leagues/Bundesliga", "SelectCountry Teams/2",
			"mapButtonClicked", "SelectContinent Continents/Bundesliga");
		Assert.Null (Play.Find<UiRegionTeamSelectionMenuListener> ());
		Assert.True (Play.Find<UiWorldMapMenuListener> ().countryList.activeSelf);
		Assert.Equal (ControllerScript.OceanicTeams [1], ControllerScript.team1Name);
	}

	/// <summary>Picks a level of La Liga on the map and kicks off from the line-up.</summary>
	static CoreGame Level (int number)
	{
		Play.Type ("SelectContinent Continents/La Liga", "SelectCountry Countries/" + number, "KickOff", "wait 4");
		return CoreGame.inGame;
	}

	/// <summary>A shot from close in at the goal at -z: the opponents' in the first half, the user's in the second.</summary>
	static void Score (CoreGame core)
	{
		core.Ball.owner = null;
		core.Ball.transform.position = new Vector3 (3, 1, -24.5f);
		core.Ball.BallRigidbody.velocity = new Vector3 (0, 0, -30);
		Play.Type ("wait 1");
	}

	static string Alert ()
	{
		return Play.Find<AlertDialogManager> ().descriptionLabel.text;
	}

	[Fact]
	public void WinALevelToOpenTheNextOrUnlockWithCoinsWhileTheyLast ()
	{
		FirstRun ();
		Play.Type ("SelectCountry Teams/3", "mapButtonClicked", "SelectContinent Continents/EnglishPremier");
		Assert.Equal ("win against all the team of current League to unlock me.", Alert ());
		Play.Type ("closeButtonClicked");

		CoreGame core = Level (1);
		Assert.Equal ("TimeLapse", CoreLevels.levelsArray [0].challengeType);
		Score (core);
		Play.Type ("wait 5", "continueButtonClicked", "wait 0.1");
		Assert.Equal ("level unlocked", Play.Find<MatchEndMenuScript> ().levelUnlockedLabel.text);
		Assert.True (GameConstants.isItemUnlocked ("La Liga_2"));
		Assert.Equal (100 + GameConstants.CoinsEarnQuickMatchWin, GameConstants.getCoins ());

		Play.Type ("ResumeButtonClicked", "wait 0.1", "SelectContinent Continents/La Liga");
		foreach (int level in new[] { 3, 4, 5 })
			Play.Type ("SelectCountry Countries/" + level, "unlockButtonClicked");
		Assert.True (GameConstants.isItemUnlocked ("La Liga_4"));
		Assert.False (GameConstants.isItemUnlocked ("La Liga_5"));
		// the list rebuilt after an unlock: the pointer beside the last open level, the video button on the next one
		UiWorldMapMenuListener map = Play.Find<UiWorldMapMenuListener> ();
		Assert.Equal (map.teamLocks [3].transform.position.y, map.teamPointer.transform.position.y);
		Assert.Equal (map.teamLocks [4].transform.position, map.watchVideoButtonSprite.transform.position);
		Assert.Equal ("not enough coins", Alert ());
		Assert.Equal (100 + GameConstants.CoinsEarnQuickMatchWin - 100, GameConstants.getCoins ());
	}

	[Fact]
	public void ALevelsOwnGoalDecidesItsWin ()
	{
		FirstRun ();
		Play.Type ("SelectCountry Teams/3", "mapButtonClicked");
		// a pass level, from 2-3: a goal wins only after five passes, and the pause menu's restart counts them afresh
		GameConstants.unlockItem ("La Liga_11");
		CoreGame core = Level (11);
		for (int i = 0; i < 60 && CoreLevels.instance.passPerGoals < 5; i++)
			Play.Type ("passButtonClicked", "wait 1");
		Play.Type ("pauseButtonClicked", "wait 0.1", "RestartButtonClicked", "wait 4");
		core = CoreGame.inGame;
		Score (core);
		Assert.Equal (3, core.score_local);
		Assert.False (CoreLevels.levelsArray [10].levelUnlocked);
		for (int i = 0; i < 60 && CoreLevels.instance.passPerGoals < 5; i++)
			Play.Type ("passButtonClicked", "wait 1");
		Score (core);
		Assert.True (CoreLevels.levelsArray [10].levelUnlocked);
		Play.Type ("wait 5", "continueButtonClicked", "ResumeButtonClicked", "wait 0.1");
		Assert.True (GameConstants.isItemUnlocked ("La Liga_12"));

		// a defend level, from 4-3 in the 75th minute in the second half: a draw holds it, falling behind loses it at full time
		GameConstants.unlockItem ("La Liga_7");
		core = Level (7);
		Assert.Equal ("DEFEND", CoreLevels.levelsArray [6].challengeType);
		Score (core);
		for (int i = 0; i < 30 && core.GetState () != CoreGame.InGameState.PLAYING; i++)
			Play.Type ("wait 0.5");
		Score (core);
		Assert.Equal (5, core.score_visiting);
		// the clock stopped at full time, as CupTests.Match stops it: the match ends at the kick-off with the goal conceded
		core.scorerTime.enabled = false;
		CoreGame.gameTime = 90;
		CoreLevels.instance.timeMatch = 5400;
		for (int i = 0; i < 30 && core.GetState () != CoreGame.InGameState.BREAK_TIME; i++)
			Play.Type ("wait 0.5");
		Play.Type ("wait 2.5", "continueButtonClicked", "wait 0.1");
		Assert.Equal ("challenge failed", Play.Find<MatchEndMenuScript> ().levelUnlockedLabel.text);
		Play.Type ("ResumeButtonClicked", "wait 0.1");

		// a bomb level: bombs fall and knock out the players who step on them
		GameConstants.unlockItem ("La Liga_3");
		core = Level (3);
		Assert.True (core.bombInitializer.activeSelf);
		Play.Type ("wait 10");
		Assert.True (GameStatsScript.totalOwnPlayerDeaths + GameStatsScript.totalOpponentDeaths > 0);
		// played on to half time, where the bombs have left the other side one player, and on to the end
		for (int i = 0; i < 60 && core.GetState () != CoreGame.InGameState.BREAK_TIME; i++)
			Play.Type ("wait 1", "passButtonClicked");
		GameObject last = core.opponents.Find (p => p.activeSelf);
		core.opponents.ForEach (p => p.SetActive (p == last));
		Play.Type ("wait 2.5", "closeDialogButtonClicked", "continueButtonClicked", "wait 4");
		for (int i = 0; i < 60 && core.GetState () != CoreGame.InGameState.BREAK_TIME; i++)
			Play.Type ("wait 1", "passButtonClicked");
		Assert.Equal (90, CoreGame.gameTime);
		Assert.Empty (Engine.Errors);
	}

	[Fact]
	public void TrainingLeadsStepByStepToTheEndAndCompletesTheMapLevel ()
	{
		FirstRun ();
		Play.Type ("SelectCountry Teams/3", "tutorialButtonClicked");
		Assert.Equal ("Training", Play.Scene);
		var steps = new System.Collections.Generic.List<PlayerTrainingManager.TutorialState> ();
		for (int i = 0; i < 300 && PlayerTrainingManager.state != PlayerTrainingManager.TutorialState.FINISHED; i++) {
			if (!steps.Contains (PlayerTrainingManager.state))
				steps.Add (PlayerTrainingManager.state);
			string button = PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.PASS ? "passButtonClicked"
				: PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.SHOOT ? "shootButtonClicked"
				: PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.SPRINT ? "sprintButtonClicked" : "wait 0.5";
			Play.Type (button, "wait 0.5");
		}
		Assert.Equal (new[] { PlayerTrainingManager.TutorialState.NO_OWNER, PlayerTrainingManager.TutorialState.OWNER,
			PlayerTrainingManager.TutorialState.PASS, PlayerTrainingManager.TutorialState.PASS_PERFORMED,
			PlayerTrainingManager.TutorialState.SHOOT, PlayerTrainingManager.TutorialState.SHOOT_PERFORMED,
			PlayerTrainingManager.TutorialState.SPRINT }, steps);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level" + GameConstants.MapLevelNo + "Stars"));
		// the match clock doesn't run in training
		Assert.Equal (0, CoreGame.gameTime);
		Play.Type ("wait 10.5");
		Assert.Equal ("LevelMenu", Play.Scene);
	}
}
