/*
 * Cycles the pitch texture through six resources named Grass/ground1 to ground6, applying each one
 * to a shared material and, as a sprite, to a UI preview image.
 */
using UnityEngine;

public class GrassFieldTextures : MonoBehaviour {

	public UnityEngine.UI.Image fieldTexture;
	public Material randomFields;
	int groundNumber=1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void textureUp(){

		// Wraps around: from 6 the next step is 1, and from the starting value of 1 the first call
		// shows ground2.
		if(groundNumber<6){
			groundNumber++;
		}
		else{
			groundNumber=1;
		}
		randomFields.mainTexture = (Resources.Load ("Grass/ground"+groundNumber ) as Texture2D);
		fieldTexture.sprite = Resources.Load<Sprite>("Grass/ground"+groundNumber);
	}
	
	public void textureDown(){
		
		if(groundNumber>1){
			groundNumber--;
		}
		else{
			groundNumber=6;
		}
		randomFields.mainTexture = (Resources.Load ("Grass/ground"+groundNumber ) as Texture2D);
		fieldTexture.sprite = Resources.Load<Sprite>("Grass/ground"+groundNumber);
	}

}
