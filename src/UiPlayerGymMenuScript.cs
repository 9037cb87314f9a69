/*
 * Runs a gym menu where coins buy speed, attack and kick upgrades in steps of 10 up to 90, and
 * where the player cycles through uniform textures. updateCoins refreshes the header and then
 * calls Starter, which reloads the stat values, redraws the fill bars and price labels and
 * reapplies the uniform; Start and every purchase render through this pair. Each increase button
 * checks the cap and the next price, deducts coins, raises and saves the stat, then refreshes. A
 * failed check stores the shortfall in difference and opens the insufficient-coins popup. That
 * popup's confirm event is subscribed and unsubscribed within this class.
 */
using UnityEngine;
using UnityEngine.UI;
public class UiPlayerGymMenuScript : MonoBehaviour
{
	public UILabel playerName;
	public UISprite playerNationality;
	public UILabel totalCoins;


	public Text buyStaminaLabel;
	public Text buyStrengthLabel;
	public Text buyKickLabel;

	public Text player_current_strengthValue;
	public Text player_current_staminaValue;
	public Text player_current_kickValue;
	public GameObject myPlayer;
	/// <summary>
	/// The shortfall between the next upgrade price and current coins; insufficientAmountPopUp
	/// hands it to neededCoins.
	/// </summary>
	int difference;
	public Material playerMat;
	public Material opponentMat;
	/// <summary>
	/// The instantiated copy of the current uniform. It is destroyed before each replacement so
	/// that copies don't pile up.
	/// </summary>
	Texture2D uniformTexture;
	/// <summary>
	/// Uniform index, kept between 1 and maxSize by colorUp and colorDown.
	/// </summary>
	int colorType = 1;
	public int maxSize = 12;

	public Image Speed;
	public Image Attack;
	public Image Power;

	void Start()
	{
		GameObject uidata = GameObject.FindGameObjectWithTag("UI");
		// The ad state is set to paused only when an object tagged UI exists.
		if (uidata != null) {
			AdConstants.currentState = AdConstants.States.OnPause;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
		GameConstants.loadMySelectedTeam ();
		MenuManager.state = MenuManager.MenuState.PLAYER_GYM_MENU;
		// The header is created only if none exists, so reopening the menu doesn't duplicate it.
		if(GameObject.FindGameObjectWithTag("Header")==null){
			Instantiate(Resources.Load("SubMenus/Header"));		
		}

		// updateCoins also calls Starter, so this builds the whole stat display.
		updateCoins();
	}
	void Starter()
	{
		GameConstants.loadAllPlayerGymValues();
		// The stamina labels show speed and the strength labels show attack.
		player_current_staminaValue.text = "" + GameConstants.PLAYER_SPEED_VALUE;
		// Below 90 the bar fills to value/100 + 0.1 and the price comes from index value/10 + 1; a
		// value of 40 gives fill 0.5 and index 5. A value of 80 reads index 9, so the price table
		// needs at least ten entries. At 90 the buy control's parent is removed. The null check
		// skips it when it was already destroyed.
		if(GameConstants.PLAYER_SPEED_VALUE!=90){
			Speed.fillAmount = GameConstants.PLAYER_SPEED_VALUE/100f + 0.1f;
			buyStaminaLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_SPEED_VALUE/10)+1];
		}else if(buyStaminaLabel!=null){
			Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
		}
		player_current_strengthValue.text = "" + GameConstants.PLAYER_ATTACK_VALUE;
		if(GameConstants.PLAYER_ATTACK_VALUE!=90){
			Attack.fillAmount = GameConstants.PLAYER_ATTACK_VALUE/100f + 0.1f;
			buyStrengthLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_ATTACK_VALUE/10f)+1];
		}else if(buyStrengthLabel!=null){
			Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);
		}
		player_current_kickValue.text = "" + GameConstants.PLAYER_KICK_VALUE;
		if(GameConstants.PLAYER_KICK_VALUE!=90){
			Power.fillAmount = GameConstants.PLAYER_KICK_VALUE/100f + 0.1f;
			buyKickLabel.text = "" + itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_KICK_VALUE/10)+1];
		}else if(buyKickLabel!=null){
			Destroy(buyKickLabel.gameObject.transform.parent.gameObject);
		}


		colorType = GameConstants.getUniformNumber();
		changePlayerTexture();
	}
	void Update()
	{

	}
	public void increaseStaminaButton()
	{
		Debug.Log ("........ speed value "+Speed.fillAmount);
		// Both the cap and the price must pass. The price lookup is skipped once the stat reaches
		// 90.
		if (GameConstants.PLAYER_SPEED_VALUE < 90 && GameConstants.getCoins () >= itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_SPEED_VALUE/10)+1]) {
			GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_SPEED_VALUE/10 )+ 1]);
			// Stats rise in steps of 10; the fill set here is overwritten by Starter through
			// updateCoins.
			GameConstants.PLAYER_SPEED_VALUE += 10;
			Speed.fillAmount +=10;
			// The buy control is removed as soon as the stat reaches the cap.
			if (GameConstants.PLAYER_SPEED_VALUE >= 90) {
				Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
			}
			// Scales the value label from zero, then back to full size after a delay. Both tweens
			// ignore timeScale so they play while the game is paused.
			iTween.ScaleFrom (player_current_staminaValue.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.3f,"ignoretimescale",true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo (player_current_staminaValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", 0.3f,"ignoretimescale",true, "EaseType", "easeOutBounce","delay",0.4f)); 
			player_current_staminaValue.text = "" + GameConstants.PLAYER_SPEED_VALUE;
			Speed.fillAmount = GameConstants.PLAYER_SPEED_VALUE/100;
			// Saves the new speed before updateCoins re-renders from the loaded values.
			GameConstants.setSpeed ();
			updateCoins ();
			Debug.Log ("........ speed value "+Speed.fillAmount);
		} else {
			// A price of 200 with 150 coins stores a difference of 50.
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_SPEED_VALUE/10)+1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}

	/// <summary>
	/// Uses the same flow for attack; the label's regrow delay is 0.3 seconds instead of 0.4.
	/// </summary>
	public void increaseStrengthButton()
	{
		Debug.Log ("......... Attack "+Attack.fillAmount);
		if (GameConstants.PLAYER_ATTACK_VALUE < 90 && GameConstants.getCoins () >= itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_ATTACK_VALUE/10f)+1]) {
			GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_ATTACK_VALUE/10f) + 1]);
			GameConstants.PLAYER_ATTACK_VALUE += 10;
			Attack.fillAmount+=10;
			if (GameConstants.PLAYER_ATTACK_VALUE >= 90) {
				Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);
				Debug.Log("........ plus button dstroy");
			}
			iTween.ScaleFrom (player_current_strengthValue.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.3f,"ignoretimescale",true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo (player_current_strengthValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", 0.3f,"ignoretimescale",true, "EaseType", "easeOutBounce","delay",0.3f)); 
			player_current_strengthValue.text =""+ GameConstants.PLAYER_ATTACK_VALUE;
			Attack.fillAmount = GameConstants.PLAYER_ATTACK_VALUE/100;
			GameConstants.setAttack ();
			updateCoins ();
		} else {
			difference = itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_ATTACK_VALUE/10f)+ 1] - GameConstants.getCoins();
			insufficientAmountPopUp ();
		}
	}
	/// <summary>
	/// Unsubscribing before subscribing keeps the handler registered only once, even when the popup
	/// opens repeatedly.
	/// </summary>
	void insufficientAmountPopUp()
	{
		GameConstants.neededCoins = difference;
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent  (AlertDialogConfirmButtonClicked);
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent  (AlertDialogConfirmButtonClicked);
		InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
		AlertDialogManager.enableCloseButton = true;
		Instantiate (InstantiateMenuManager.instance.insufficientMenu);
	}
	void AlertDialogConfirmButtonClicked()
	{
		Debug.Log ("onclick Event recieved in button listener");
		//Adding unsubscribe event handler method
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent  (AlertDialogConfirmButtonClicked);
	}
	/// <summary>
	/// Removes the handler so the static event no longer refers to this destroyed menu.
	/// </summary>
	void OnDestroy()
	{
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent  (AlertDialogConfirmButtonClicked);
	}
	void updateCoins()
	{
		if(GameObject.FindGameObjectWithTag("Header")!=null){
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
		Starter ();
	}
	/// <summary>
	/// In the versus sub-state the back button re-enables enemy selection. In the Boxing_Match
	/// scene it only closes this menu. Anywhere else it opens the main menu.
	/// </summary>
	public void BackButtonClicked(){
		if(MenuManager.subState==MenuManager.SubMenuState.VERSUS){
			SelectEnemyPlayerScript.enableMenu();
			Destroy(transform.root.gameObject);
		}else if(Application.loadedLevelName.Equals("Boxing_Match")){
			Destroy(transform.root.gameObject);
		}else{
			MenuManager.state =MenuManager.MenuState.MAIN_MENU;
			Instantiate(InstantiateMenuManager.instance.mainMenu);
			Destroy(transform.root.gameObject);
		}
	}
	/// <summary>
	/// Uses the same flow for kick, but the fill set after purchase adds 0.1 like Starter does.
	/// </summary>
	public void increaseKickButton()
	{
		Debug.Log ("....... power "+Power.fillAmount);
		if (GameConstants.PLAYER_KICK_VALUE < 90 && GameConstants.getCoins () >= itemsPriceMenu.playerGymUpgradeLevel[(int)GameConstants.PLAYER_KICK_VALUE/10+1]) {
			GameConstants.updateCoins (GameConstants.getCoins () - itemsPriceMenu.playerGymUpgradeLevel [(int)(GameConstants.PLAYER_KICK_VALUE/10f )+ 1]);
			GameConstants.PLAYER_KICK_VALUE += 10;
			Power.fillAmount +=10;
			if (GameConstants.PLAYER_KICK_VALUE >= 90) {
				Destroy(buyKickLabel.gameObject.transform.parent.gameObject);
				Debug.Log("........ plus button dstroy");
			}
			iTween.ScaleFrom (player_current_kickValue.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.3f,"ignoretimescale",true, "EaseType", "easeOutBounce"));
			iTween.ScaleTo (player_current_kickValue.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", 0.3f,"ignoretimescale",true, "EaseType", "easeOutBounce","delay",0.4f)); 
			player_current_kickValue.text = "" + GameConstants.PLAYER_KICK_VALUE;
			Power.fillAmount = GameConstants.PLAYER_KICK_VALUE/100 + 0.1f;
			GameConstants.setKick ();
			updateCoins ();
		} else {
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_KICK_VALUE/10f)+1] - GameConstants.getCoins();
			insufficientAmountPopUp();
		}
	}

	/// <summary>
	/// Wraps from maxSize back to 1; with maxSize 12, 12 becomes 1.
	/// </summary>
	public void colorUp()
	{
		if (colorType < maxSize)
			colorType += 1;
		else
			colorType = 1;
		changePlayerTexture();
	}

	/// <summary>
	/// Wraps from 1 to maxSize; with maxSize 12, 1 becomes 12.
	/// </summary>
	public void colorDown()
	{
		if (colorType > 1)
			colorType -= 1;
		else
			colorType = maxSize;
		changePlayerTexture();
	}
	/// <summary>
	/// Loads Uniforms/Uniform_N, assigns a fresh copy to the player material, saves N, and turns
	/// the player model to 180 degrees on local y.
	/// </summary>
	void changePlayerTexture()
	{
		Destroy(uniformTexture);
		playerMat.mainTexture = uniformTexture = Instantiate(Resources.Load ("Uniforms/Uniform_"+ colorType)) as Texture2D;
		GameConstants.setUniformNumber (colorType);
		iTween.RotateTo(myPlayer.gameObject,iTween.Hash("x",0,"y",180,"z",0,"Time",1,"isLocal",true,"ignoretimescale",true));	
	}
	public void ClearPref(){
		// Deletes every PlayerPrefs key for the app, not only this menu's.
		PlayerPrefs.DeleteAll ();
	}

}
