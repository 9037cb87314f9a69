/*
 * Dresses the player's model when the scene starts by attaching head-item prefabs under the object
 * tagged PlayerHead and setting textures on four shared materials. Saved choices come from
 * GameConstants as prefab names, where an empty string means no item. In PLAYER_POSTCUSTOM_MENU,
 * the item for the active sub-menu is taken from the matching static index instead, so a preview
 * shows the candidate while the other items stay as saved. Everything runs once in Start, so the
 * static indices must be set before this object starts.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class SetupMyPlayerScript : MonoBehaviour {
    
	GameObject PlayerHead;
	GameObject childPrefab;
	GameObject LeftHand;
	GameObject RightHand;
	
	string beard;
	string moustache;
	string hair;
	string leftGloves;
	string rightGloves;

	/// <summary>
	/// Indices of the candidate items chosen in the customization sub-menus; each becomes a suffix
	/// in a resource path such as Prefabs/Beard/Beard_2.
	/// </summary>
	public static int beardNo;
	public static int moustacheNo;
	public static int hairNo;
	public static int gloveNo;
	public static int skinNo;
	public static int tattooNo;
	public static int shortNo;

	/// <summary>
	/// Shared material assets; assigning mainTexture changes every renderer that uses them.
	/// </summary>
	public Material OwnPlayerGlovesMaterial;
	public Material OwnPlayerBodyMaterial;
	public Material OwnPlayerTattooMaterial;
	public Material OwnPlayerShortsMaterial;

	// Use this for initialization
	void Start ()
	{
		// Every head item below is parented to this object, so it moves with the head.
		PlayerHead = GameObject.FindGameObjectWithTag("PlayerHead");
		
		beard 			= GameConstants.getBeard();
		moustache 		= GameConstants.getMoustache();
		hair 			= GameConstants.getHair();

		if(MenuManager.state == MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
		{
			GameObject instantiated;

			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU)
			{
				// The candidate beard is loaded by number, e.g. beardNo 3 loads
				// Prefabs/Beard/Beard_3; the saved moustache and hair are then added by name so
				// the preview shows the whole head.
				instantiated = Instantiate (Resources.Load("Prefabs/Beard/Beard_"+beardNo)) as GameObject;
				instantiated.transform.parent = PlayerHead.transform;

				if(moustache != string.Empty)
				{
					instantiated = Instantiate (Resources.Load("Prefabs/Mustache/"+moustache)) as GameObject;
					instantiated.transform.parent = PlayerHead.transform;
				}
				if(hair != string.Empty)
				{
					instantiated = Instantiate (Resources.Load("Prefabs/Hair/"+hair)) as GameObject;
					instantiated.transform.parent = PlayerHead.transform;
				}
			}
			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU)
			{
				// Same pattern, with the moustache as the candidate and the beard and hair taken
				// from their saved names.
				instantiated = Instantiate (Resources.Load("Prefabs/Mustache/Mustache_"+moustacheNo)) as GameObject;
				instantiated.transform.parent = PlayerHead.transform;

				if(beard != string.Empty)
				{
					instantiated = Instantiate (Resources.Load("Prefabs/Beard/"+beard)) as GameObject;
					instantiated.transform.parent = PlayerHead.transform;
				}
				if(hair != string.Empty)
				{
					instantiated = Instantiate (Resources.Load("Prefabs/Hair/"+hair)) as GameObject;
					instantiated.transform.parent = PlayerHead.transform;
				}
			}
			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU)
			{
				// Same pattern, with the hair as the candidate.
				instantiated = Instantiate (Resources.Load("Prefabs/Hair/Hair_"+hairNo)) as GameObject;
				instantiated.transform.parent = PlayerHead.transform;

				if(beard != string.Empty)
				{
					instantiated = Instantiate (Resources.Load("Prefabs/Beard/"+beard)) as GameObject;
					instantiated.transform.parent = PlayerHead.transform;
				}
				if(moustache != string.Empty)
				{
					instantiated = Instantiate (Resources.Load("Prefabs/Mustache/"+moustache)) as GameObject;
					instantiated.transform.parent = PlayerHead.transform;
				}
			}

			// Texture sub-menus swap only the one material for the candidate; the file name
			// carries the index, e.g. gloveNo 2 loads Textures/Gloves/gloves_2.
			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU)
			{
				OwnPlayerGlovesMaterial.mainTexture = (Resources.Load ("Textures/Gloves/gloves_"+gloveNo ) as Texture2D);
			}
			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU)
			{
				OwnPlayerShortsMaterial.mainTexture = (Resources.Load ("Textures/Shorts/Shorts_"+shortNo) as Texture2D);
			}
			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU)
			{
				OwnPlayerTattooMaterial.mainTexture = (Resources.Load ("Textures/BodyTattoos/BodyTattoos_"+tattooNo ) as Texture2D);
			}
			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SKIN_MENU)
			{
                OwnPlayerBodyMaterial.mainTexture = (Resources.Load ("Textures/SkinColor/Skin_"+skinNo ) as Texture2D);
			}
			// No head item is being edited in these four sub-menus, so all three saved head items
			// are restored as they are.
			if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU ||
			   editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU ||
			   editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU ||
			   editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SKIN_MENU )
			{
					if(beard != string.Empty)
					{
						instantiated = Instantiate (Resources.Load("Prefabs/Beard/"+beard)) as GameObject;
						instantiated.transform.parent = PlayerHead.transform;
					}
					if(moustache != string.Empty)
					{
						instantiated = Instantiate (Resources.Load("Prefabs/Mustache/"+moustache)) as GameObject;
						instantiated.transform.parent = PlayerHead.transform;
					}
					if(hair != string.Empty)
					{
						instantiated = Instantiate (Resources.Load("Prefabs/Hair/"+hair)) as GameObject;
						instantiated.transform.parent = PlayerHead.transform;
					}
			}
		}
		else
		{
			// Outside the post-customization state every saved choice is applied: head items by
			// name, and textures by the values GameConstants returns, concatenated into the same
			// paths the previews use.
			if(beard != string.Empty)
			{
				GameObject beardInstantiated = Instantiate (Resources.Load("Prefabs/Beard/"+beard)) as GameObject;
				beardInstantiated.transform.parent = PlayerHead.transform;
			}
			if(moustache != string.Empty)
			{
				GameObject moustachInstantiated = Instantiate (Resources.Load("Prefabs/Mustache/"+moustache)) as GameObject;
				moustachInstantiated.transform.parent = PlayerHead.transform;
			}
			if(hair != string.Empty)
			{
				GameObject hairInstantiated = Instantiate (Resources.Load("Prefabs/Hair/"+hair)) as GameObject;
				hairInstantiated.transform.parent = PlayerHead.transform;
			}
			OwnPlayerGlovesMaterial.mainTexture = (Resources.Load ("Textures/Gloves/gloves_"+GameConstants.getGloves() ) as Texture2D);
			OwnPlayerShortsMaterial.mainTexture = (Resources.Load ("Textures/Shorts/Shorts_"+GameConstants.getShorts() ) as Texture2D);
			OwnPlayerTattooMaterial.mainTexture = (Resources.Load ("Textures/BodyTattoos/BodyTattoos_"+GameConstants.getTattoo() ) as Texture2D);
            OwnPlayerBodyMaterial.mainTexture = (Resources.Load("Textures/SkinColor/Skin_" + GameConstants.getSkin() ) as Texture2D);
		}
	}

	void Update(){
	}
}
