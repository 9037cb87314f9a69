using UnityEngine;

public class PlatformsWithoutDPad : MonoBehaviour {
	private Transform[] gos;

	// Use this for initialization
	void Start () {
		gos = this.transform.GetComponentsInChildren<Transform>();
		foreach (Transform tr in gos){
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
