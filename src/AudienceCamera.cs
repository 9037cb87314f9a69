using UnityEngine;

public class AudienceCamera : MonoBehaviour {
	public GameObject actionButtons;
	// Use this for initialization
	void Start () {
		actionButtons.SetActive (false);
		iTween.MoveTo(gameObject, iTween.Hash("z", 0,"delay",.5f, "Time",5, "isLocal",true,"oncomplete", "cameraScript", "oncompletetarget", this.gameObject,"ignoretimescale",true));
	}
	void cameraScript(){
		GetComponent<Camera_Script> ().enabled = true;
		actionButtons.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
