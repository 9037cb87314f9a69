/*
 * After a one-second start delay and then every five seconds, shrinks its sprite to zero over one
 * second, switches it to a random name from "0" to "7", and grows it back over the next second.
 * ignoretimescale keeps the tweens running when time is scaled.
 */
using UnityEngine;

public class SpriteChanger : MonoBehaviour {

	public UISprite thisSprite;

	// Use this for initialization
	void Start () {
		thisSprite=GetComponent<UISprite>();
		Invoke("changeSprite",1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void changeSprite()
	{
		
		int spriteNumber=Random.Range(0,8);
		
		iTween.ScaleTo(thisSprite.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",1.0f,
		                                                 "isLocal",true,
		                                                 "ignoretimescale",true));

		// The name changes as the shrink begins. The grow tween's one-second delay waits for the
		// shrink to finish.
		thisSprite.spriteName=string.Empty+spriteNumber;
		
		iTween.ScaleTo(thisSprite.gameObject,iTween.Hash("x",1,"y",1,"z",1,"delay",1f,"Time",1f,
		                                                 "isLocal",true,
		                                                 "ignoretimescale",true));
		// Reschedules itself, so the cycle repeats.
		Invoke("changeSprite",5f);
	}
}
