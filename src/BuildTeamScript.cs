/*
 * Drives the first-run team-building screen. Start hides the build button, header and progress
 * bar, pops the manager dialog in and shows a welcome line. Each call to hidemanager advances a
 * small state held in advicesShown: the first shows a second advice, and later ones hide the
 * background and reveal the build button. Pressing that button starts loadingProgress, which
 * reschedules itself every 0.2 s, raising the slider by a random step and updating the status
 * until the slider reaches 1; onSuccessfulTeamBuild then brings the manager back. The next
 * hidemanager call opens the region team selection menu and removes this one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class BuildTeamScript : MonoBehaviour {

	
	public UISlider buildProgressBar;
	/// <summary>
	/// Counts advice steps. Start sets it to 1, so the first hidemanager call shows the second
	/// advice and raises it to 2; after that, calls reveal the build button.
	/// </summary>
	int advicesShown;

	public GameObject TeamManager;

	public GameObject buildButton;
	public GameObject header;
	public GameObject bg;
	public GameObject dialogBox;
	
	public UILabel status;
	public UILabel advice;

	void Start()
	{

		SoundEffectManager.instance.playMenuBackgroundSound();
		LevelsMap.CompleteLevel(1,1);	

		buildButton.SetActive(false);
		// The header is optional. When found, its root object is kept so hidemanager can show it
		// again before leaving.
		if(GameObject.FindGameObjectWithTag("Header")!=null){
		header=GameObject.FindGameObjectWithTag("Header").transform.root.gameObject;
		header.SetActive(false);
		}
		buildProgressBar.gameObject.SetActive(false);

		status.text="hiring team manager";
		advicesShown++;

		// A near-instant scale to zero, then a delayed 0.5 s scale back to one, makes the dialog
		// pop in. ignoretimescale lets this run even when the time scale is zero.
		iTween.ScaleTo(dialogBox,iTween.Hash("x",0.0f,"y",0,"z",0,"Time",0.01f,
		                                        "isLocal",true,
		                                        "EaseType","easeOutBounce",
		                                        "ignoretimescale",true));

		iTween.ScaleTo(dialogBox,iTween.Hash("x",1.0f,"y",1,"z",1,"Delay",0.3f,"Time",0.5f,
		                                        "isLocal",true,
		                                        "EaseType","easeOutBounce",
		                                        "ignoretimescale",true));

		advice.text="Hi, Welcome to World Street Soccer League. I am your new team Manager and I hope a good time with our team.";
		// The key is the displayed English sentence itself, so changing the text here also changes
		// which localization entry is looked up.
		advice.GetComponent<UILocalize>().key=advice.text;
		Localization.LoadAndSelect(Localization.language);
		
	}

	void managerAdvices()
	{
		// ScaleFrom zero replays the pop-in on the already visible dialog whenever the advice text
		// changes.
		iTween.ScaleFrom(dialogBox,iTween.Hash("x",0.0f,"y",0,"z",0,"Delay",0.2f,"Time",0.5f,
		                                        "isLocal",true,
		                                        "EaseType","easeOutBounce",
		                                        "ignoretimescale",true));

		advice.text="Lets build our team";
		advice.GetComponent<UILocalize>().key=advice.text;
		Localization.LoadAndSelect(Localization.language);
	}
	void Update () {

	}

	/// <summary>
	/// Hides the manager and build button while the progress bar is shown, then starts the fill
	/// loop.
	/// </summary>
	public void buildTeamButtonCLicked()
	{
		buildProgressBar.gameObject.SetActive(true);
		buildButton.SetActive(false);
		TeamManager.SetActive(false);
		StartCoroutine(loadingProgress());
	}

	/// <summary>
	/// Each pass draws a step of 0.001 to 0.04 and waits 0.2 s. It sets the status for the current
	/// band (below 0.4, 0.4 to 0.75 inclusive, above), adds the step and starts a fresh coroutine
	/// for the next pass. Filling takes at least 25 passes (about 5 s), roughly 49 on average.
	/// Example: at 0.74 the status reads "building a team", and after a 0.03 step the next pass at
	/// 0.77 shows "finalizing team".
	/// </summary>
	IEnumerator loadingProgress()
	{
		float randomIncrement= Random.Range(0.001f,0.04f);
		yield return new WaitForSeconds(0.2f);

		// Uses >= because the random steps rarely land exactly on 1.
		if(buildProgressBar.value>=1.0f)
		{
			onSuccessfulTeamBuild();
		}
		else
		{
			if(buildProgressBar.value>=0.0f && buildProgressBar.value<0.4f)
			{
				
				status.text="hiring team manager";
				status.GetComponent<UILocalize>().key=status.text;
				Localization.LoadAndSelect(Localization.language);

			}
			else if(buildProgressBar.value>=0.4f && buildProgressBar.value<=0.75f)
			{
				

				status.text="building a team";
				status.GetComponent<UILocalize>().key=status.text;
				Localization.LoadAndSelect(Localization.language);
			}
			else
			{
				

				status.text="finalizing team";
				status.GetComponent<UILocalize>().key=status.text;
				Localization.LoadAndSelect(Localization.language);
			}
			
			buildProgressBar.value+=randomIncrement;
			StartCoroutine(loadingProgress());
		}




	}
	/// <summary>
	/// Shows the manager with the closing message and brings the background back. The bar value
	/// stays at 1, which hidemanager reads as the signal to leave.
	/// </summary>
	void onSuccessfulTeamBuild()
	{
		iTween.ScaleFrom(dialogBox,iTween.Hash("x",0.0f,"y",0,"z",0,"Delay",0.2f,"Time",0.5f,
		                                        "isLocal",true,
		                                        "EaseType","easeOutBounce",
		                                        "ignoretimescale",true));
		
		advice.text="Congratulations,we have build team successfully. Lets start soccer journey";
		advice.GetComponent<UILocalize>().key=advice.text;
		Localization.LoadAndSelect(Localization.language);

		TeamManager.SetActive(true);
		bg.SetActive(true);
		buildProgressBar.gameObject.SetActive(false);
	}
	/// <summary>
	/// After a finished build (bar at 1), it creates the next menu, shows the header again and
	/// destroys this whole menu hierarchy. Otherwise it steps through the advice states.
	/// </summary>
	public void hidemanager()
	{
		if(buildProgressBar.value>=1.0f)
		{
			Debug.Log("destroy");

			Instantiate(Resources.Load("Menus/RegionTeamSelectionMenu"));
			header.SetActive(true);
			Destroy(transform.root.gameObject);
		}
		else
		{
		if(advicesShown==1)
		{
		managerAdvices();
		advicesShown++;
		}
		else if(advicesShown>1)
		{
		bg.SetActive(false);
		buildButton.SetActive(true);
		}
		}
	}


}
