using UnityEngine;

public class SetSizeResolution : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
		ResizeGUI();	
	}

	void ResizeGUI(){
		float width = GetComponent<GUITexture>().pixelInset.width;
		float old_x = GetComponent<GUITexture>().pixelInset.x;
		float old_y = GetComponent<GUITexture>().pixelInset.y;

		float scale = width / 800f;
		float new_width = (scale) * Screen.width;
		float new_x = (old_x / 800f * Screen.width);
		float new_y = (old_y / 600f * Screen.height);
		GetComponent<GUITexture>().pixelInset = new Rect(new_x, new_y, new_width, new_width);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
