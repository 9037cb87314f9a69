/*
 * Runs the player gym screen, where coins buy ten-point upgrades to speed, attack and kick, and
 * arrows cycle the uniform on a preview model. Start pauses ads if a UI-tagged object exists, sets
 * the team name and flag, and creates a Header if none is found. It then calls updateCoins, which
 * refreshes the header's coin count and calls Starter to reload the stats and redraw each row.
 * Each increase button checks the cap and price, spends coins, saves the stat and goes through
 * updateCoins again, so Starter redraws the screen after every purchase. A short balance opens the
 * insufficient-coins dialog instead.
 */
using UnityEngine;

public class PlayerGymMenuScript : MonoBehaviour {

	public UILabel playerName;
	public UISprite playerNationality;
	public UILabel totalCoins;
	public UILabel buyStaminaLabel,buyStrengthLabel,buyKickLabel;
	public UILabel player_current_strengthValue,player_current_staminaValue,player_current_kickValue;
	public GameObject myPlayer;
	/// <summary>
	/// Speed is shown by player_current_staminaValue and speedFore, attack by
	/// player_current_strengthValue and attackFore, and kick by player_current_kickValue and
	/// powerFore.
	/// </summary>
	public UISprite speedFore,powerFore,attackFore;
	/// <summary>
	/// Coins still needed for the last failed purchase: the upgrade price minus the current
	/// balance, passed on through GameConstants.neededCoins.
	/// </summary>
	private int difference;
	void Start () {
		GameObject adManager = GameObject.FindGameObjectWithTag("UI");
		if(adManager != null)
		{
			AdConstants.currentState = AdConstants.States.OnPause;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
		
	GameConstants.loadMySelectedTeam();
		MenuManager.state = MenuManager.MenuState.PLAYER_GYM_MENU;	
		playerName.text = ""+ControllerScript.team1Name;
		playerNationality.spriteName = ControllerScript.team1Name;
		
		
		if(GameObject.FindGameObjectWithTag("Header")==null){
			Instantiate(Resources.Load("SubMenus/Header"));
		}
		updateCoins();
		
	}
	
	/// <summary>
	/// Reloads the stored gym values and redraws every stat row; it runs from updateCoins, so once
	/// at start and again after each purchase. A stat below 90 gets its bar filled one level ahead
	/// of the value and shows the next level's price, read at index value/10+1: speed 40 shows fill
	/// 0.5 and price index 5. At 90 the buy row, the label's parent, is destroyed. It ends by
	/// applying the saved uniform number, which also replays the model's turn.
	/// </summary>
	void Starter () {
		GameConstants.loadAllPlayerGymValues();
		
		player_current_staminaValue.text = ""+GameConstants.PLAYER_SPEED_VALUE;
		if(GameConstants.PLAYER_SPEED_VALUE!=90f)
		{
			speedFore.fillAmount = (GameConstants.PLAYER_SPEED_VALUE/100f)+0.1f;
			buyStaminaLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)GameConstants.PLAYER_SPEED_VALUE/10 +1];
			
		}
		else if(buyStaminaLabel!=null)
		{
			// The null test lets later calls skip a row that Unity already reports as destroyed.
			Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
		}
		
		player_current_strengthValue.text = ""+GameConstants.PLAYER_ATTACK_VALUE;
		if(GameConstants.PLAYER_ATTACK_VALUE!=90f)
		{
			attackFore.fillAmount = (GameConstants.PLAYER_ATTACK_VALUE/100f)+0.1f;
			buyStrengthLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_ATTACK_VALUE/10) +1];
		}
		else if(buyStrengthLabel!=null)
		{
			Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);
		}
		
		player_current_kickValue.text = ""+GameConstants.PLAYER_KICK_VALUE;
		if(GameConstants.PLAYER_KICK_VALUE!=90f)
		{	
			powerFore.fillAmount = (GameConstants.PLAYER_KICK_VALUE/100f)+0.1f;
			buyKickLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)GameConstants.PLAYER_KICK_VALUE/10 +1];
		}
		else if(buyKickLabel!=null)
		{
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
		// Buys one level only while the stat is under 90 and the balance covers the price at index
		// value/10+1; a stat of 30 costs playerGymUpgradeLevel[4] and moves to 40. Anything else
		// falls to the shortfall branch.
		if(GameConstants.PLAYER_SPEED_VALUE<90 && GameConstants.getCoins()>=itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_SPEED_VALUE/10)+1])
		{
			
			GameConstants.updateCoins( GameConstants.getCoins()- itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_SPEED_VALUE/10)+1]);
			GameConstants.PLAYER_SPEED_VALUE +=10;
	
			if(GameConstants.PLAYER_SPEED_VALUE>=90)
			{
				// Reaching 90 removes this stat's buy row, as Starter does when the screen opens
				// at the cap.
				Destroy(buyStaminaLabel.gameObject.transform.parent.gameObject);
			}
			// The value label pops in from zero scale; ignoretimescale keeps the tween running
			// even when the time scale is zero.
			iTween.ScaleFrom(player_current_staminaValue.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce"));
			iTween.ScaleTo(player_current_staminaValue.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",0.4f));
			player_current_staminaValue.text = ""+GameConstants.PLAYER_SPEED_VALUE;
			speedFore.fillAmount = (GameConstants.PLAYER_SPEED_VALUE/100f);
			// The stat is saved before updateCoins, whose Starter call reloads all gym values and
			// replaces this fill with the next-level fill.
			GameConstants.setSpeed();
			updateCoins();
			
		}
		else
		{
			// The shortfall is stored before the dialog opens because insufficientAmountPopUp
			// copies it into GameConstants.neededCoins.
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_SPEED_VALUE/10) +1]-GameConstants.getCoins();
		
			insufficientAmountPopUp();
		}
	} 
	
	public void increaseStrengthButton()
	{
		if(GameConstants.PLAYER_ATTACK_VALUE<90 && GameConstants.getCoins()>=itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_ATTACK_VALUE/10)+1])
		{
			GameConstants.updateCoins( GameConstants.getCoins()- itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_ATTACK_VALUE/10)+1]);
			GameConstants.PLAYER_ATTACK_VALUE +=10;
		
			if(GameConstants.PLAYER_ATTACK_VALUE>=90)
			{
				Destroy(buyStrengthLabel.gameObject.transform.parent.gameObject);
			}
			
			iTween.ScaleFrom(player_current_strengthValue.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce"));
			iTween.ScaleTo(player_current_strengthValue.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",0.3f));
			player_current_strengthValue.text =""+GameConstants.PLAYER_ATTACK_VALUE;
			attackFore.fillAmount = (GameConstants.PLAYER_ATTACK_VALUE/100f);
			GameConstants.setAttack();
			updateCoins();
		}
		else
		{
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_ATTACK_VALUE/10) +1]-GameConstants.getCoins();
			insufficientAmountPopUp();
		}
				
	}
	
	
	/// <summary>
	/// Opens the shared insufficient-coins dialog; the needed amount, description text and
	/// close-button flag are static fields, so they are set before the prefab is instantiated.
	/// </summary>
	void insufficientAmountPopUp(){
		GameConstants.neededCoins = difference;
		
		// Static event subscription, once however often the dialog opens; removed when confirm is
		// clicked or this menu is destroyed.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
		
		InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
		AlertDialogManager.enableCloseButton = true;
		Instantiate(InstantiateMenuManager.instance.insufficientMenu);
	}
	
	/// <summary>
	/// Only logs and unsubscribes, so confirming the dialog changes nothing else in this menu.
	/// </summary>
	void AlertDialogConfirmButtonClicked()
	{
		Debug.Log("onclick Event recieved in button listener");
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
	
	void OnDestroy()
	{
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
	
	/// <summary>
	/// Refreshes the header's coin display when a Header exists, then always runs Starter, so every
	/// caller also gets a full redraw of the stat rows and the uniform.
	/// </summary>
	private void updateCoins()
	{
		if(GameObject.FindGameObjectWithTag("Header")!=null){
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
		Starter();
	}
	
	public void BackButtonClicked()
	{
		
		// The versus sub-state is checked first: the enemy selection menu is re-enabled and this
		// menu removed. In the Boxing_Match scene the menu is only removed, and anywhere else a
		// main menu is created in its place.
		if(MenuManager.subState==MenuManager.SubMenuState.VERSUS)
		{
			SelectEnemyPlayerScript.enableMenu();
			Destroy(transform.root.gameObject);
		}
		else if(Application.loadedLevelName.Equals("Boxing_Match"))
		{
			Destroy(transform.root.gameObject);
		}
		else
		{
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			Instantiate(InstantiateMenuManager.instance.mainMenu);
			Destroy(transform.root.gameObject);
		}
		
	}
	
	public void increaseKickButton()
	{
		if(GameConstants.PLAYER_KICK_VALUE<90 && GameConstants.getCoins()>=itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_KICK_VALUE/10)+1])
		{
			GameConstants.updateCoins( GameConstants.getCoins()- itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_KICK_VALUE/10)+1]);
			GameConstants.PLAYER_KICK_VALUE +=10;
			if(GameConstants.PLAYER_KICK_VALUE>=90)
			{
				Destroy(buyKickLabel.gameObject.transform.parent.gameObject);
			}
			
			iTween.ScaleFrom(player_current_kickValue.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce"));
			iTween.ScaleTo(player_current_kickValue.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",0.4f));
			player_current_kickValue.text =""+GameConstants.PLAYER_KICK_VALUE;
			powerFore.fillAmount = (GameConstants.PLAYER_KICK_VALUE/100f);
			GameConstants.setKick();
			updateCoins();
			
		} 
		else
		{
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_KICK_VALUE/10) +1]-GameConstants.getCoins();
			insufficientAmountPopUp();
		}		
	}
	
	public Material playerMat;
	public Material opponentMat;
	private Texture2D uniformTexture;
	/// <summary>
	/// Current uniform number, kept in 1..maxSize; Starter replaces the default with the saved
	/// number.
	/// </summary>
	private int colorType = 1;
	public int maxSize = 12;
	/// <summary>
	/// Steps forward and wraps: with maxSize 12, uniform 12 goes to 1.
	/// </summary>
	public void colorUp()
	{
		if(colorType < maxSize)
		{
			colorType++;
		}
		else{
			colorType = 1;
		}
		changePlayerTexture();
		
	}
	/// <summary>
	/// Steps back and wraps: uniform 1 goes to maxSize.
	/// </summary>
	public void colorDown()
	{
		if(colorType > 1)
		{
			colorType--;
		}
		else{
			colorType = maxSize;
		}
		changePlayerTexture();
	}
	
	void changePlayerTexture()
	{
		// Uniform textures must exist as Uniforms/Uniform_1 up to Uniform_maxSize. Each change
		// also saves the number, and destroys the copy the last change made.
		Destroy(uniformTexture);
		playerMat.mainTexture = uniformTexture = Instantiate(Resources.Load("Uniforms/Uniform_"+colorType))as Texture2D;
		
		GameConstants.setUniformNumber(colorType);
		// Resetting the rotation before RotateTo makes each change replay the same turn of the
		// model to y 180 over one second.
		myPlayer.transform.rotation = Quaternion.Euler(0,360,0);
		iTween.RotateTo(myPlayer.gameObject,iTween.Hash("x",0,"y",180,"z",0,"Time",1,"isLocal",true,"ignoretimescale",true));
	}
}
