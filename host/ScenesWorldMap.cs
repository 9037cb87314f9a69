// The world map of challenge levels, the choice of club, the new-career intro and the training: their menus, dialogs and
// scenes.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static readonly string[] Leagues = { "La Liga", "EnglishPremier", "Bundesliga", "League One", "Champions League" };

	static void RegisterWorldMap ()
	{
		Prefab ("Menus/WorldMapMenu", () => {
			UiWorldMapMenuListener map = Add<UiWorldMapMenuListener> ("WorldMapMenu");
			map.continentParent = Node ("Continents", map.gameObject);
			GameObject[] leagues = Leagues.Select (name => Add<Button> (name, map.continentParent).gameObject).ToArray ();
			map.LaLiga = leagues [0];
			map.EnglishPremier = leagues [1];
			map.Bundesliga = leagues [2];
			map.LeagueOne = leagues [3];
			map.Europe = leagues [4];
			map.continentLocks = leagues.Select (league => Node ("Lock", league)).ToArray ();
			map.countryList = Node ("Countries", map.gameObject);
			map.regionTeams = Teams (map.countryList);
			map.teamLocks = map.regionTeams.Select (team => Node ("Lock", team)).ToArray ();
			return map.gameObject;
		});
		Prefab ("Menus/RegionTeamSelectionMenu", () => {
			UiRegionTeamSelectionMenuListener menu = Add<UiRegionTeamSelectionMenuListener> ("RegionTeamSelectionMenu");
			menu.continentParent = Node ("Leagues", menu.gameObject);
			menu.continents = Leagues.Concat (new[] { "League" }).Select (name => Add<Button> (name, menu.continentParent).gameObject).ToArray ();
			// a locked league's lock lies over its button
			menu.Locks = menu.continents.Take (5).Select (league => Add<Button> ("Lock", league).gameObject).ToArray ();
			menu.countryList = Node ("Teams", menu.gameObject);
			menu.regions = Teams (menu.countryList);
			return menu.gameObject;
		});
		Prefab ("SubMenus/AlertDialog", () => Add<AlertDialogManager> ("AlertDialog").gameObject);
		Prefab ("SubMenus/InsufficientAmoutDialog", () => Add<InsufficientAmountDialogListener> ("InsufficientAmoutDialog").gameObject);
		// the bomb levels' bombs: a timed bomb that knocks out who steps on it, and the prints it leaves
		Prefab ("Prefabs/Bomb", () => {
			BombEffects bomb = Add<BombEffects> ("Bomb");
			bomb.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (0.6f, 0.4f, 0.6f);
			bomb.gameObject.AddComponent<MeshRenderer> ();
			bomb.gameObject.AddComponent<TweenRotation> ();
			bomb.gameObject.AddComponent<TimeBombManager> ().spring = Node ("Spring", bomb.gameObject);
			Add<TweenColor> ("Light", bomb.gameObject);
			return bomb.gameObject;
		});
		Prefab ("Prefabs/BombPrintsSprite", () => Add<DestroySelf> ("BombPrints").gameObject);
		Training ();
		// the career map: its first level is the new team manager's intro, which leads to the choice of club
		Scene ("LevelMenu", () => {
			Header ();
			BuildTeamScript intro = Add<BuildTeamScript> ("BuildTeamMenu");
			intro.status = Add<UILocalize> ("Status", intro.gameObject).gameObject.AddComponent<UILabel> ();
			intro.advice = Add<UILocalize> ("Advice", intro.gameObject).gameObject.AddComponent<UILabel> ();
		});
	}

	/// <summary>The training: the match's pitch with the tutor, and the edge of the box the user attacks.</summary>
	static void Training ()
	{
		Scene ("Training", () => {
			Pitch ();
			Tagged ("GoalCube", "goalCube").transform.position = new Vector3 (0, 0, -(HalfLength - 10));
			PlayerTrainingManager tutor = Add<PlayerTrainingManager> ("TrainingManager");
			tutor.message = Add<UILocalize> ("Message", tutor.gameObject).gameObject.AddComponent<UILabel> ();
			// the flags of the steps done pulse when their tween is turned on
			tutor.passFlagObject = Flag ("PassFlag", tutor.gameObject);
			tutor.shootFlagObject = Flag ("ShootFlag", tutor.gameObject);
			tutor.sprintFlagObject = Flag ("SprintFlag", tutor.gameObject);
		});
	}

	static GameObject Flag (string name, GameObject parent)
	{
		TweenScale tween = Add<TweenScale> (name, parent);
		tween.enabled = false;
		return tween.gameObject;
	}

	static GameObject Node (string name, GameObject parent)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent.transform, false);
		return g;
	}

	/// <summary>The team buttons of a league, named by their number (1 to 12), in rows of four: a flag with the team's
	/// name.</summary>
	static GameObject[] Teams (GameObject list)
	{
		return Enumerable.Range (1, 12).Select (i => {
			GameObject team = Add<Image> (i.ToString (), list).gameObject;
			team.transform.localPosition = new Vector3 ((i - 1) % 4 * 200 - 300, 150 - (i - 1) / 4 * 150, 0);
			team.AddComponent<Button> ();
			Add<Text> ("Name", team);
			return team;
		}).ToArray ();
	}
}
