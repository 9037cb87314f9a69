/*
 * Drives the player customization screen: choosing the club from the team list, buying performance
 * levels, and picking skin, shirt and shoe textures for shared materials. Start loads the saved
 * team, gym values and look choices, shows the main widget with uniform pack 1 and draws the
 * performance row. The skin, uniform and shoes buttons set the static customMenuState and open the
 * edit widget. ItemButtonClicked then uses that state to choose which material and saved setting a
 * numbered button changes. Other buttons leave for the look item, team selection or back targets
 * by creating another menu or loading a scene.
 */
using UnityEngine;

public class playerCustomizationSelectionmenu : MonoBehaviour {

	public UILabel clubName;
	private string name;
	public Material playerShirt, playerShort,playerSkin,playerShoes;
	public GameObject mainWidget,editWidget,skinWidget,uniformWidget,shoesWidget;
	public GameObject uniformPack1, uniformPack2;
	
	public enum customPlayerMenuState
	{
		NONE,
		SKIN_MENU,
		UNIFORM_MENU,
		SHOES_MENU,
	}

	private int number=1;
	private int indexOfTeam1 = 1;
	private string country;
	public UISprite team1Logo;
	private string[] arrayOfTeamLogo;
	
	/// <summary>
	/// Static, so it stays set across instances; while it is NONE, item buttons change nothing.
	/// </summary>
	public static customPlayerMenuState customMenuState;
	private int buttonNumber;
	
		
	void Start () {
		GameConstants.loadMySelectedTeam();
		arrayOfTeamLogo = ControllerScript.getArrayOfTopInternationalTeams;
		indexOfTeam1 =  ControllerScript.team1;
		team1Logo.spriteName = ControllerScript.team1Name;
		GameConstants.loadAllPlayerGymValues();
		mainWidget.SetActive(true);
		editWidget.SetActive(false);
		skinWidget.SetActive(false);
		uniformWidget.SetActive(false);
		shoesWidget.SetActive(false);
		uniformPack1.SetActive(true);
		uniformPack2.SetActive(false);
		clubName.text = ControllerScript.team1Name;
		MenuManager.state = MenuManager.MenuState.PLAYER_CUSTOM_MENU;
		// This menu's own state enum is separate from editPlayerMenuListener's; here the other
		// menu's state is reset to its main state.
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
		// Each material gets the texture whose number was saved; ItemButtonClicked saves the same
		// numbers, so a choice reappears on the next visit.
		playerShirt.mainTexture = Resources.Load("Textures/Leagues/Shirts/Shirt_"+GameConstants.loadPlayerShirt())as Texture2D;
		playerSkin.mainTexture= Resources.Load("Textures/Skins/Skin_"+GameConstants.loadPlayerSkin())as Texture2D;
		playerShoes.mainTexture= Resources.Load("Textures/Shoes/Shoe_"+GameConstants.loadPlayerShoes())as Texture2D;
		
		player_current_performance.text = ""+GameConstants.PLAYER_PERFORMANCE_VALUE+"%";
		currentPerformance.value = (GameConstants.PLAYER_PERFORMANCE_VALUE/100f);
		// Same rule as the buy button: below 90 the next slider is one level ahead and the price
		// comes from index value/10+1; at 90 the buy row is destroyed.
		if(GameConstants.PLAYER_PERFORMANCE_VALUE!=90f)
		{
			nextPerformance.value = (GameConstants.PLAYER_PERFORMANCE_VALUE/100f)+0.1f;
			buyPerformanceLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[((int)GameConstants.PLAYER_PERFORMANCE_VALUE/10) +1];
			
		}
		else
		{
			Destroy(buyPerformanceLabel.gameObject.transform.parent.gameObject);
		}
	}
	
	/// <summary>
	/// Moves to the next team with wrap-around, never using index 0: with 10 entries, index 9 goes
	/// to 10 and wraps to 1. The choice is written to ControllerScript, tournaments are reset and
	/// the club name is saved under the clubName key.
	/// </summary>
	public void downTeamClicked()
	{
		if(++indexOfTeam1>=arrayOfTeamLogo.Length)
		{
			indexOfTeam1 = 1;
		}
		team1Logo.spriteName = ControllerScript.getArrayOfTopInternationalTeams[indexOfTeam1];
		ControllerScript.team1 = indexOfTeam1;
		ControllerScript.team1Name = team1Logo.spriteName;
		// The logo is collapsed to zero scale so the ScaleTo call grows it back in.
		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f));
		GameConstants.resetTournaments();
		clubName.text = ControllerScript.team1Name;
		PlayerPrefs.SetString("clubName",ControllerScript.team1Name);
	}
	
	public void upTeamClicked()
	{
		// Moves back within the same range: index 1 goes to 0 and wraps to Length-1.
		if(--indexOfTeam1<1)
		{
			indexOfTeam1 = arrayOfTeamLogo.Length-1;
		}
		team1Logo.spriteName = ControllerScript.getArrayOfTopInternationalTeams[indexOfTeam1];
		ControllerScript.team1 = indexOfTeam1;
		ControllerScript.team1Name = team1Logo.spriteName;
		team1Logo.gameObject.transform.localScale = new Vector3(0,0,0);
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f,"EaseType","easeOutBounce"));
		GameConstants.resetTournaments();
		clubName.text = ControllerScript.team1Name;
		PlayerPrefs.SetString("clubName",ControllerScript.team1Name);
	}
	
	public UILabel buyPerformanceLabel;
	public UILabel player_current_performance;
	public void increasePerformanceButton()
	{
		// Buys one level while performance is under 90 and the balance covers the price at index
		// value/10+1; 50 costs playerGymUpgradeLevel[6] and becomes 60.
		if(GameConstants.PLAYER_PERFORMANCE_VALUE<90 && GameConstants.getCoins()>=itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_PERFORMANCE_VALUE/10)+1])
		{
			GameConstants.updateCoins( GameConstants.getCoins()- itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_PERFORMANCE_VALUE/10)+1]);
			GameConstants.PLAYER_PERFORMANCE_VALUE +=10;
			
			if(GameConstants.PLAYER_PERFORMANCE_VALUE>=90)
			{
				Destroy(buyPerformanceLabel.gameObject.transform.parent.gameObject);
			}
			iTween.ScaleFrom(player_current_performance.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce"));
			iTween.ScaleTo(player_current_performance.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.3f,"ignoretimescale",true,"EaseType","easeOutBounce","delay",0.4f));
			player_current_performance.text =  ""+GameConstants.PLAYER_PERFORMANCE_VALUE+"%";
			currentPerformance.value = (GameConstants.PLAYER_PERFORMANCE_VALUE/100f);
			// updateCoins here only refreshes the header, so the label and sliders are set
			// directly in this method.
			updateCoins();
			GameConstants.setPerformance();
			GameConstants.loadAllPlayerGymValues();
			// Going from 70 to 80 moves the next slider from about 0.8 to 0.9 and shows price
			// index 9; on the purchase to 90 it is already 0.9, so no later price is looked up.
			if(nextPerformance.value<0.9f)
			{
				nextPerformance.value = (GameConstants.PLAYER_PERFORMANCE_VALUE/100f)+0.1f;
				buyPerformanceLabel.text = ""+itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_PERFORMANCE_VALUE/10)+1];
			}  
		}
		else
		{
			// Shortfall handed on through GameConstants.neededCoins by insufficientAmountPopUp.
			difference = itemsPriceMenu.playerGymUpgradeLevel[(int)(GameConstants.PLAYER_PERFORMANCE_VALUE/10) +1]-GameConstants.getCoins();
			
			insufficientAmountPopUp();
		}
	}
	
	
	private int difference;
	public UISlider currentPerformance, nextPerformance;
	void insufficientAmountPopUp(){
		GameConstants.neededCoins = difference;
		
		// The handler is added to a static event once, however often the dialog opens. Confirm
		// removes it, and so does this menu's destroy when the dialog was closed another way.
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent(AlertDialogConfirmButtonClicked);
		
		InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
		AlertDialogManager.enableCloseButton = true;
		// The dialog prefab is loaded from Resources here, while the gym menu uses the
		// InstantiateMenuManager instance field.
		Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
	}
	
	void AlertDialogConfirmButtonClicked()
	{
		Debug.Log("onclick Event recieved in button listener");
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
	
	void OnDestroy()
	{
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}
	
	private void updateCoins()
	{
		GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();		
	}
	
	public void ItemButtonClicked(GameObject buttonClicked)
	{
		// Item buttons must be named with a number; int.Parse throws on any other name.
		buttonNumber = int.Parse(buttonClicked.name);
		if(customMenuState == customPlayerMenuState.SKIN_MENU){
			playerSkin.mainTexture = Resources.Load("Textures/Skins/Skin_"+buttonNumber)as Texture2D;		
			GameConstants.savePlayerSkin(buttonNumber);
		}
		else if(customMenuState == customPlayerMenuState.UNIFORM_MENU)
		{
			// With the second pack shown, button numbers shift by six, so button 3 selects
			// Shirt_9; the saved number gets the same shift, so Start loads the same shirt.
			if(uniformPack2.activeInHierarchy)
			{
				playerShirt.mainTexture = Resources.Load("Textures/Leagues/Shirts/Shirt_"+(buttonNumber+6))as Texture2D;	
			}
			else
			{
				playerShirt.mainTexture = Resources.Load("Textures/Leagues/Shirts/Shirt_"+buttonNumber)as Texture2D;	
			}
			
			GameConstants.savePlayerShirt(uniformPack2.activeInHierarchy ? buttonNumber+6 : buttonNumber);
		}
		else if(customMenuState == customPlayerMenuState.SHOES_MENU)
		{
			playerShoes.mainTexture = Resources.Load("Textures/Shoes/Shoe_"+buttonNumber)as Texture2D;	
			GameConstants.savePlayerShoes(buttonNumber);
		}
	}
	
	/// <summary>
	/// Each of the three item buttons shows the edit widget with only its own item widget and sets
	/// the state ItemButtonClicked reads.
	/// </summary>
	public void skinButtonClicked()
	{
		customMenuState = customPlayerMenuState.SKIN_MENU;
		mainWidget.SetActive(false);
		editWidget.SetActive(true);
		skinWidget.SetActive(true);
		uniformWidget.SetActive(false);
		shoesWidget.SetActive(false);
	}
	
	public void shoesButtonClicked()
	{
		customMenuState = customPlayerMenuState.SHOES_MENU;
		mainWidget.SetActive(false);
		editWidget.SetActive(true);
		skinWidget.SetActive(false);
		uniformWidget.SetActive(false);
		shoesWidget.SetActive(true);
	}
	
	public void uniformButtonClicked()
	{
		customMenuState = customPlayerMenuState.UNIFORM_MENU;
		mainWidget.SetActive(false);
		editWidget.SetActive(true);
		skinWidget.SetActive(false);
		uniformWidget.SetActive(true);
		shoesWidget.SetActive(false);			
	}
	
	public void lookItemButtonClicked(GameObject buttonClicked)
	{
		// The look item buttons are named after the item menu they open: GLOVE_MENU, BEARD_MENU, HAIR_MENU...
		editPlayerMenuListener.customMenuState = (editPlayerMenuListener.customPlayerMenuState)System.Enum.Parse(typeof(editPlayerMenuListener.customPlayerMenuState), buttonClicked.name);
		Instantiate(Resources.Load("Menus/PostCustomizationMenu"));
		// The root is destroyed once the next menu has been created.
		Destroy(transform.root.gameObject);
	}
	
	/// <summary>
	/// Returns to the main widget and sets the state to NONE, so item buttons stop changing
	/// anything until another item menu opens.
	/// </summary>
	public void okButtonClicked()
	{
		customMenuState = customPlayerMenuState.NONE;
		mainWidget.SetActive(true);
		editWidget.SetActive(false);
		skinWidget.SetActive(false);
		uniformWidget.SetActive(false);
		shoesWidget.SetActive(false);	
	}
	
	public void teamSelectionButtonClicked()
	{
		Instantiate(Resources.Load("Menus/RegionTeamSelectionMenu"));
		Destroy(transform.root.gameObject);
	}
	
	public void backButtonClicked()
	{
		// Runs on every path, including when only the edit widget is closed.
		ControllerScript.playedFirstTime();	
		
		if(GameObject.FindGameObjectWithTag("Header")!=null){
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}
		
		// An open edit widget is closed first and the method stops there; the menu is left only
		// from the main widget. The versus sub-state is tested before the game mode, and quick
		// match returns the same way as versus.
		if(editWidget.activeInHierarchy)
		{
			editWidget.SetActive(false);
			mainWidget.SetActive(true);
		}
		else if(MenuManager.subState==MenuManager.SubMenuState.VERSUS)
		{
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			ControllerScript.LoadMainMenuScene();
		}
		
		else if(GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH )
		{
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			ControllerScript.LoadMainMenuScene();
		}
		else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT )
		{
			// Tournament mode replaces this menu with a main menu in the current scene instead of
			// loading a scene.
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			Instantiate(InstantiateMenuManager.instance.mainMenu);
			Destroy(transform.root.gameObject);
		}
		else if(GameModeManager.mode == GameModeManager.GameMode.TRAINING )
		{
			ControllerScript.LoadTrainingScene();
		}
		
		else
		{
			MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			ControllerScript.LoadMainMenuScene();
		}
	}
	/// <summary>
	/// Swaps which shirt pack is shown; ItemButtonClicked reads the second pack's activeInHierarchy
	/// to decide the six-number shift.
	/// </summary>
	public void uniformPackButton()
	{
		if(!uniformPack2.activeInHierarchy)
		{
			uniformPack2.SetActive(true);
			uniformPack1.SetActive(false);
		}
		else
		{
			uniformPack1.SetActive(true);
			uniformPack2.SetActive(false);
		}
	}
	
}
