/*
 * Drives the earn-coins menu's buttons: one marks the reward state and asks the UI object's
 * AdController to change state, the other returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class EarnCoinsMenuListener : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void ShowRewardVideo()
	{
		// Set even when no UI-tagged object exists.
		GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Insufficient;
		GameObject go = GameObject.FindGameObjectWithTag("UI");
		if (go != null)
		{
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
	}

	public void backButtonClicked()
	{
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		// The main menu is created before the root that holds this listener is destroyed.
		Instantiate(InstantiateMenuManager.instance.mainMenu);
		Destroy(this.transform.root.gameObject);
	}
}
