using UnityEngine;
using System.Collections;

public class HomeButtonHUD : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnClick(){
		Time.timeScale = 1f;
		StartCoroutine (LoadScene ("MainMenu"));
	}
	
	IEnumerator LoadScene(string _name)
	{
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(_name);
	}
	
	void Nothing(){}
}
