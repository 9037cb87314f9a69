/*
 * Draws an immediate-mode test panel whose buttons each set a state and call AdController.ShowAd
 * with a fixed network code. This skips ChangeState, its ads-disabled check and its setting of
 * showAd and isRewardedAd. The codes follow ShowAd's switch, not the button labels: "Vungle" and
 * "feature ads" both send 11, "Unity" sends 9 and "ad colony" sends 10. Awake keeps the object
 * alive across scene loads, so the panel stays on screen.
 */
using UnityEngine;


public class AdUIHandling : MonoBehaviour
{

	void Awake ()
	{
		DontDestroyOnLoad (this);
	}

	public void OnGUI ()
	{
		GUIStyle fpsStyle = new GUIStyle ();
		// The font is 6% of the screen height, so a 1080-pixel-high screen gives 64.8, truncated
		// to 64.
		fpsStyle.fontSize = (int)(Screen.height * 0.06);
		fpsStyle.alignment = TextAnchor.LowerRight;
		fpsStyle.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
		Rect screenRect = new Rect (0, 0, Screen.width, Screen.height);
		// The format is applied to an empty string argument, so the label always draws " fps" with
		// no number.
		string fpsText = string.Format ("{0:0.} fps", "");
		GUI.Label (screenRect, fpsText, fpsStyle);
	
		GUI.skin.button.fontSize = (int)(.035f * Screen.width);
		// Two columns, each 35% of the width, start at 10% and 55%. Rows are 15% high and step by
		// 17.5% from 5%, so the fifth row ends at 90% of the height.
		float width = .35f * Screen.width;
		float height = .15f * Screen.height;
		float leftColumnX = .10f * Screen.width;
		float rightColumnX = .55f * Screen.width;

		Rect buttonRect = new Rect (leftColumnX, 0.05f * Screen.height, width, height);
		if (GUI.Button (buttonRect, "Admob")) {
			AdConstants.currentState = AdConstants.States.OnMainMenu;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (1);
		}

		Rect buttonRect1 = new Rect (leftColumnX, 0.225f * Screen.height, width, height);
		if (GUI.Button (buttonRect1, "Facebook")) {
			AdConstants.currentState = AdConstants.States.OnGameOver;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (2);
		}

		Rect buttonRect2 = new Rect (leftColumnX, 0.4f * Screen.height, width, height);
		if (GUI.Button (buttonRect2, "Chartboost")) {
			AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (4);
		}


		Rect buttonRect4 = new Rect (leftColumnX, 0.575f * Screen.height, width, height);
		if (GUI.Button (buttonRect4, "Vungle")) {
			Debug.Log ("///////// trying to show ad. ");
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (11);

		}
		Rect buttonRect6 = new Rect (leftColumnX, 0.75f * Screen.height, width, height);
		if (GUI.Button (buttonRect6, "Unity")) {
			// Setting OnRewarded here does not set isRewardedAd, which only ChangeState does, so
			// code 9 runs without that flag.
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (9);
		}

		//panel 2


		Rect buttonRect_a = new Rect (rightColumnX, 0.05f * Screen.height, width, height);
		if (GUI.Button (buttonRect_a, "ad colony")) {
			AdConstants.currentState = AdConstants.States.OnPause;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (10);
		}

		Rect buttonRect1_a = new Rect (rightColumnX, 0.225f * Screen.height, width, height);
		if (GUI.Button (buttonRect1_a, "heyzap ")) {
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (3);
		}

		Rect buttonRect2_a = new Rect (rightColumnX, 0.4f * Screen.height, width, height);
		if (GUI.Button (buttonRect2_a, "feature ads")) {
			AdConstants.currentState = AdConstants.States.OnBecomeActive;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowAd (11);

		}

		Rect buttonRect3 = new Rect (rightColumnX, 0.575f * Screen.height, width, height);
		// The label shows the live flag value, for example "isrewardedFalse"; clicking the button
		// does nothing.
		if (GUI.Button (buttonRect3, "isrewarded" + AdConstants.isRewardedAd)) {
			
		}
	
		Rect footerRect = new Rect (rightColumnX, 0.925f * Screen.height, width, 0.05f * Screen.height);
		GUI.Label (footerRect, "");
	}
}
