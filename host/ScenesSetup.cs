// Match setup: the versus screen, the gym menu's line-up with its substitutes and the player names, the world map's
// pre-match line-up and the stadium choice.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void RegisterSetup ()
	{
		Prefab ("SubMenus/VersusMenu3d", () => {
			SelectEnemyPlayerScript versus = Add<SelectEnemyPlayerScript> ("VersusMenu3d");
			versus.team2Name = Add<Text> ("Team2Name", versus.gameObject);
			versus.team2Name.gameObject.AddComponent<UILocalize> ();
			Add<FlagScript> ("Flags", versus.gameObject);
			Add<SetupMyPlayerValues> ("MyPlayerValues", versus.gameObject);
			return versus.gameObject;
		});
		// The gym menu (InstantiateMenuManager.gymMenu): the team's line-up with its substitutes and skills, and the player
		// names; the gym's own upgrades join it (Gym, ScenesCustomize.cs).
		Prefab ("Menus/PlayerGymMenu", () => {
			GameObject menu = new GameObject ("PlayerGymMenu");
			PlayerLineUpManager lineUp = Add<PlayerLineUpManager> ("TeamManagement", menu);
			GameObject team = lineUp.gameObject;
			team.AddComponent<SubstitutePlayersList> ().subPlayers = Cards (team, 4, 4);
			PlayerSkillsManager skills = team.AddComponent<PlayerSkillsManager> ();
			lineUp.players = Cards (team, 0, 4);
			lineUp.AverageTeamSkills = Add<UISlider> ("AverageTeamSkills", team);
			Add<UILabel> ("Label", lineUp.AverageTeamSkills.gameObject);
			lineUp.TeamManager = new GameObject ("TeamManager");
			lineUp.TeamManager.transform.SetParent (team.transform, false);
			lineUp.managerAdvice = Add<UILabel> ("ManagerAdvice", lineUp.TeamManager);
			lineUp.managerAdvice.gameObject.AddComponent<UILocalize> ();
			lineUp.PlayerSwapManager = Panel ("PlayerSwapManager", team, false);
			lineUp.PlayerSkillManager = Panel ("PlayerSkillManager", team, false);
			skills.subPlayers = Cards (lineUp.PlayerSkillManager, 8, 1) [0];

			PlayerNameListMenu names = Add<PlayerNameListMenu> ("PlayerNames", menu);
			names.playerListXML = Resources.Load<TextAsset> ("PlayerList");
			names.approachValue = Add<UISlider> ("Approach", names.gameObject);
			names.approachValue.value = 0.5f;
			names.playerNameLabels = new UILabel[10];
			names.playerNamesOnField = new UILabel[10];
			for (int i = 0; i < 10; i++) {
				names.playerNameLabels [i] = Add<UILabel> ("NameLabel" + (char)('a' + i), names.gameObject);
				names.playerNamesOnField [i] = Add<UILabel> ("OnField" + (char)('a' + i), names.gameObject);
			}
			Gym (menu);
			return menu;
		});
		Prefab ("Menus/PlayerLineUpMenu", () => {
			PLayerListController lineUp = Add<PLayerListController> ("PlayerLineUpMenu");
			lineUp.tempList = new string[11];
			return lineUp.gameObject;
		});
		Prefab ("Menus/StadiumSelectionMenu", () => {
			StadiumSelectionMenuListener stadium = Add<StadiumSelectionMenuListener> ("StadiumSelectionMenu");
			stadium.randomFields = Field;
			stadium.fieldTexture = Add<Image> ("FieldTexture", stadium.gameObject);
			GrassFieldTextures grass = stadium.gameObject.AddComponent<GrassFieldTextures> ();
			grass.randomFields = Field;
			grass.fieldTexture = stadium.fieldTexture;
			stadium.selectedButtons = new GameObject[6];
			for (int i = 0; i < 6; i++)
				stadium.selectedButtons [i] = Panel ("Selected" + (i + 1), stadium.gameObject, true);
			return stadium.gameObject;
		});
	}

	static GameObject Panel (string name, GameObject parent, bool active)
	{
		GameObject panel = new GameObject (name);
		panel.transform.SetParent (parent.transform, false);
		panel.SetActive (active);
		return panel;
	}

	/// <summary>Player cards named by their place in the squad: the shirt sprite holds the number, the battery and five
	/// more marks; then the number, name, skill and team labels, the skill slider, and the skill bar as eighth child.
	/// The skill screen's card is number 8.</summary>
	static GameObject[] Cards (GameObject parent, int first, int count)
	{
		GameObject[] cards = new GameObject[count];
		for (int i = 0; i < count; i++) {
			GameObject card = cards [i] = Panel ((first + i).ToString (), parent, true);
			UISprite shirt = Add<UISprite> ("Shirt", card);
			for (int j = 0; j < 7; j++)
				Add<UISprite> ("Mark" + j, shirt.gameObject);
			foreach (string label in new[] { "Number", "Name", "Skill", "Team" })
				Add<UILabel> (label + card.name, card);
			Add<UISlider> ("Skills", card);
			Panel ("Frame", card, true);
			Add<UISprite> ("SkillBar", card);
		}
		return cards;
	}
}
