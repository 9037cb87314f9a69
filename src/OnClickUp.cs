using UnityEngine;

public class OnClickUp : MonoBehaviour {
	public SelectTeamManager selectTeamManager;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnClick(){
		selectTeamManager.Up();
	}

}
