/*
 * Lets the player pick a ground. Each button's GameObject name is its ground number: picking loads
 * the matching Grass texture and sprite, saves the number under the PlayerPrefs key "Ground",
 * marks the matching button, and moves on to the entrance scene after one second. Back returns to
 * the player line-up menu. Share holds the latest instance.
 */
using UnityEngine;


public class StadiumSelectionMenuListener : MonoBehaviour {

	public UnityEngine.UI.Image fieldTexture;
	public Material randomFields;
	public GameObject[] selectedButtons;

	public static StadiumSelectionMenuListener Share;

	void Awake()
	{
		Share=this;
	    int selFiled = PlayerPrefs.GetInt("Ground", 1);

	}

	void Start () {
		setSelection();
	}
	void Update () {
	}

	public void NextButtonClicked()
	{

		
		ControllerScript.LoadEntranceScene();
		Destroy(transform.root.gameObject);
	}

	public void BackButtonClicked()
	{
		
		Instantiate(InstantiateMenuManager.instance.PlayerLineUp);
		Destroy(transform.root.gameObject);
	}
	public void GroundTextureChange(GameObject name)
	{
		
		// Button names must be plain integers starting at 1. The texture goes into the shared
		// material and the sprite into the preview image.
		randomFields.mainTexture=Resources.Load("Grass"+int.Parse(name.name)) as Texture2D; 
		fieldTexture.sprite=Resources.Load<Sprite>("Grass"+name.name);
		Debug.Log("........... field name is "+name);
		PlayerPrefs.SetInt("Ground", int.Parse(name.name));
		setSelection();
		// The one-second delay leaves the marked choice visible before the scene loads.
		Invoke("NextButtonClicked",1.0f);
	}

	void setSelection()
	{
		
		for(int i=0;i<selectedButtons.Length;i++)
		{
			selectedButtons[i].SetActive(false);
		}
		// Ground numbers are 1-based and default to 1, so button i marks ground i + 1. A stored
		// number above selectedButtons.Length would throw.
		int	selFiled=PlayerPrefs.GetInt("Ground",1);
		selectedButtons[selFiled-1].SetActive(true);
	}
}
