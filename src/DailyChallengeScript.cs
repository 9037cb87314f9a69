/*
 * Unlocks a daily challenge button once at least a full day has passed since the stored play time,
 * otherwise greys it out and shows a countdown. Start locks the button and loads the dates,
 * LateUpdate re-evaluates every frame against the current clock, and accepting the challenge
 * stores the current time and reloads the dates so the button locks again.
 */
using System;
using UnityEngine;


public class DailyChallengeScript : MonoBehaviour {
	public GameObject dailyChallengeButton;
	private bool challengeAccepted = false;
	private string stringDate;
	private string stringNextDate;
	private DateTime nextDate;
	private DateTime oldDate;
	private DateTime newDate;
	public UILabel remainingTime;

	// Use this for initialization
	void Start ()
	{
		dailyChallengeButton.GetComponent<BoxCollider>().enabled = false;
		dayCheck();

	}

	void Update ()
	{
	}

	public void dayCheck()
	{		
		// With no saved "PlayDate" the default lies far in the past, so a first launch unlocks the
		// challenge; without a saved "NextDate" the deadline is PlayDate plus one day.
		stringDate = PlayerPrefs.GetString("PlayDate", "01/01/2000 00:00:00");
		stringNextDate = PlayerPrefs.GetString ("NextDate", System.DateTime.Parse (stringDate).AddDays (1).ToString());
		nextDate = DateTime.Parse (stringNextDate);
		oldDate = System.DateTime.Parse(stringDate);	
	}

	public void LateUpdate ()
	{
		newDate = DateTime.Now;

		// Days counts whole days only: played at 10:00, checked at 09:59 the next day gives 0 and
		// stays locked.
		if(newDate.Subtract(oldDate).Days >= 1)
		{
			dailyChallengeButton.GetComponent<BoxCollider>().enabled = true;
			dailyChallengeButton.GetComponent<UIButton>().defaultColor = Color.white;
			remainingTime.text = "new challenge available";
		}


		else
		{
			TimeSpan difference = (nextDate).Subtract (DateTime.Now);
			dailyChallengeButton.GetComponent<BoxCollider>().enabled = false;
			dailyChallengeButton.GetComponent<UIButton>().defaultColor = Color.grey;
			// Parts are not zero-padded, so 1 h 5 min 3 s shows as "1:5:3".
			remainingTime.text = "Time Left: " + difference.Hours.ToString("f0")+ ":" + difference.Minutes.ToString ("f0")+ ":" + difference.Seconds.ToString ("f0");
		}
	}


	public void playDailyChallengeButton()
	{		
		challengeAccepted = true;

		if (challengeAccepted == true)
		{	
			// newDate holds the time from the most recent LateUpdate.
			string dateString = Convert.ToString(newDate);
			PlayerPrefs.SetString("PlayDate", dateString);
			remainingTime.text = "Challenge Accepted...";
		}
		// Reloading makes oldDate the just-saved time, so the next LateUpdate locks the button.
		dayCheck();
	}
}
