/*
 * Gates a once-a-day reward on stored times. dayCheck loads the last claim time and the
 * next-reward time from PlayerPrefs. LateUpdate compares them with the clock every frame and
 * either enables a white button or greys it out with a countdown. playDailyChallengeButton sends
 * an analytics event, stores the claim time and reloads.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;


public class DailyRewardsScript : MonoBehaviour
{

	public GameObject dailyChallengeButton;
	private bool challengeAccepted;
	private string stringDate;
	private string stringNextDate;
	private DateTime nextDate,oldDate,newDate;
	public Text remainingTime;

	void Start ()
	{
		dailyChallengeButton.GetComponent<Button>().enabled = false;
		dayCheck ();

	}

	void Update ()
	{    

	}

	public void dayCheck ()
	{
		// With no stored claim the current time is used, so a first run waits a full day.
		stringDate = PlayerPrefs.GetString ("PlayDate", DateTime.Now.ToString ());
		stringNextDate = PlayerPrefs.GetString ("NextDate", (DateTime.Parse (stringDate).AddDays (1)).ToString ());
		nextDate = DateTime.Parse(stringNextDate);
		oldDate = DateTime.Parse (stringDate);


	}

	public void LateUpdate()
	{
		newDate = DateTime.Now;
		
		// Days counts whole days only: a claim at 10:00 opens again at 10:00 the next day, not
		// after 23 hours 59 minutes.
		if ((newDate.Subtract (oldDate).Days >= 1)) {
			dailyChallengeButton.GetComponent<Button>().enabled= true;
		    dailyChallengeButton.GetComponent<Image>().color = Color.white;
			remainingTime.text = "Reward Available";
			
		}
		else
		{
			TimeSpan timeLeft = nextDate.Subtract(DateTime.Now);
			dailyChallengeButton.GetComponent<Button>().enabled = false;
			dailyChallengeButton.GetComponent<Image>().color = Color.grey;
			// Hours, Minutes and Seconds are parts of the remaining span, shown without zero
			// padding: 5 h 3 min 7 s gives "Time : 5 : 3 : 7".
			remainingTime.text = "Time : "+timeLeft.Hours.ToString("f0")+ " : " + timeLeft.Minutes.ToString("f0") + " : " + timeLeft.Seconds.ToString("f0");
			
		}

	}



	public void playDailyChallengeButton ()
	{      
		Debug.Log ("Challenge Accepted : " + challengeAccepted);
		string eventName = "DailyBonus";
		var param = new Dictionary<string, object>();
		param.Add("DailyBonus_"," Given");
		Analytics.CustomEvent(eventName, param);
		challengeAccepted = true;
		if (challengeAccepted) {
			String playdate = Convert.ToString(newDate);
			PlayerPrefs.SetString ("PlayDate", playdate);
			
		}


		dayCheck ();

	}

	public void clearAllRewardsData ()
	{
		PlayerPrefs.DeleteKey ("PlayDate");
		PlayerPrefs.DeleteKey ("NextDate");
		dayCheck ();
	}
}
