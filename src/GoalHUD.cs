using UnityEngine;
using UnityEngine.UI;

public class GoalHUD : MonoBehaviour {

	// set by the goal before it shows the banner
	public static string totalGoals;
	public static string flag;
	public static string teamName;

	public Text goalsLabel;
	public Text teamLabel;
	public Image flagImage;

	void OnEnable () {
		goalsLabel.text = totalGoals;
		teamLabel.text = teamName;
		flagImage.sprite = Resources.Load<Sprite>("Flags/" + flag);
	}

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
