/*
 * Chooses which menu to open when the menu scene starts, using the static state that other screens
 * set before loading the scene. Start reloads the selected team, then maps state to a prefab from
 * InstantiateMenuManager, a Resources path, or a scene load for MAP_MENU.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	public enum MenuState {
		MAIN_MENU, 
		LANGUAGE_MENU, 
		PLAYER_CUSTOM_MENU, 
		PLAYER_GYM_MENU, 
		PLAYER_POSTCUSTOM_MENU, 
		INSUFFICIENT_COIN_MENU, 
		MAP_MENU, 
		FIGHT_MENU, 
		TOURNAMENT_MENU, 
		LEAGUAE_MENU, 
		SUDDEN_DEATH_MENU,
		VERSUS_MENU,
		CUSTOMIZE_MENU,
		WORLDCUP_MENU,
		SELECTION_MENU, 
		WCKNOCKOUTS, 
		CAREER_MENU,
		STADIUM_SELECTION_MENU,
		ACHIEVEMENT_MENU,
		EARN_COINS_MENU,
		WORLD_MAP
	}
	public enum SubMenuState {
		MAIN_MENU,  
		VERSUS, 
		CUSTOM_PLAYER, 
		POST_CUSTOM, 
		STORE, 
		GYM
	}
	/// <summary>
	/// These are static, so their values survive scene loads. An unassigned state defaults to
	/// MAIN_MENU, the enum's first value.
	/// </summary>
	public static MenuState state ;
	public static SubMenuState subState ;
	// Use this for initialization

	void Start ()
	{
		GameConstants.loadMySelectedTeam ();
		GameObject uiObject = GameObject.FindGameObjectWithTag ("UI");
		// The selected team is loaded a second time only on the first run when a UI-tagged object
		// exists, and isfirstTime is then cleared.
		if (uiObject != null && GameConstants.isfirstTime == true) {
			GameConstants.loadMySelectedTeam ();
			GameConstants.isfirstTime = false;
		}
		if (state == MenuState.MAIN_MENU) {
			Debug.Log("ControllerScript.team2: "+ControllerScript.team2);
			// Players who have not played before get team selection. A team2 index of 1 or 4 opens
			// the gym menu instead of the main menu.
			if (!ControllerScript.hasPlayedBefore ()) {
				Instantiate (InstantiateMenuManager.instance.teamSelection);
			} else if(ControllerScript.team2 == 1 || ControllerScript.team2 == 4) {
				Instantiate (InstantiateMenuManager.instance.gymMenu);
			} else {
				Instantiate (InstantiateMenuManager.instance.mainMenu);
			}
			
		} else if (state == MenuState.SUDDEN_DEATH_MENU) {
			Instantiate (InstantiateMenuManager.instance.suddenDeath);
		} else if (state == MenuState.WORLD_MAP) {
			Instantiate (InstantiateMenuManager.instance.worldMap);
		} else if (state == MenuState.PLAYER_CUSTOM_MENU) {
			Instantiate (InstantiateMenuManager.instance.teamSelection);
		} else if (state == MenuState.MAP_MENU) {
			// MAP_MENU loads a scene instead of instantiating a prefab.
			ControllerScript.LoadLevelMenuScene ();
		} else if (state == MenuState.WORLDCUP_MENU) {
			// A wcknockoutMatch of 0 opens the group stage, and any other value opens the
			// knockouts.
			if(GameConstants.wcknockoutMatch == 0)
				Instantiate (Resources.Load ("Menus/wcGroupStage"));
			else
				Instantiate (Resources.Load ("Menus/wcKnockOuts"));
		} else if (state == MenuState.LEAGUAE_MENU) {
			Instantiate (Resources.Load ("Menus/LeaguaeLevelsMenu"));
		} else if (state == MenuState.PLAYER_POSTCUSTOM_MENU) {
			
			Instantiate (Resources.Load ("Menus/PostCustomizationMenu"));
		} else if (state == MenuState.PLAYER_GYM_MENU) {
			Instantiate (InstantiateMenuManager.instance.gymMenu);
		} else if (state == MenuState.CAREER_MENU) {
			Instantiate (InstantiateMenuManager.instance.mainMenu);
		} else if (state == MenuState.VERSUS_MENU) {
			Instantiate (InstantiateMenuManager.instance.versusMenu);
		}else if (state == MenuState.WCKNOCKOUTS) {
			Instantiate (Resources.Load ("Menus/wcKnockOuts"));
		} else if (state == MenuState.LANGUAGE_MENU) {
			Instantiate (Resources.Load("Menus/LanguageSettings"));
		} else if (GameConstants.getPlayerName() == string.Empty && GameConstants.getPlayerAge() == string.Empty) {
			Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
			Destroy (transform.root.gameObject);
		} else if (!ControllerScript.hasPlayedBefore ()) {
			Instantiate (InstantiateMenuManager.instance.teamSelection);
		} else {
			Instantiate (InstantiateMenuManager.instance.mainMenu);
		}



	}
}
