using UnityEngine;

public class AskVisitShield : MonoBehaviour {
	public Sprite[] shields = new Sprite[10];
	// Use this for initialization
	void Start () {
		string shieldName = PlayerPrefs.GetString("Visit");
		if (shieldName == string.Empty){
			shieldName = "Brazil";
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
