/*
 * Picks a colour from a colour-picker texture at the click position and assigns it to a shared
 * material. Start caches the widget size and its texture, and OnClick needs both.
 */
using UnityEngine;

public class PlayerColorChanger : MonoBehaviour {

	public int paramX;
	public int paramY;
	public UITexture uiTexture;
	private Texture2D colorPicker;
	public Material itemColor;
	int imageWidth;
	int imageHeight;
	
	//-----------------------
	Material matCar;
	MeshRenderer meshCar;
	public GameObject car;
	//-----------------------
	
	void Start () 
	{
		imageWidth= uiTexture.width;
		imageHeight = uiTexture.height;
		colorPicker = ((Texture2D)uiTexture.mainTexture);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		
	}
	
	
	public void OnClick () 
	{		 	
		Vector3 mousePosition = Input.mousePosition;
		
		int imageX = (int)mousePosition.x;
		int imageY = (int)mousePosition.y;
		
		// The screen position plus the paramX/paramY offsets is scaled from widget size to texture
		// size, multiplying before the integer division. For example, a 256-px-wide texture shown
		// 128 wide maps x = 50 to (50+0)*256/128 = 100.
		Color pixelColor = colorPicker.GetPixel((imageX+paramX)*colorPicker.width/imageWidth, (imageY+paramY)*colorPicker.height/imageHeight);
		
		itemColor.color = pixelColor;
		
		print ("Plane Color: "+itemColor.color);
	}

}
