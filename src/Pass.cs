/*
 * Scales a pass button for the screen and signals a pass when a touch starts on it.
 */
using UnityEngine;

public class Pass : MonoBehaviour {
	public Ball Ball;
	GUITexture myGUITexture;
	
	// Use this for initialization
	void Awake () {
		myGUITexture = GetComponent<GUITexture>();
	}
	
	// Use this for initialization
	void Start () {
		ResizeGUI();	
	}
	
	/// <summary>
	/// Scales against an 800 by 600 layout. An 80-wide button on a 1600-wide screen becomes 160.
	/// Height takes the width, so the button stays square.
	/// </summary>
	void ResizeGUI(){
		float width = myGUITexture.pixelInset.width;
		float old_x = myGUITexture.pixelInset.x;
		float old_y = myGUITexture.pixelInset.y;
		
		float scale = width / 800f;
		float new_width = (scale) * Screen.width;
		float new_x = (old_x / 800f * Screen.width);
		float new_y = (old_y / 600f * Screen.height);
		myGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_width);
	}
	
	void LateUpdate() {
		for (int i = 0; i < Input.touchCount; i ++){
			Touch touch = Input.touches[i];
			if (myGUITexture.HitTest (touch.position)){
				// Only the Began phase counts, so a held finger gives one pass.
				if (touch.phase == TouchPhase.Began) {
					this.Ball.pressiPhonePassButton = true;
					Debug.Log ("//////////  pass button is clicke.d ");
				}
			}
		}
	}
}
