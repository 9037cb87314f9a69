using UnityEngine;

public class MaterialSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision coll)
	{
		if (coll.collider.tag == "Ball")
		{
			if (coll.relativeVelocity.magnitude > 2f){
				SoundEffectManager.instance.playMetalSound();
			}
		}
	}
}
