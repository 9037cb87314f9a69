using UnityEngine;
using Xunit;

/// <summary>Job 7: a friendly match: home and away teams picked with their kits, then the match.</summary>
public class FriendlyTests
{
	[Fact]
	public void TeamsArePickedWithTheirKitsAndTheMatchStarts ()
	{
		Play.NewGame ();
		Play.Type ("wait 3", "okButtonClicked", "OnClick FriendlyButton", "wait 0.2");
		Assert.Equal ("SelectTeams", Play.Scene);
		Assert.Equal ("Italy", PlayerPrefs.GetString ("Local"));
		Assert.Equal ("EEUU", PlayerPrefs.GetString ("Visit"));

		// the home side skips the team the visitors have taken, and wears its kit
		Play.Type ("OnClick LocalUp", "OnClick VisitDown");
		Assert.Equal ("Germany", PlayerPrefs.GetString ("Local"));
		Assert.Equal ("Italy", PlayerPrefs.GetString ("Visit"));
		Material[] kit = GameObject.Find ("Local").GetComponent<SelectTeamManager> ().meshPlayer.materials;
		Assert.Equal (Color.white, kit [0].GetColor ("_Color"));
		Assert.Equal (Color.black, kit [1].GetColor ("_Color"));

		Play.Type ("OnClick PlayMatch", "wait 0.2");
		Assert.Equal ("Football_Match", Play.Scene);
		Assert.Equal (CoreGame.eKindCompetition.FRIENDLY, Play.Find<CoreGame> ().kindCompetition);
		Play.Type ("wait 4");
		Assert.Equal (CoreGame.InGameState.PLAYING, Play.Find<CoreGame> ().GetState ());
		// ending it from the pause menu opens its end screen
		Play.Type ("pauseButtonClicked", "EndMatchButtonClicked", "wait 0.5");
		Assert.NotNull (Play.Find<MatchEndMenuScript> ());
	}
}
