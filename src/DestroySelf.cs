using UnityEngine;

public class DestroySelf : MonoBehaviour {



	// Use this for initialization
	void Start () {
		Invoke ("destroyMe", 4.0f);
	}
	
	// Update is called once per frame
	void Update () {



	}

	void destroyMe(){

		gameObject.SetActive(false);
	}
}
