using UnityEngine;
using Xunit;

/// <summary>Job 6: a match played by the game's own scripts, from the kick-off to the match-end menu.</summary>
public class MatchTests
{
	static CoreGame KickOff ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked");
		// a quick match, as the versus screen starts it, against a team whose world map level starts in the second half
		GameModeManager.mode = GameModeManager.GameMode.QUICK_MATCH;
		ControllerScript.team2 = 1;
		ControllerScript.LoadGamePlayScene ();
		Play.Type ("wait 3.5");
		return Play.Find<CoreGame> ();
	}

	/// <summary>Plays on, the user pressing pass now and then (which also takes the user's throw-ins and corners).</summary>
	static void RunUntil (CoreGame core, CoreGame.InGameState state)
	{
		for (int i = 0; i < 200 && core.GetState () != state; i++)
			Play.Type ("wait 1", "passButtonClicked");
		Assert.Equal (state, core.GetState ());
	}

	/// <summary>Kicks the ball from the given point: what a shot or a clearance would do.</summary>
	static void Kick (CoreGame core, Vector3 from, Vector3 velocity)
	{
		core.Ball.owner = null;
		core.Ball.transform.position = from;
		core.Ball.BallRigidbody.velocity = velocity;
	}

	[Fact]
	public void AWholeMatchIsPlayedThroughHalfTimeToTheEndMenu ()
	{
		CoreGame core = KickOff ();
		Assert.Equal (CoreGame.InGameState.PLAYING, core.GetState ());
		float ownGoalZ = core.goalKeeperOwn.GetComponent<GoalKeeper> ().rest_Position.z;
		int coins = GameConstants.getCoins ();

		RunUntil (core, CoreGame.InGameState.BREAK_TIME);
		Assert.Equal (45, CoreGame.gameTime);
		// the break: the remove-ads offer (ads are on), then the half-time summary
		Play.Type ("wait 2.5", "closeDialogButtonClicked", "continueButtonClicked", "wait 4");
		Assert.Equal (-ownGoalZ, core.goalKeeperOwn.GetComponent<GoalKeeper> ().rest_Position.z);
		Assert.Equal (CoreGame.InGameState.PLAYING, core.GetState ());

		RunUntil (core, CoreGame.InGameState.BREAK_TIME);
		Assert.Equal (90, CoreGame.gameTime);
		Assert.True (GameStatsScript.otherTeamPasses > 0 && GameStatsScript.otherTeamAttacks > 0);
		GameConstants.Winner winner = core.score_local > core.score_visiting ? GameConstants.Winner.PLAYER
			: core.score_local < core.score_visiting ? GameConstants.Winner.AI : GameConstants.Winner.DRAW;
		Assert.Equal (winner, GameConstants.winner);
		Play.Type ("wait 2.5", "continueButtonClicked", "wait 0.5");
		Assert.NotNull (Play.Find<MatchEndMenuScript> ());
		Assert.Equal (coins + (winner == GameConstants.Winner.PLAYER ? GameConstants.CoinsEarnQuickMatchWin : 0), GameConstants.getCoins ());
	}

	[Fact]
	public void AGoalAtEitherEndCountsAndTheOtherSideKicksOff ()
	{
		CoreGame core = KickOff ();
		Kick (core, new Vector3 (2, 1, -22), new Vector3 (0, 0, -20));
		Play.Type ("wait 1");
		Assert.Equal (1, core.score_local);
		Assert.Equal (CoreGame.InGameState.GOAL, core.GetState ());
		RunUntil (core, CoreGame.InGameState.PLAYING);
		Assert.Equal ("OponentTeam", core.lastTouched.tag);

		Kick (core, new Vector3 (-2, 1, 22), new Vector3 (0, 0, 20));
		Play.Type ("wait 1");
		Assert.Equal (1, core.score_visiting);
		RunUntil (core, CoreGame.InGameState.PLAYING);
		Assert.Equal ("PlayerTeam1", core.lastTouched.tag);
	}

	[Fact]
	public void TheKeeperDivesToCatchAShotAndThrowsItToATeamMate ()
	{
		CoreGame core = KickOff ();
		Kick (core, new Vector3 (0, 0.5f, -19), new Vector3 (6, 1, -18));
		Play.Type ("wait 0.25");
		Assert.Equal (GoalKeeper.GoalKeeper_State.JUMP_RIGHT_RASO, core.goalKeeperOpponent.GetComponent<GoalKeeper> ().GetState ());
		Play.Type ("wait 0.5");
		Assert.Equal (core.goalKeeperOpponent, core.Ball.owner);
		Assert.Equal (0, core.score_local);
		// after a moment in the hands, the ball goes out to a team-mate
		Play.Type ("wait 1.6");
		Assert.Equal ("OponentTeam", core.Ball.owner.tag);
	}

	[Fact]
	public void TheBallOutOfPlayGivesAThrowInACornerOrAGoalKick ()
	{
		CoreGame core = KickOff ();
		// out over the side line off an opponent: the user's throw-in, taken with the pass button
		core.lastTouched = core.opponents [0];
		Kick (core, new Vector3 (13, 0.2f, 0), new Vector3 (15, 0, 0));
		Play.Type ("wait 0.5");
		Assert.Equal (CoreGame.InGameState.THROW_IN_CHASING, core.GetState ());
		Assert.Equal ("PlayerTeam1", core.candidateToThrowIn.tag);
		Play.Type ("passButtonClicked", "wait 1.5");
		Assert.Equal (CoreGame.InGameState.PLAYING, core.GetState ());
		Assert.True (core.Ball.transform.position.x < 13);

		// over the opponents' goal line off an opponent: the user's corner
		core.lastTouched = core.opponents [0];
		Kick (core, new Vector3 (8, 0.2f, -24), new Vector3 (0, 0, -15));
		Play.Type ("wait 0.5");
		Assert.Equal (CoreGame.InGameState.CORNER_CHASING, core.GetState ());
		Play.Type ("passButtonClicked", "wait 1.5");
		Assert.Equal (CoreGame.InGameState.PLAYING, core.GetState ());
		Assert.Equal (1, GameStatsScript.ownTeamCorner);

		// over the user's goal line off the user's side: the opponents' corner, taken after a wait, counted once
		core.lastTouched = core.players [0];
		Kick (core, new Vector3 (8, 0.2f, 24), new Vector3 (0, 0, 15));
		Play.Type ("wait 4");
		Assert.Equal (CoreGame.InGameState.PLAYING, core.GetState ());
		Assert.Equal (1, GameStatsScript.otherTeamCorner);

		// over the opponents' goal line off the user's side: their keeper's goal kick
		core.lastTouched = core.players [0];
		Kick (core, new Vector3 (8, 0.2f, -24), new Vector3 (0, 0, -15));
		Play.Type ("wait 1.5");
		Assert.Equal (CoreGame.InGameState.PLAYING, core.GetState ());
		Assert.Equal (core.goalKeeperOpponent, core.goalKeeper);
		Assert.True (core.Ball.transform.position.z > -20);
	}

	[Fact]
	public void PauseStopsTheClockAndARestartOrEndingTheMatchStartsAfresh ()
	{
		CoreGame core = KickOff ();
		Play.Type ("wait 5", "pauseButtonClicked");
		int minute = CoreGame.gameTime;
		Play.Type ("wait 5");
		Assert.Equal (minute, CoreGame.gameTime);
		Play.Type ("ResumeButtonClicked", "wait 5");
		Assert.True (CoreGame.gameTime > minute);

		// a goal, then a restart: the restarted match counts only its own goals
		Kick (core, new Vector3 (3, 1, -24.5f), new Vector3 (0, 0, -30));
		Play.Type ("wait 1");
		Assert.Equal (1, core.score_local);
		RunUntil (core, CoreGame.InGameState.PLAYING);
		Play.Type ("pauseButtonClicked", "RestartButtonClicked", "wait 3.5");
		Play.Type ("pauseButtonClicked", "EndMatchButtonClicked", "wait 0.5");
		Assert.Equal (GameConstants.Winner.AI, GameConstants.winner);
		Assert.Equal ("0 - 0", Play.Find<MatchEndMenuScript> ().goalLabel.text);

		// the next match's clock runs
		Play.Type ("MatchEndMenuScript.RestartButtonClicked", "wait 5");
		Assert.True (CoreGame.gameTime > 0);
	}

	[Fact]
	public void TheJoystickSteersTheUsersPlayerUntilTheFingerLifts ()
	{
		CoreGame core = KickOff ();
		GameObject player = core.Ball.inputPlayer;
		Vector3 from = player.transform.position;
		Play.Type ("touch 160 144", "touch 400 144", "wait 0.5", "release");
		Assert.True (Vector3.Dot (player.transform.position - from, core.transform.right) > 1.5f);
		from = player.transform.position;
		Play.Type ("wait 0.5");
		Assert.Equal (from, player.transform.position);

		// a finger held through the pause menu's restart steers the restarted match's joystick alone
		Play.Type ("touch 160 144", "pauseButtonClicked", "RestartButtonClicked", "wait 3.5", "touch 400 144", "wait 0.5", "release");
		Assert.Empty (Engine.Errors);
	}
}
