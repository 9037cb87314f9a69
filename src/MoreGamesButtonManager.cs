/*
 * Shows a random notification count on a badge and, on click, switches the ad controller to its
 * more-games state and removes the badge.
 */
using UnityEngine;

public class MoreGamesButtonManager : MonoBehaviour {

	public UILabel notificationsCountLabel;

	// Use this for initialization
	void Start () {
		if (notificationsCountLabel) {
			// Integer Range excludes 5, so the badge shows 1 to 4.
			notificationsCountLabel.text = string.Empty + Random.Range (1, 5);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MoreGamesButtonClicked()
	{
		GameObject adController = GameObject.FindGameObjectWithTag ("UI");
		AdConstants.currentState = AdConstants.States.OnMoreGames;
		GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		if (notificationsCountLabel) {
			Destroy (notificationsCountLabel.transform.parent.gameObject);
		}
	}
}
