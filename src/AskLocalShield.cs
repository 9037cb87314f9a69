using UnityEngine;

public class AskLocalShield : MonoBehaviour {
	public Sprite[] shields = new Sprite[10];
	// Use this for initialization
	void Start () {
		string sprite = PlayerPrefs.GetString("Local");
		if (sprite == string.Empty){
			sprite = "Argentina";
		}
		else {
			foreach (Sprite s in shields){
				if (s.name == sprite){
					GetComponent<SpriteRenderer>().sprite = s;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
