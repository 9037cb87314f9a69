using UnityEngine;

using UnityEngine.UI;

public class LevelOfDifficulty : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick(){

	}
	
	public void OnChange(string _selectedString){
	
	}

}
