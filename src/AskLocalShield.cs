using UnityEngine;

public class AskLocalShield : MonoBehaviour {
	public Sprite[] shields = new Sprite[10];
	// Use this for initialization
	void Start () {
		string shieldName = PlayerPrefs.GetString("Local");
		if (shieldName == string.Empty){
			shieldName = "Argentina";
		}
		else {
			foreach (Sprite s in shields){
				if (s.name == shieldName){
					GetComponent<SpriteRenderer>().sprite = s;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
