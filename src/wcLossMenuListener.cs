/*
 * Shows the alert offered when the player is knocked out of the world cup. Close saves progress
 * and OK clears the tournament, and both load the main menu scene in the career menu state.
 */
using UnityEngine;

public class wcLossMenuListener : MonoBehaviour {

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
		// Runs after Awake, so this text replaces descriptionText; it is also set as the
		// localization key before the current language is reloaded.
		descriptionLabel.text = "badluck, you couldn't make it to the next round. reset world cup ?";
		descriptionLabel.GetComponent<UILocalize> ().key = descriptionLabel.text;
		Localization.LoadAndSelect (Localization.language);
	}

	void Awake(){
		descriptionLabel.text = descriptionText;
		// Scales the box up from zero over 0.6 seconds, ignoring time scale.
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x",0, "y", 0, "z", 0, "Time", 0.6f,"ignoretimescale",true));
	}

	public void closeButtonClicked()
	{
		Debug.Log ("cancel button click");
		GameConstants.wcSavetournamentStaticVariablesValue ();
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		ControllerScript.LoadMainMenuScene ();
		Destroy (transform.root.gameObject);
	}

	public void okButtonClicked()
	{
		GameConstants.wcQuitAndResetStaticVariables();
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		ControllerScript.LoadMainMenuScene ();
		Destroy (transform.root.gameObject);

	}

	public void destory()
	{
		Destroy (transform.root.gameObject);
	}
}
