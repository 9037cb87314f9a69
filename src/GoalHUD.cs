using UnityEngine;

public class GoalHUD : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoalFixed(){
	}

	public void GoalRestart(){
	}
}
