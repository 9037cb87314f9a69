using UnityEngine;
using System.Collections;

public class FriendlyMatch : MonoBehaviour {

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
		PlayerPrefs.SetString("KindCompetition", "Friendly");
		StartCoroutine(LoadScene("SelectTeams"));
	}

	IEnumerator LoadScene(string _name)
	{
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel(_name);
	}

	void Nothing(){}

}
