/*
 * Shows one of five fixed gameplay tips, picked at random when the loading screen starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuManager : MonoBehaviour {
    public Text qoute;
    private int number;

	// Use this for initialization
	void Start () {
        // The integer Random.Range excludes its upper bound, so this yields 1 to 5, one value per
        // case below.
        number = Random.Range(1, 6);
        switch(number)
        {
            case 1:
                qoute.text = "you can change game duration in settings menu.";
                break;
            case 2:
                qoute.text = "you can change your team in setting menu";
                break;
            case 3:
                qoute.text = "upgrade your player skills in player gym";
                break;
            case 4:
                qoute.text = "play league of champions in a knockout format";
                break;
            case 5:
                qoute.text = "keep an eye on statistics in achievements";
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
