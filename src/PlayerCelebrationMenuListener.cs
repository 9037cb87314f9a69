/*
 * On start, spawns a final-dialog prefab chosen by the current menu state: the sudden-death one,
 * the world-cup one, or otherwise the league one. The back button loads the main menu scene.
 */
using UnityEngine;

public class PlayerCelebrationMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(MenuManager.state==MenuManager.MenuState.SUDDEN_DEATH_MENU)
		{
			Instantiate(Resources.Load("SubMenus/koFinalDialog"));
		}
		else if(MenuManager.state==MenuManager.MenuState.WORLDCUP_MENU)
		{
			Instantiate(Resources.Load("SubMenus/wcFinalDialog"));		
		}
		else
		{
			Instantiate(Resources.Load("SubMenus/leaguaeFinalDialog"));	
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void backButtonClicked()
	{
		ControllerScript.LoadMainMenuScene();
	}
}
