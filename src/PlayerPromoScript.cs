using UnityEngine;

public class PlayerPromoScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Needs the legacy Animation component and a clip named "IDLE".
        GetComponent<Animation>().Play("IDLE");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
