// The host's table for the league, the knockout and the World Cup: their menus, match-end screens, dialogs and the
// victory scene. Rows of a table (flags, labels) are given the length the scene would hold.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Each entry only registers a builder; the build runs when the scene or prefab is made, and
	/// then Fill gives blank placeholders to any public fields still empty, so the fields set in
	/// these builders are kept as they are.
	/// </summary>
	static void RegisterCups ()
	{
		Scene ("Entrance", () => {
			Add<EntranceSceneManager> ("Entrance");
			// the sides walk in from the tunnel past the side line, then each to its half, facing the gate there
			Transform[] gates = { new GameObject ("Gate1").transform, new GameObject ("Gate2").transform, new GameObject ("Gate3").transform };
			// Gate1 stays at the origin, while Gate2 and Gate3 stand 20 metres down each half
			// along z.
			gates [1].position = Vector3.forward * -20;
			gates [2].position = Vector3.forward * 20;
			// Players and opponents alternate, and i / 2 numbers each side from 0: i = 3 gives
			// "Opponent1", tagged "OponentTeam".
			for (int i = 0; i < 2 * GameConstants.availablePlayersInLineUp; i++) {
				EntrancePlayerManager player = Add<EntrancePlayerManager> ((i % 2 == 0 ? "Player" : "Opponent") + i / 2);
				player.tag = i % 2 == 0 ? "PlayerTeam1" : "OponentTeam";
				player.gameObject.AddComponent<Animator> ();
				// They start in one row along x, a metre apart: i = 0 stands at x = -8 and i = 3
				// at x = -11.
				player.transform.position = new Vector3 (-8 - i, 0, 0);
				player.valZ = 3;
				player.gate1 = gates [0];
				player.gate2 = gates [1];
				player.gate3 = gates [2];
			}
		});
		Scene ("VictoryMenu", () => Add<PlayerCelebrationMenuListener> ("VictoryMenu"));
		Prefab ("SubMenus/EntryFeeDialog", () => Add<MatchFeeDialogListener> ("EntryFeeDialog").gameObject);

		Prefab ("Menus/LeaguaeLevelsMenu", () => {
			LeaguaeLevelsMenu menu = Add<LeaguaeLevelsMenu> ("LeaguaeLevelsMenu");
			// Ten label rows, Row0 to Row9, all under the menu.
			menu.tableRows = Rows<UILabel> ("Row", 10, menu.gameObject);
			return menu.gameObject;
		});
		Prefab ("SubMenus/MatchEndMenu_Leaguae", () => {
			LeaguaeMatchEndMenuManager menu = Add<LeaguaeMatchEndMenuManager> ("MatchEndMenu_Leaguae");
			menu.coinsEarn = Add<UILabel> ("coinsEarn", menu.gameObject);
			menu.coinsEarn.gameObject.AddComponent<UICountingLabel> ();
			return menu.gameObject;
		});

		Prefab ("Menus/SuddenDeathMenu", () => {
			SuddenDeathTournamentScript ladder = Add<SuddenDeathTournamentScript> ("SuddenDeathMenu");
			// Eight flags, each with a Frame sprite as its child; the Locked and Name rows below
			// also count eight, one of each per flag.
			ladder.flags = Rows<UISprite> ("Flag", 8, ladder.gameObject);
			foreach (UISprite flag in ladder.flags)
				Add<UISprite> ("Frame", flag.gameObject);
			// Only the lock sprites' objects are kept, because the field holds GameObjects.
			ladder.locked = Array.ConvertAll (Rows<UISprite> ("Locked", 8, ladder.gameObject), s => s.gameObject);
			ladder.playerNames = Rows<UILabel> ("Name", 8, ladder.gameObject);
			return ladder.gameObject;
		});
		Prefab ("SubMenus/KOMatchEndMenuManager", () => Add<TournamentPostMatchSummary> ("KOMatchEndMenuManager").gameObject);

		Prefab ("Menus/wcGroupStage", () => {
			wcGroupStage stage = Add<wcGroupStage> ("wcGroupStage");
			stage.wcGroupA = GroupRows ("A", stage.gameObject);
			stage.wcGroupB = GroupRows ("B", stage.gameObject);
			return stage.gameObject;
		});
		Prefab ("Menus/wcKnockOuts", () => {
			wcKnockOutStage stage = Add<wcKnockOutStage> ("wcKnockOuts");
			// Four semifinalists and two finalists, each sprite with its own Name label under it.
			stage.semiFinalist = Rows<UISprite> ("SemiFinalist", 4, stage.gameObject);
			stage.Finalist = Rows<UISprite> ("Finalist", 2, stage.gameObject);
			foreach (UISprite team in stage.semiFinalist)
				Add<UILabel> ("Name", team.gameObject);
			foreach (UISprite team in stage.Finalist)
				Add<UILabel> ("Name", team.gameObject);
			return stage.gameObject;
		});
		Prefab ("SubMenus/WCMatchEndMenuManager", () => Add<WCMatchEndMenuManager> ("WCMatchEndMenuManager").gameObject);
		Prefab ("SubMenus/wcLooseAlert", () => Add<wcLooseAlert> ("wcLooseAlert").gameObject);
		Prefab ("SubMenus/wcLossMenu", () => {
			wcLossMenuListener dialog = Add<wcLossMenuListener> ("wcLossMenu");
			dialog.descriptionLabel = Add<UILabel> ("Description", dialog.gameObject);
			dialog.descriptionLabel.gameObject.AddComponent<UILocalize> ();
			return dialog.gameObject;
		});
	}

	/// <summary>
	/// Makes count objects named name0 to name(count - 1), all under parent; a count of 0 gives an
	/// empty array.
	/// </summary>
	static T[] Rows<T> (string name, int count, GameObject parent) where T : Component
	{
		T[] rows = new T[count];
		for (int i = 0; i < count; i++)
			rows [i] = Add<T> (name + i, parent);
		return rows;
	}

	/// <summary>A group's table: four rows, each with its flag and the labels win, lose, draw, name (localized) and points.</summary>
	static GameObject[] GroupRows (string group, GameObject parent)
	{
		// For group "A" the rows are GroupA0 to GroupA3, and every row gets its own five labels,
		// so the same label names occur once in each row.
		GameObject[] rows = Array.ConvertAll (Rows<UISprite> ("Group" + group, 4, parent), s => s.gameObject);
		foreach (GameObject row in rows)
			foreach (string label in new[] { "Win", "Lose", "Draw", "Name", "Points" }) {
				UILabel text = Add<UILabel> (label, row);
				if (label == "Name")
					text.gameObject.AddComponent<UILocalize> ();
			}
		return rows;
	}
}
