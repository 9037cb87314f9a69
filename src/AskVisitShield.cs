using UnityEngine;

public class AskVisitShield : MonoBehaviour {
	public Sprite[] shields = new Sprite[10];
	// Use this for initialization
	void Start () {
		string sprite = PlayerPrefs.GetString("Visit");
		if (sprite == string.Empty){
			sprite = "Brazil";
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
