/*
 * Drives one player-customization sub-menu, whose category (gloves, beard, hair, moustache,
 * shorts, skin or tattoo) comes from the static customMenuState. Awake finds the menu player and
 * spawns that category's item pack under parentPrefab. It then fills the price labels and removes
 * entries already unlocked, and Start snapshots the saved choices. Clicking an item previews it by
 * swapping a texture or respawning the player, and sets up the buy button. Back saves the
 * previewed choice and cancel restores the snapshot; both reopen the customization menu and
 * destroy this menu's root.
 */
using UnityEngine;

public class editPlayerMenuListener:MonoBehaviour
{

	/// <summary>
	/// Must hold the category before Awake runs, since Awake reads it to pick the pack. Back resets
	/// it to MAIN_CUSTOMMENU_STATE.
	/// </summary>
	public static customPlayerMenuState customMenuState;
	
	public static PostMenuState state;

	public enum PostMenuState  
	{
		TRUE,
		FALSE
	}
	
	public enum customPlayerMenuState  
	{
		MAIN_CUSTOMMENU_STATE,
		GLOVE_MENU,
		MOUSTACHE_MENU,
		BEARD_MENU,
		SKIN_MENU,
		HAIR_MENU,
		SHORTS_MENU,
		TATTOO_MENU
	}
	public GameObject parentPrefab;
	/// <summary>
	/// The item pack spawned in Awake; makeParent reparents it under parentPrefab.
	/// </summary>
	private GameObject childPrefab;





	private GameObject LeftHand;
	private GameObject RightHand;
	private GameObject item;
	private GameObject leftGlove;
	private GameObject rightGlove;
	private GameObject PlayerHead;
	private GameObject Player;
	
	public GameObject skinMenuItems;


	private int difference;

	/// <summary>
	/// Beard, moustache, hair, glove, shorts, skin and tattoo selections are snapshotted in Start.
	/// cancelButtonClicked writes them back, undoing any preview.
	/// </summary>
	private string beard;

	private string moustache;

	private string hair;

	private string gloveTextures;
	
	private string shortTextures;
	
	private string skinTextures;
	
	private string tatoosTextures;

	
	public Material OwnPlayerGlovesMaterial;
	
	public Material OwnPlayerBodyMaterial;
	
	public Material OwnPlayerTattooMaterial;
	
	public Material OwnPlayerShortsMaterial;
	
	/// <summary>
	/// Label i-1 belongs to item number i. Its parent object is that item's entry, which is
	/// destroyed once the item is unlocked.
	/// </summary>
	public UILabel[] itemPrices;
	public UILabel[] skinPrices;
	public UILabel buyButtonPriceLabel;
	public GameObject buyButtonWidget;
	public GameObject colorPickerWidget;
	/// <summary>
	/// Set when the menu leaves through back or cancel, so that OnDisable does not run cancel
	/// again. OnDisable clears it.
	/// </summary>
	private bool isCancelButtonClicked;
	/// <summary>
	/// Set by the default reset and cleared by an item click. While it is set, back does not store
	/// buttonNumber.
	/// </summary>
	private bool isResetButtonClicked;
	/// <summary>
	/// Prefix of the unlock key for the open category; for example, "Beard_" plus item 3 gives
	/// "Beard_3".
	/// </summary>
	private string key ;
	/// <summary>
	/// Item number parsed from the clicked button's name. It stays 0 until an item is clicked, and
	/// back treats 0 as no choice.
	/// </summary>
	private int buttonNumber;
	private int currentItemPrice;

	private GameObject header;
	
	void Start ()
	{
		MenuManager.state = MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU;
		state = PostMenuState.TRUE;
		buyButtonWidget.SetActive(false);
		// Cached because back and exit use it to re-enable the home button, which is disabled here
		// while the menu is open.
		header = GameObject.FindGameObjectWithTag("Header");
		header.GetComponent<HeaderMenuListener>().disableHomeButton();
	

		// Taken before any item click, so these hold the values saved when the menu opened.
		beard = GameConstants.getBeard ();
		moustache = GameConstants.getMoustache ();
		hair = GameConstants.getHair ();

		gloveTextures = GameConstants.getGloves ();
		shortTextures = GameConstants.getShorts ();
		skinTextures = GameConstants.getSkin ();
		tatoosTextures = GameConstants.getTattoo ();
		
		print("Skin Color: "+skinTextures);
	}
	
	/// <summary>
	/// Looks up the menu player and the tagged head and hands, then builds the pack for the
	/// category in customMenuState.
	/// </summary>
	void Awake(){
		PlayerHead = GameObject.FindGameObjectWithTag ("PlayerHead");
		LeftHand = GameObject.FindGameObjectWithTag ("leftHand");
		RightHand = GameObject.FindGameObjectWithTag ("rightHand");
		
		PlayerHead = GameObject.FindGameObjectWithTag ("PlayerHead");

		Player = GameObject.FindGameObjectWithTag("MyPlayer");

		if (customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
			key = "Glove_";
			colorPickerWidget.SetActive(false);
			
			childPrefab = Instantiate(Resources.Load("SubMenus/GlovePack")) as GameObject; 
				
			// Gloves play idle_1, while every other category plays idle.
			Player.GetComponent<Animation>().Play("idle_1");

			makeParent ();
			
			// Label i shows glovePrice[i]. The entry of item i (label i-1) is destroyed when
			// "Glove_i" is unlocked, and the shared loop below repeats that check.
			for(int i=1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.glovePrice[i];
				if(GameConstants.isItemUnlocked(key+i) ==true)
				{
					Destroy(itemPrices[i-1].gameObject.transform.parent.gameObject);
				}
			}
		}
		else if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
			key = "Beard_";
			colorPickerWidget.SetActive(true);
			Player.GetComponent<Animation>().Play("idle");

			childPrefab = Instantiate(Resources.Load("SubMenus/BeardPack")) as GameObject; 

			makeParent ();
			
			for(int i=1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.beardPrice[i];

			}
		}
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
			key = "Hair_";
			colorPickerWidget.SetActive(true);
			Player.GetComponent<Animation>().Play("idle");

			childPrefab = Instantiate(Resources.Load("SubMenus/HairsPack")) as GameObject; 
			
			makeParent ();
			
			for(int i=1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.hairPrice[i];
	
			}
		}
		
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			key = "Moustache_";
			colorPickerWidget.SetActive(true);
			Player.GetComponent<Animation>().Play("idle");

			childPrefab = Instantiate(Resources.Load("SubMenus/MoustachePack")) as GameObject; 
			
			makeParent ();
			
			for(int i=1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.moustachePrice[i];

			}
		}
		else if (customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			key = "Short_";
			colorPickerWidget.SetActive(false);

			childPrefab = Instantiate(Resources.Load("SubMenus/ShortsPack")) as GameObject; 

			Player.GetComponent<Animation>().Play("idle");

			makeParent ();
			
			for(int i=1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.shortsPrice[i];
	
			}
		}
		else if(customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			// Skin uses its own skinMenuItems group and skinPrices labels instead of itemPrices.
			skinMenuItems.SetActive(true);
			key = "Skin_";
			colorPickerWidget.SetActive(false);
			childPrefab = Instantiate(Resources.Load("SubMenus/SkinColorPack")) as GameObject; 
			Player.GetComponent<Animation>().Play("idle");


			makeParent ();
			
			for(int i=1;i<skinPrices.Length;i++)
			{
				skinPrices[i].text = ""+itemsPriceMenu.skinPrice[i];
			}
		}
		else if (customMenuState == customPlayerMenuState.TATTOO_MENU)
		{
			key = "Tattoo_";
			colorPickerWidget.SetActive(false);

			childPrefab = Instantiate(Resources.Load("SubMenus/TattooPack")) as GameObject; 
			Player.GetComponent<Animation>().Play("idle");


			makeParent ();
			
			for(int i=1;i<itemPrices.Length;i++)
			{
				itemPrices[i].text = ""+itemsPriceMenu.tattoosPrice[i];
			}
		}

		// For the chosen key, destroys each unlocked item's entry; item i maps to label i-1, so i
		// runs from 1 to Length. For example, with key "Hair_" and "Hair_2" unlocked,
		// itemPrices[1]'s parent is removed.
		for(int i=1;i<=itemPrices.Length;i++)
		{

			if(GameConstants.isItemUnlocked(key+i) ==true)
			{
				Destroy(itemPrices[i-1].gameObject.transform.parent.gameObject);
			}
			
		}
		
		// Same unlock check over the skin labels, using the same key.
		for(int i=1;i<=skinPrices.Length;i++)
		{
			if(GameConstants.isItemUnlocked(key+i) ==true)
			{
				Destroy(skinPrices[i-1].gameObject.transform.parent.gameObject);
			}
			
		}
	}


	
	/// <summary>
	/// Commits the last previewed item as the saved choice, unless a reset came after it or nothing
	/// was clicked, then returns to the customization menu.
	/// </summary>
	public void backButtonClicked()
	{

		if(isResetButtonClicked == false && buttonNumber != 0)
		{
			if (customMenuState == customPlayerMenuState.BEARD_MENU)
			{
				GameConstants.setBeard("Beard_"+buttonNumber);
			}
			else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
			{
				GameConstants.setMoustache("Mustache_"+buttonNumber);
			}
			else if (customMenuState == customPlayerMenuState.HAIR_MENU)
			{
				GameConstants.setHair("Hair_"+buttonNumber);
				
				print("Hairs: "+GameConstants.getHair());
			}
			else if (customMenuState == customPlayerMenuState.SHORTS_MENU)
			{
				// Shorts, gloves, skin and tattoo store only the number, while beard, moustache
				// and hair store a prefixed name.
				GameConstants.setShorts(""+buttonNumber);
			}
			else if (customMenuState == customPlayerMenuState.GLOVE_MENU)
			{
				GameConstants.setGloves(""+buttonNumber);
			}
		 
			else if (customMenuState == customPlayerMenuState.SKIN_MENU)
			{
				GameConstants.setSkin(""+buttonNumber);
			}
			
			else if (customMenuState == customPlayerMenuState.TATTOO_MENU)
			{
				GameConstants.setTattoo(""+buttonNumber);
			}
		}
		customMenuState = customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
		
		// Marks a deliberate exit, so OnDisable, which runs when the root is destroyed, skips the
		// cancel path.
		isCancelButtonClicked = true;

		Instantiate(Resources.Load("Menus/PlayerCustomizationMenu"));
		header.GetComponent<HeaderMenuListener>().enableHomeButton();
		Destroy (transform.root.gameObject);
	
	}
	
	/// <summary>
	/// Attaches childPrefab under parentPrefab and resets its local transform, so the pack sits at
	/// the parent's origin at unit scale with no rotation.
	/// </summary>
	public void makeParent(){

		childPrefab.transform.parent = parentPrefab.transform; 

		childPrefab.transform.localScale = new Vector3  (1f,1f,1f);
		childPrefab.transform.localPosition = new Vector3  (0,0,0);
		childPrefab.transform.localRotation = Quaternion.Euler(0,0,0);
	}
	

	
	/// <summary>
	/// Button objects are named by item number, and int.Parse throws if a name is not an integer.
	/// The price is read at index number-1 and the category's SetupMyPlayerScript field is set. The
	/// preview is applied before the buy button is updated.
	/// </summary>
	public void ItemButtonClicked(GameObject buttonClicked)
	{
		buttonNumber = int.Parse(buttonClicked.name);
		isResetButtonClicked = false;
		if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
			// For example, clicking button "3" reads beardPrice[2].
			currentItemPrice = itemsPriceMenu.beardPrice[buttonNumber-1];
			SetupMyPlayerScript.beardNo = buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			currentItemPrice = itemsPriceMenu.moustachePrice[buttonNumber-1];
			SetupMyPlayerScript.moustacheNo = buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
			currentItemPrice = itemsPriceMenu.hairPrice[buttonNumber-1];
			SetupMyPlayerScript.hairNo = buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}
		else if (customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
			currentItemPrice = itemsPriceMenu.glovePrice[buttonNumber-1];
			// Gloves only swap the shared material texture; the player is not respawned.
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.gloveNo = buttonNumber;
			setBuyButtonValues();
		}
		else if (customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			currentItemPrice = itemsPriceMenu.shortsPrice[buttonNumber-1];
			OwnPlayerShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.shortNo = buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}
		else if (customMenuState == customPlayerMenuState.TATTOO_MENU)
		{
			currentItemPrice = itemsPriceMenu.tattoosPrice[buttonNumber-1];
			OwnPlayerTattooMaterial.mainTexture = Resources.Load("Textures/BodyTattoos/BodyTattoos_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.tattooNo = buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}
		else if (customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			currentItemPrice = itemsPriceMenu.skinPrice[buttonNumber-1];
			OwnPlayerBodyMaterial.mainTexture = Resources.Load("Textures/SkinColor/Skin_"+ buttonNumber) as Texture2D;
			SetupMyPlayerScript.skinNo = buttonNumber;
			reInstantiatePlayer();
			setBuyButtonValues();
		}
		
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, and the new player is spawned 0.1 s later.
	/// Invoke calls instantiatePlayer by its name string, so renaming that method breaks this call.
	/// </summary>
	private void reInstantiatePlayer()
	{
		Destroy(GameObject.FindGameObjectWithTag("MyPlayer"));
		Invoke("instantiatePlayer",0.1f);
	}
	
	void instantiatePlayer()
	{
		GameObject player = Instantiate(Resources.Load("Prefabs/Player_Menu")) as GameObject;	
		player.GetComponent<Animation>().Play("idle");
		iTween.RotateAdd(player,iTween.Hash("y",360,"Time",4f));
	}
	
	void resetPlayerForPlacement()
	{
		
	}
	
	/// <summary>
	/// Restores the category's value from the Start snapshot, reloading the texture for
	/// texture-based categories, and respawns the player. It leaves through exitButtonClicked after
	/// 0.2 s, so the 0.1 s respawn runs before this object is destroyed.
	/// </summary>
	public void cancelButtonClicked()
	{
	
		// Set first, so the OnDisable triggered by the later destroy does not call this method
		// again.
		isCancelButtonClicked = true;
		
		MenuManager.state = MenuManager.MenuState.CUSTOMIZE_MENU;
		
		if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
			GameConstants.setBeard(beard);
		}
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			GameConstants.setMoustache(moustache);
		}
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
			GameConstants.setHair(hair);
		}
		else if (customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_"+ gloveTextures) as Texture2D;
			GameConstants.setGloves(gloveTextures);
		}
		else if (customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			OwnPlayerShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+ shortTextures) as Texture2D;
			GameConstants.setShorts(shortTextures);
		}
		else if (customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			OwnPlayerBodyMaterial.mainTexture = Resources.Load("Textures/SkinColor/Skin_"+ skinTextures) as Texture2D;
			GameConstants.setSkin(skinTextures);
		}
		else if (customMenuState == customPlayerMenuState.TATTOO_MENU)
		{
			OwnPlayerTattooMaterial.mainTexture = Resources.Load("Textures/BodyTattoos/BodyTattoos_"+ tatoosTextures) as Texture2D;
			GameConstants.setTattoo(tatoosTextures);
		}

		reInstantiatePlayer();
		
		Invoke("exitButtonClicked",0.2f);
	}
	
	/// <summary>
	/// Invoked by name from cancelButtonClicked.
	/// </summary>
	void exitButtonClicked()
	{
		Instantiate(Resources.Load("Menus/PlayerCustomizationMenu"));
		header.GetComponent<HeaderMenuListener>().enableHomeButton();
		Destroy (transform.root.gameObject);
	}
	
	/// <summary>
	/// Returns the open category to its default. Beard, moustache and hair are removed from the
	/// player and saved as empty, and gloves, shorts and skin go back to item 1. A tattoo is
	/// replaced by texture 0 only if one was saved when the menu opened. The buy button is then
	/// hidden.
	/// </summary>
	public void defaultResetButtonClicked()
	{
		print("Default reset");
		isResetButtonClicked = true;
		
		if (customMenuState == customPlayerMenuState.BEARD_MENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("Beard"));
			GameConstants.setBeard("");
		}
		else if (customMenuState == customPlayerMenuState.MOUSTACHE_MENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("Moustache"));
			GameConstants.setMoustache("");
			
			print("Get Mustache: "+GameConstants.getMoustache());

		}
		else if (customMenuState == customPlayerMenuState.HAIR_MENU)
		{
			Destroy(GameObject.FindGameObjectWithTag("Hair"));
			GameConstants.setHair("");
		}
		
		else if (customMenuState == customPlayerMenuState.GLOVE_MENU)
		{
			OwnPlayerGlovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_"+ 1) as Texture2D;
			GameConstants.setGloves(""+1);
		}
		else if (customMenuState == customPlayerMenuState.SHORTS_MENU)
		{
			OwnPlayerShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+ 1) as Texture2D;
			GameConstants.setShorts(""+1);
		}
		else if (customMenuState == customPlayerMenuState.SKIN_MENU)
		{
			OwnPlayerBodyMaterial.mainTexture = Resources.Load("Textures/SkinColor/Skin_"+ 1) as Texture2D;
			GameConstants.setSkin(""+1);
			
		}
		else if (customMenuState == customPlayerMenuState.TATTOO_MENU)
		{

			// tatoosTextures is the Start snapshot, so this checks the value saved at opening, not
			// the current preview.
			if(tatoosTextures!="")
			{
				
				OwnPlayerTattooMaterial.mainTexture = Resources.Load("Textures/BodyTattoos/BodyTattoos_"+ 0) as Texture2D;
		
				GameConstants.setTattoo(""+0);
			}
			
		}
		
		buyButtonWidget.SetActive(false);
		
	}
	
	
	
	/// <summary>
	/// With enough coins, removes the item's entry (label buttonNumber-1 in the category's list),
	/// deducts the price, unlocks key plus number and refreshes the header coins. Otherwise it
	/// stores the shortfall in neededCoins and opens the insufficient-amount dialog. For example,
	/// 120 coins against a price of 150 gives neededCoins = 30.
	/// </summary>
	public void buyButtonClicked()
	{
		if(GameConstants.getCoins() >= currentItemPrice)
		{
			Destroy((customMenuState == customPlayerMenuState.SKIN_MENU ? skinPrices : itemPrices)[buttonNumber-1].gameObject.transform.parent.gameObject);
			GameConstants.updateCoins(GameConstants.getCoins() - currentItemPrice);
			
			GameConstants.unlockItem(key + ""+buttonNumber);

			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			buyButtonWidget.SetActive(false);
		
		}
		else
		{
			
			GameConstants.neededCoins= currentItemPrice - GameConstants.getCoins();
			// Removing the handler before adding it keeps it attached only once after repeated
			// failed buys, since removing an absent delegate does nothing.
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent 
			(AlertDialogConfirmButtonClicked);
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent 
			(AlertDialogConfirmButtonClicked);
			
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			AlertDialogManager.enableCloseButton =true;
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
		}
	}
	
	/// <summary>
	/// Detaches itself after the first confirm.
	/// </summary>
	private void AlertDialogConfirmButtonClicked()
	{
		Debug.Log ("onclick Event recieved in button listener");
		
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent 
			(AlertDialogConfirmButtonClicked);
	}
	
	/// <summary>
	/// Always writes the price to the label first. The buy button is shown only for an item that is
	/// still locked and is not number 1.
	/// </summary>
	private void setBuyButtonValues()
	{
		buyButtonPriceLabel.text = ""+currentItemPrice;
		if(GameConstants.isItemUnlocked(key+""+buttonNumber) == true)
		{
			buyButtonWidget.SetActive(false);
		}
		else if(buttonNumber == 1)
		{
			buyButtonWidget.SetActive(false);
		}
		else
		{
			buyButtonWidget.SetActive(true);
		}
		
	}

	
	void OnApplicationPause()
	{
		Debug.Log("Pause Function called ...");
	}

	/// <summary>
	/// If the menu is disabled without back or cancel having run, this rolls back the previews
	/// through cancelButtonClicked. The flag is then cleared.
	/// </summary>
	void OnDisable()
	{
		Debug.Log("Disable Function from Post customization Menu");
		if(!isCancelButtonClicked)
		{
			Debug.Log("Disable Function called due to to force exit.");
			cancelButtonClicked();		
		}
		isCancelButtonClicked = false;
	}

	/// <summary>
	/// Detaches the dialog handler, so the static event keeps no reference to this destroyed
	/// listener.
	/// </summary>
	void OnDestroy()
	{
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent 
			(AlertDialogConfirmButtonClicked);
	}
}
