/*
 * Shows the rematch offer after a lost world cup match. Close saves progress and goes to the main
 * menu, while OK pays the rematch cost in coins, sets the winning team to the player's and reloads
 * gameplay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class wcLooseAlert : MonoBehaviour {

	public UILabel descriptionLabel;

	public static string descriptionText;
    public static bool enableCloseButton;

	public GameObject closeButton;
	public GameObject alertBoxBody;
	public delegate void OnClickEvent();

	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;

	// Use this for initialization
	void Start () {
		// Start runs after Awake, so this cost message replaces the descriptionText set there.
		descriptionLabel.text = "You loose the match.\nDo you want to rematch?\nCost: "+GameConstants.coinsToRestartwcMatch+" Coins";
	}

	void Awake(){
		descriptionLabel.text = descriptionText;
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
	}

	public void closeButtonClicked()
	{
		Debug.Log ("cancel button click");
		GameConstants.wcSavetournamentStaticVariablesValue ();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene ();
		Destroy (transform.root.gameObject);
	}

	public void okButtonClicked()
	{
		Debug.Log ("ok button taped on alertbox");
		// Subtracts the cost from the current balance; with 500 coins and a cost of 100, 400
		// remain.
		GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToRestartwcMatch);
		GameConstants.winningTeamName = ControllerScript.team1Name;
        GameConstants.wcSavetournamentStaticVariablesValue();
		GameConstants.wcLoadtournamentStaticVariablesValue ();
		ControllerScript.LoadGamePlayScene ();
		Destroy (transform.root.gameObject);
	}

	public void destory(){
		Destroy (transform.root.gameObject);
	}
}
