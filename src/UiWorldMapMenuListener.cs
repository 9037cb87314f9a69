/*
 * Drives a two-level world map menu, with leagues first and then their teams. Starter unlocks the
 * first league and its first level, then shows locks, a pointer and a pulsing highlight for league
 * progress. SelectContinent or SelectContinentAgain swap the league view for a list of team flags,
 * with per-level locks, a pointer on the latest unlocked level and a watch-video button on the
 * next one. SelectCountry starts a match for an unlocked level or opens a coin dialog, backNow
 * steps back from teams to leagues or to the main menu, and the video flow goes through a confirm
 * dialog to the ad controller. Progress is read from GameConstants unlock keys named after each
 * league, and "<league>_<level>" for levels.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class UiWorldMapMenuListener : MonoBehaviour {

	public GameObject LaLiga,EnglishPremier,Bundesliga,LeagueOne,Europe;
	public GameObject continentParent, pointer, teamPointer;
	public GameObject watchVideoButtonSprite;
	int index;
	/// <summary>
	/// Team count of the last league filled in; the lock loops run up to it, and it keeps its
	/// previous value when a branch opens the team-selection menu instead.
	/// </summary>
	int limit;
	public GameObject countryList;
	/// <summary>
	/// continentLocks holds five entries in the order Starter checks the leagues; regionTeams and
	/// teamLocks are indexed by team position and must be at least as long as the longest team
	/// array used here.
	/// </summary>
	public GameObject[] continentLocks, regionTeams, teamLocks;
	public Text instructionLabel;
	/// <summary>
	/// Set to the most recently started instance.
	/// </summary>
	public static UiWorldMapMenuListener share;
	/// <summary>
	/// Read by AlertDialogConfirmButtonClicked to decide whether a confirm means a video unlock.
	/// </summary>
	public bool watchVideoToUnlock;

	void Start () {
		share = this;
		Starter ();
		AnalyticConstants.InitalCalls ();
		MenuManager.state = MenuManager.MenuState.WORLD_MAP;	

	}

	public void Starter()
	{
		// The first league and its first level are always unlocked, so a new player has somewhere
		// to start.
		GameConstants.unlockItem("La Liga");
		GameConstants.unlockItem("La Liga_1");
		GameConstants.CheckTeam = true;
		continentParent.SetActive (true);
		countryList.SetActive (false);
		// Leagues are checked in a fixed order and each unlocked one overwrites the pointer
		// position, so the pointer ends on the last unlocked league; only a league whose successor
		// is still locked pulses. Example: with La Liga and EnglishPremier unlocked, the pointer
		// ends at (62, 20, 0) and EnglishPremier pulses if Bundesliga is locked.
		if (GameConstants.isItemUnlocked ("La Liga")) {
			continentLocks [0].SetActive (false);
			pointer.transform.localPosition = new Vector3 (-76, 283, 0);
			if (!GameConstants.isItemUnlocked ("EnglishPremier"))
				iTween.ScaleTo (LaLiga.gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "z", 1, "Time", 0.5f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.2f, "looptype", "pingpong"));
				
		} else {

			continentLocks [0].SetActive (true);
		}

		if (GameConstants.isItemUnlocked ("EnglishPremier")) {
			continentLocks [1].SetActive (false);
			pointer.transform.localPosition = new Vector3 (62, 20, 0);
			if (!GameConstants.isItemUnlocked("Bundesliga"))
			iTween.ScaleTo (EnglishPremier.gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "z", 1, "Time", 0.5f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.2f, "looptype", "pingpong"));
		} else {
			continentLocks [1].SetActive (true);
		}

		if (GameConstants.isItemUnlocked ("Bundesliga")) {
			continentLocks [2].SetActive (false);
			pointer.transform.localPosition = new Vector3 (423, -74, 0);
			if (!GameConstants.isItemUnlocked("League One"))
			iTween.ScaleTo (Bundesliga.gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "z", 1, "Time", 0.5f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.2f, "looptype", "pingpong"));
		} else {
			continentLocks [2].SetActive (true);
		}

		if (GameConstants.isItemUnlocked ("League One")) {
			continentLocks [3].SetActive (false);
			pointer.transform.localPosition = new Vector3 (662, 189, 0);
			if (!GameConstants.isItemUnlocked("Champions League"))
			iTween.ScaleTo (LeagueOne.gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "z", 1, "Time", 0.5f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.2f, "looptype", "pingpong"));
		} else {
			continentLocks [3].SetActive (true);
		}

		if (GameConstants.isItemUnlocked ("Champions League")) {
			continentLocks [4].SetActive (false);
			pointer.transform.localPosition = new Vector3 (380, 335, 0);
			// With no later league, Champions League pulses whenever it is unlocked.
			iTween.ScaleTo (Europe.gameObject, iTween.Hash ("x", 1.1f, "y", 1.1f, "z", 1, "Time", 0.5f, "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.2f, "looptype", "pingpong"));
		
		} else {
			continentLocks [4].SetActive (true);

		}
	}

	void Update () {
		
	}
	public void SelectContinent(GameObject continent)
	{
		// Shown again on every call because the level loop hides it when the final level is
		// unlocked.
		watchVideoButtonSprite.SetActive (true);				
		// The clicked object's name is used as the unlock key, so it must match a league name
		// exactly.
		string selectedContinent = continent.name;
		if (GameConstants.isItemUnlocked (selectedContinent)) {	
			SoundEffectManager.instance.playSkitSound ();
			continentParent.SetActive(false);	
			GameConstants.selectedContinent = selectedContinent;
			countryList.SetActive(true);
			// Runs before the level loop reads CoreLevels.levelsArray for the instruction text.
			CoreLevels.instance.SetLevelValues ();
			if (GameConstants.selectedContinent.Equals ("La Liga")) {
				// Each league expects its own UnlockTeam value (La Liga 1, EnglishPremier 2,
				// Bundesliga 3, League One 4, Champions League 5). On a match, its teams fill the
				// flag buttons; otherwise the team-selection menu opens with this league's title
				// and limit is left unchanged.
				if (GameConstants.UnlockTeam == 1) {
					limit = ControllerScript.AmericanTeams.Length;
					for (int i = 0; i < limit; i++) {
						regionTeams [i].SetActive (true);
						// Flag sprites are loaded from Resources/Flags by team name, so asset
						// names must equal the team strings; Resources.Load returns null when none
						// matches.
						regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.AmericanTeams [i]);
						regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
						regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.AmericanTeams [i];
					}
				} else {
					UiRegionTeamSelectionMenuListener.titleEdit = "SPANISH";
					Instantiate (InstantiateMenuManager.instance.teamSelection);
					GameConstants.CheckUnlockTeam = true;
				}
			} else if (GameConstants.selectedContinent.Equals ("EnglishPremier")) {
				if (GameConstants.UnlockTeam == 2) {			
					limit = ControllerScript.AfricanTeams.Length;
					for (int i = 0; i < limit; i++) {
						regionTeams [i].SetActive (true);
						regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.AfricanTeams [i]);
						regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
						regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.AfricanTeams [i];
					}
				} else {
					UiRegionTeamSelectionMenuListener.titleEdit = "ENGLISH";
					Instantiate (InstantiateMenuManager.instance.teamSelection);
					Debug.Log (".......... unlock team english premier ");
					GameConstants.CheckUnlockTeam = true;
				}
			} else if (GameConstants.selectedContinent.Equals ("League One")) {
				if (GameConstants.UnlockTeam == 4) {
					limit = ControllerScript.AsianTeams.Length;
					for (int i = 0; i < limit; i++) {
						regionTeams [i].SetActive (true);
						regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.AsianTeams [i]);
						regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
						regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.AsianTeams [i];
					}
				} else {
					UiRegionTeamSelectionMenuListener.titleEdit = "FRENCH";
					Instantiate (InstantiateMenuManager.instance.teamSelection);
					GameConstants.CheckUnlockTeam = true;
				}
			} else if (GameConstants.selectedContinent.Equals ("Bundesliga")) {
				if (GameConstants.UnlockTeam == 3) {
					limit = ControllerScript.OceanicTeams.Length;
					for (int i = 0; i < limit; i++) {
						regionTeams [i].SetActive (true);
						regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.OceanicTeams [i]);
						regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
						regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.OceanicTeams [i];
					}
				} else {
					UiRegionTeamSelectionMenuListener.titleEdit = "GERMAN";
					Instantiate (InstantiateMenuManager.instance.teamSelection);
					GameConstants.CheckUnlockTeam = true;
				}
			} else if (GameConstants.selectedContinent.Equals ("Champions League")) {

				if (GameConstants.UnlockTeam == 5) {
					limit = ControllerScript.EuropianTeams.Length;
					for (int i = 0; i < limit; i++) {
						regionTeams [i].SetActive (true);
						regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.EuropianTeams [i]);
						regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
						regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.EuropianTeams [i];
					}
				} else {
					UiRegionTeamSelectionMenuListener.titleEdit = "CHAMPIONS";
					Instantiate (InstantiateMenuManager.instance.teamSelection);
					GameConstants.CheckUnlockTeam = true;
				}
			}
		
			// Levels are numbered from 1 while teamLocks is 0-based. The loop does not stop at a
			// locked level, so every unlocked level is shown open and the last one sets the
			// pointer, label and video button. Example: with limit 5 and levels 1 and 2 unlocked,
			// the pointer sits 100 units left of slot 1, the video button goes on slot 2, and the
			// label reads level 2 with the statement at levelsArray[1].
			for (int i = 1; i <= limit; i++) {
				if (GameConstants.isItemUnlocked (selectedContinent + "_" + i)) {
					GameConstants.lastCountryUnlocked = i;
					// lastCountryUnlocked is 1-based, so the statement comes from index
					// lastCountryUnlocked - 1.
					instructionLabel.text = "Level " + GameConstants.lastCountryUnlocked + " :- [ " + CoreLevels.levelsArray [GameConstants.lastCountryUnlocked - 1].statement + " ]";
					teamLocks [i - 1].SetActive (false);
					// Reparenting first makes the following local position relative to the slot's
					// parent.
					teamPointer.transform.parent = teamLocks [i - 1].transform.parent.transform;
					teamPointer.transform.localPosition = new Vector3 (teamLocks [i - 1].transform.localPosition.x - 100,teamLocks [i - 1].transform.localPosition.y,teamLocks [i - 1].transform.localPosition.z);
					// The video button moves to the slot after the unlocked level; after the final
					// level there is no next slot, so the button is hidden.
					if (i < limit) {
						watchVideoButtonSprite.transform.parent = teamLocks [i].transform.parent.transform;
						watchVideoButtonSprite.transform.localPosition = new Vector3 (teamLocks [i].transform.localPosition.x, teamLocks [i].transform.localPosition.y, teamLocks [i].transform.localPosition.z);
					}else {
						watchVideoButtonSprite.SetActive(false);
					}
				} else {
					teamLocks [i - 1].SetActive (true);
				}
			}
		} else {
			// The dialog's static fields are set before Instantiate so the new dialog can read
			// them when it starts.
			AlertDialogManager.descriptionText = "win against all the team of current League to unlock me.";
			AlertDialogManager.enableCloseButton = true;
			Instantiate(InstantiateMenuManager.instance.alertMenu);
		}			
	}
	void playSound(){
		
		SoundEffectManager.instance.playTypeWriterSound ();	
	}
	/// <summary>
	/// Opens a match against the clicked team if its level is unlocked, otherwise opens a dialog
	/// asking for coins.
	/// </summary>
	public void SelectCountry(GameObject country)
	{	
		// The button's name must be the level number; int.Parse throws a FormatException
		// otherwise.
		int number = int.Parse (country.name);
		if (GameConstants.isItemUnlocked (GameConstants.selectedContinent + "_" + number)) {
			GameConstants.MapLevelNo = number;
			AnalyticConstants.UpdateAnalytics ();
			string continentEvent = "Continent";
			var param = new Dictionary<string, object> ();
			param.Add ("Continent_", GameConstants.selectedContinent);
			Analytics.CustomEvent (continentEvent, param);
			// The same level number becomes the opponent team index and the selected country
			// before the line-up menu opens and the whole map is destroyed.
			ControllerScript.team2 = number;
			GameConstants.selectedCountry = number;
			Instantiate (InstantiateMenuManager.instance.PlayerLineUp);			
			GameConstants.CheckTeam = false;
			Destroy (transform.root.gameObject);
		} else {			
			// Stored even when the level is locked, together with a needed amount of 50 coins, for
			// the insufficient-amount dialog.
			GameConstants.selectedCountry = number;
			InsufficientAmountDialogListener.descriptionText = "defeat the current team first to play against me.";
			GameConstants.neededCoins = 50;
			InsufficientAmountDialogListener.enableCloseButton = true;
			Instantiate (InstantiateMenuManager.instance.insufficientMenu);
		}
	
			
	}
	public void backButtonClicked()
	{	  
		// backNow is called by name after 0.1 seconds, so the string must match the method name.
		Invoke("backNow", 0.1f);
	}

	/// <summary>
	/// From the team list it returns to the league map and hides every team button; from the league
	/// map it opens the main menu and destroys this menu's root.
	/// </summary>
	void backNow()
	{
		if (continentParent.activeInHierarchy) {
			Instantiate (InstantiateMenuManager.instance.mainMenu);
			GameConstants.CheckTeam = true;
			Destroy (transform.root.gameObject);
		} else {
			for(int i=0;i<regionTeams.Length;i++){
				regionTeams [i].SetActive (false);
			}
			countryList.SetActive(false);
			continentParent.SetActive (true);	
		}
	}

	/// <summary>
	/// Subscribes to the dialog's static confirm event, marks the request as a video unlock and
	/// opens the confirmation dialog.
	/// </summary>
	public void watchVideoButton()
	{
		
		AlertDialogManager.AlertDialogConfirmButtonClicked+= AlertDialogConfirmButtonClicked;
		AlertDialogManager.descriptionText = "Are you really want to unlock level by watching video ad?";
		watchVideoToUnlock = true;
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = false;
		Instantiate(InstantiateMenuManager.instance.alertMenu);
	}
	void AlertDialogConfirmButtonClicked()
	{
		if (watchVideoToUnlock) {
			GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MapLevel;
			// The ad controller is looked up by the UI tag; if none is found, the confirm does
			// nothing further.
			GameObject adController = GameObject.FindGameObjectWithTag("UI");
			if(adController != null){
				AdConstants.currentState = AdConstants.States.OnRewarded;
				adController.GetComponent<AdController>().ChangeState();
			}
		}
	}
	/// <summary>
	/// Reopens a league by name without the click sound, the CoreLevels setup or the UnlockTeam
	/// check. It always fills the league's flags, leaves the instruction label as it was, and puts
	/// the pointer 70 units left of the slot instead of 100.
	/// </summary>
	public void SelectContinentAgain(string continent)
	{
		watchVideoButtonSprite.SetActive (true);				
		string selectedContinent = continent;
		if (GameConstants.isItemUnlocked (selectedContinent)) {	
			continentParent.SetActive(false);	
			GameConstants.selectedContinent = selectedContinent;
			countryList.SetActive(true);
			if (GameConstants.selectedContinent.Equals ("La Liga")) {
				limit = ControllerScript.AmericanTeams.Length;
				for (int i = 0; i < limit; i++) {
					regionTeams [i].SetActive (true);
					regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.AmericanTeams [i]);
					regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
					regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.AmericanTeams [i];
				}
				
			} else if (GameConstants.selectedContinent.Equals ("EnglishPremier")) {
				limit = ControllerScript.AfricanTeams.Length;
				for (int i = 0; i < limit; i++) {
					regionTeams [i].SetActive (true);
					regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.AfricanTeams [i]);
					regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
					regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.AfricanTeams [i];
				}
				
			} else if (GameConstants.selectedContinent.Equals ("League One")) {
				limit = ControllerScript.AsianTeams.Length;
				for (int i = 0; i < limit; i++) {
					regionTeams [i].SetActive (true);
					regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.AsianTeams [i]);
					regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
					regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.AsianTeams [i];
				}
				
			} else if (GameConstants.selectedContinent.Equals ("Bundesliga")) {
				limit = ControllerScript.OceanicTeams.Length;
				for (int i = 0; i < limit; i++) {
					regionTeams [i].SetActive (true);
					regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.OceanicTeams [i]);
					regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
					regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.OceanicTeams [i];
				}
			} else if (GameConstants.selectedContinent.Equals ("Champions League")) {
				limit = ControllerScript.EuropianTeams.Length;
				for (int i = 0; i < limit; i++) {
					regionTeams [i].SetActive (true);
					regionTeams [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.EuropianTeams [i]);
					regionTeams [i].GetComponent<Button> ().targetGraphic = regionTeams [i].GetComponent<Image> ();
					regionTeams [i].GetComponentInChildren<Text> ().text = ControllerScript.EuropianTeams [i];
				}
			}
		
			for (int i = 1; i <= limit; i++) {
				if (GameConstants.isItemUnlocked (selectedContinent + "_" + i)) {
					GameConstants.lastCountryUnlocked = i;
					teamLocks [i - 1].SetActive (false);
					teamPointer.transform.parent = teamLocks [i - 1].transform.parent.transform;
					teamPointer.transform.localPosition = new Vector3 (teamLocks [i - 1].transform.localPosition.x - 70,teamLocks [i - 1].transform.localPosition.y,teamLocks [i - 1].transform.localPosition.z);
					if (i < limit) {
						watchVideoButtonSprite.transform.parent = teamLocks [i].transform.parent.transform;
						watchVideoButtonSprite.transform.localPosition = new Vector3 (teamLocks [i].transform.localPosition.x, teamLocks [i].transform.localPosition.y, teamLocks [i].transform.localPosition.z);
					}else {
						watchVideoButtonSprite.SetActive(false);	
					}
				} else {
					teamLocks [i - 1].SetActive (true);
				}
			}
		} else {
			AlertDialogManager.descriptionText = "win against all the team of current region to unlock me.";
			AlertDialogManager.enableCloseButton = true;
			Instantiate(InstantiateMenuManager.instance.alertMenu);

		}
	}
	public void openPromoGame()
	{
		// Opens a fixed store page through the platform's URL handler.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.promogame");
	}
}
