using UnityEngine;

public class GrassFieldTextures : MonoBehaviour {

	public UnityEngine.UI.Image fieldTexture;
	public Material randomFields;
	int i=1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void textureUp(){

		if(i<6){
			i++;
		}
		else{
			i=1;
		}
		randomFields.mainTexture = (Resources.Load ("Grass/ground"+i ) as Texture2D);
		fieldTexture.sprite = Resources.Load<Sprite>("Grass/ground"+i);
	}
	
	public void textureDown(){
		
		if(i>1){
			i--;
		}
		else{
			i=6;
		}
		randomFields.mainTexture = (Resources.Load ("Grass/ground"+i ) as Texture2D);
		fieldTexture.sprite = Resources.Load<Sprite>("Grass/ground"+i);
	}

}
