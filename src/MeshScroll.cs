using UnityEngine;

public class MeshScroll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", new Vector3(5.7f, -0.4f, -1.7f), "time", 40f, 
		                                             "easetype", "linear", "looptype", "loop", "islocal", false));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
