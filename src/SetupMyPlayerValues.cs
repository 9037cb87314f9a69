/*
 * Prepares the player stats screen by loading gym values through GameConstants. Its two buttons
 * both set the sub-menu state to VERSUS, open the PlayerCustomizationMenu resource and remove this
 * menu's whole hierarchy.
 */
using UnityEngine;

public class SetupMyPlayerValues : MonoBehaviour {

	public UISlider PlayerStamina;
	public UISlider PlayerDefence;
	public UISlider PlayerStrength;
	public UISlider PlayerPass;
	public UISlider PlayerKick;

	public UILabel PlayerStaminaVal;
	public UILabel PlayerDefenceVal;
	public UILabel PlayerStrengthVal;
	public UILabel PlayerPassVal;
	public UILabel PlayerKickVal;

	public UILabel percentageSliderLabel;
	public UISlider progressSlider;

	private float winPercentage;
	// Use this for initialization
	void Start () {

		GameConstants.loadAllPlayerGymValues ();

		float won = GameConstants.totalNumberOfMatchesWon();
		float total = GameConstants.totalNumberOfMatchesPlayed();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playerGymButton(){
		
		MenuManager.subState = MenuManager.SubMenuState.VERSUS;
		Instantiate(Resources.Load("Menus/PlayerCustomizationMenu") );
		// Destroy takes effect after the current update loop, so the new menu exists before the
		// old root is removed.
		Destroy(this.transform.root.gameObject);
	}

	public void editPlayerButton(){

		MenuManager.subState = MenuManager.SubMenuState.VERSUS;
		Instantiate(Resources.Load("Menus/PlayerCustomizationMenu") );
		Destroy(this.transform.root.gameObject);
	}
}
