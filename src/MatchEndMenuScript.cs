/*
 * Shows the end-of-match summary. On start it reads the shared match stats in GameStatsScript,
 * fills in team names, flags and score, and works out three slider targets. It then records
 * lifetime goals and passes, unlocks the next world-map level when that branch applies, pays the
 * win reward, updates challenge counters and finally clears the match stats. Update moves the
 * three sliders toward their targets each frame. The button handlers reset CoreLevels and set the
 * static MenuManager.state before loading a scene, and that state decides which menu opens next.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatchEndMenuScript : MonoBehaviour
	{

		//variable for coin label
		public Text coinLabel;
		//varibale to show last win confirmation
		public Text winBonusLabel;
		public Text team1Name;
		public Text team2Name;
		public Text goalLabel;
		public Text levelUnlockedLabel;
		public Image team1flag, team2flag;
		int stars = 0;
	
		public Slider poss, pass, attack;
		/// <summary>
		/// Slider targets are set once in Start. factor is the per-frame step, and it grows every
		/// frame in Update.
		/// </summary>
		float possValue = 0, passValue = 0, attackValue = 0, factor;

		// Use this for initialization
		void Start ()
		{
			//Setting Sliders to 0
			poss.value = 0;
			pass.value = 0;
			attack.value = 0;
			// Cleared first so the label stays empty in modes that take none of the unlock
			// branches below.
			levelUnlockedLabel.text = string.Empty;

			// Loading player selected team from PlayerPrefs
			GameConstants.loadMySelectedTeam ();

			team1flag.sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.team1Name);
			team2flag.sprite = Resources.Load<Sprite> ("Flags/" + ControllerScript.team2Name);

			team1Name.text = ControllerScript.team1Name;
			// Team 2 is held as an index, so its display name comes from getTeamNameInt rather
			// than from a name field.
			team2Name.text = "" + ControllerScript.getTeamNameInt (ControllerScript.team2);

			goalLabel.text = GameStatsScript.ownTempTeamGoals + " - " + GameStatsScript.otherTempTeamGoals;

			//Calculating percentages for Possession, Passing and Attacking

			//Possession percentage factor
			float pas = GameStatsScript.ownTeamPasses + GameStatsScript.otherTeamPasses + 1; 
			// The +1 keeps the divisor above zero when neither side passed. For example, 9 own
			// passes and 10 other passes give 9 / 20 = 0.45, which becomes the pass slider's
			// target.
			float possPer = GameStatsScript.ownTeamPasses / pas;

			//Calculate team goals avg
			float attac = GameStatsScript.ownTempTeamGoals + GameStatsScript.otherTempTeamGoals;
			// This is the player's share of all goals, so a 3-1 score gives 0.75 as the attack
			// slider's target.
			float attacPer = GameStatsScript.ownTempTeamGoals / attac;

			//Stars rating
			int starCount = GameStatsScript.ownTempTeamGoals - GameStatsScript.otherTempTeamGoals;
			// Goal difference picks the possession slider's target: 10 or more gives 1, 6 to 9
			// gives 0.9, 3 to 5 gives 0.6, 1 to 2 gives 0.55, and a draw or loss gives 0.3. For
			// example, 4-1 is a difference of 3, so the target is 0.6.
			if (starCount >= 10)
				possValue = 1;
			else if (starCount > 5 && starCount < 10)
				possValue = 0.9f;
			else if (starCount > 2 && starCount <= 5)
				possValue = 0.6f;
			else if (starCount > 0 && starCount <= 2)
				possValue = 0.55f;
			else
				possValue = 0.3f;

			passValue = possPer;
			attackValue = attacPer;


			//Record number of goals scored by player to date
			GameConstants.recordTotalGoals (GameStatsScript.ownTempTeamGoals);

			//Record total number of passes by player to date
			GameConstants.recordTotalPasses (GameStatsScript.ownTeamPasses);

			// Check Win
			if ((GameModeManager.mode == GameModeManager.GameMode.WORLDMAP) && CoreLevels.levelsArray[ControllerScript.team2].levelUnlocked) {
				// Each named branch fires when selectedCountry equals the length of the paired
				// team array. It unlocks the next competition and its first level, whose key is
				// the competition name plus "_1".
				if (GameConstants.selectedContinent.Equals("La Liga") && GameConstants.selectedCountry == ControllerScript.AmericanTeams.Length) {
					GameConstants.unlockItem ("EnglishPremier");
					GameConstants.unlockItem ("EnglishPremier_1");
			
					levelUnlockedLabel.text = " English Premier unlocked";
				} else if (GameConstants.selectedContinent.Equals("EnglishPremier") && GameConstants.selectedCountry == ControllerScript.AfricanTeams.Length) {
					GameConstants.unlockItem ("Bundesliga");
					GameConstants.unlockItem ("Bundesliga_1");
			
					levelUnlockedLabel.text = "Bundesliga unlocked";
				} else if (GameConstants.selectedContinent.Equals("Bundesliga") && GameConstants.selectedCountry == ControllerScript.OceanicTeams.Length) {
					GameConstants.unlockItem ("League One");
					GameConstants.unlockItem ("League One_1");
			
					levelUnlockedLabel.text = "League One unlocked";
				} else if (GameConstants.selectedContinent.Equals("League One") && GameConstants.selectedCountry == ControllerScript.AsianTeams.Length) {
					GameConstants.unlockItem ("Champions League");
					GameConstants.unlockItem ("Champions League_1");
			
					levelUnlockedLabel.text = "Champions League unlocked";
				} else if (GameConstants.selectedContinent.Equals("Champions League") && GameConstants.selectedCountry == ControllerScript.EuropianTeams.Length) {
					// The final competition has no further unlock, so only the label changes.
					Debug.Log ("gameFinished...");
					levelUnlockedLabel.text = "All levels unlocked";
				} else {
					// Otherwise the next level in the same competition is unlocked. For example,
					// continent "Bundesliga" with country 3 unlocks "Bundesliga_4".
					GameConstants.unlockItem (GameConstants.selectedContinent + "_" + (GameConstants.selectedCountry + 1));

					levelUnlockedLabel.text = "level unlocked";
				} 

				// Sets the outcome to a player win for this branch, so the reward block below runs
				// whatever value winner held before.
				GameConstants.winner = GameConstants.Winner.PLAYER;
			} else if ((GameModeManager.mode == GameModeManager.GameMode.WORLDMAP) && !CoreLevels.levelsArray[ControllerScript.team2].levelUnlocked) {
				levelUnlockedLabel.text = "challenge failed";

			} 
			// The reward depends on GameConstants.winner, which is set elsewhere (the pause menu's
			// quit path sets it to AI) and may have been overwritten just above.
			if (GameConstants.winner == GameConstants.Winner.PLAYER) {
				winBonusLabel.text = "Reward";

				GameConstants.recordAMatchWon ();

				// The bonus is added to the saved coin total, but the label shows only the amount
				// earned, not the new total.
				GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.CoinsEarnQuickMatchWin); 
				// A UICountingLabel is added at runtime and given the earned amount as its ending
				// value.
				coinLabel.gameObject.AddComponent<UICountingLabel> ();
				coinLabel.gameObject.GetComponent<UICountingLabel> ().endingValue = GameConstants.CoinsEarnQuickMatchWin;

				coinLabel.text = (GameConstants.CoinsEarnQuickMatchWin).ToString ();

				if (GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE) {
					// Record the number of challenges achieved
					GameConstants.setTotalWinsChallenges (GameConstants.getTotalWinsChallenges () + 1);
				}

			} else if (GameConstants.winner == GameConstants.Winner.AI) {
				
				coinLabel.text = "0";
				if ((GameModeManager.mode == GameModeManager.GameMode.WORLDMAP) && !CoreLevels.levelsArray[ControllerScript.team2].levelUnlocked) {
					levelUnlockedLabel.text = "challenge failed";
				}
				winBonusLabel.text = "match loss";

			} else if(GameConstants.winner == GameConstants.Winner.DRAW) {
				winBonusLabel.text = "draw ";
			}


			// Played challenges count up on every daily-challenge finish, whatever the outcome,
			// while wins are counted only in the PLAYER branch.
			if (GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE) {
				GameConstants.setTotalPlayedChallenges(GameConstants.getTotalPlayedChallenges() + 1);
			}



			// The stats reset that follows must stay last, because every read of GameStatsScript
			// above needs the finished match's values.
			Localization.LoadAndSelect (Localization.language);

			// Reset data after displaying in the match end screen
			GameStatsScript.resetStatsData ();
		}

		void Awake ()
		{

		}

	
		/// <summary>
		/// Quick match and daily challenge always return to the main menu. A team2 index of 1 or 4
		/// also does, and in that case MenuManager opens the gym menu. All other cases return to
		/// the world map.
		/// </summary>
		public void ResumeButtonClicked ()
		{
			// printing the mode for Comparision
			CoreLevels.instance.resetValues();
			Debug.Log ("Mode:" + GameModeManager.mode);

			if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE) {
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			} else if(ControllerScript.team2 == 1 || ControllerScript.team2 == 4) {
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			} else {
				MenuManager.state = MenuManager.MenuState.WORLD_MAP;
			}

			ControllerScript.LoadMainMenuScene ();
			// Unlike QuitMatch, this also destroys the whole result-screen hierarchy.
			Destroy (transform.root.gameObject);

		}

		public void EndMatchButtonClicked ()
		{
			QuitMatch ();
		}

		/// <summary>
		/// Reloads gameplay after resetting the level values. The match stats were already cleared
		/// in Start.
		/// </summary>
		public void RestartButtonClicked ()
		{
			CoreLevels.instance.resetValues();
			ControllerScript.LoadGamePlayScene ();
		}

		public void MoreGamesButtonCLicked ()
		{
			GameObject adMenu = GameObject.FindGameObjectWithTag ("UI");
			if (adMenu != null) {
				AdConstants.currentState = AdConstants.States.OnMoreGames;
				adMenu.GetComponent<AdController> ().ChangeState ();
			}
		}

		/// <summary>
		/// Uses the same destination rule as ResumeButtonClicked, but does not destroy this menu.
		/// </summary>
		void QuitMatch ()
		{
			// printing the mode for Comparision
			Debug.Log ("Mode:" + GameModeManager.mode);

			CoreLevels.instance.resetValues();

			if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE) {
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			} else if(ControllerScript.team2 == 1 || ControllerScript.team2 == 4) {
				MenuManager.state = MenuManager.MenuState.MAIN_MENU;
			} else {
				MenuManager.state = MenuManager.MenuState.WORLD_MAP;
			}

			ControllerScript.LoadMainMenuScene ();
		}

		void AlertDialogConfirmButtonClicked ()
		{
			QuitMatch ();
		}

		void OnDestroy ()
		{
			// Removes this handler from the static alert event so it is not called on a destroyed
			// object. Removing a handler that was never added does nothing.
			AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		}

		// Update is called once per frame
		void Update ()
		{
		
		
				// The step grows by 0.0005 every frame, so the bars speed up. After n frames a bar
				// has risen 0.0005·n(n+1)/2, which reaches 1 in about 63 frames. A bar can pass
				// its target by up to one step.
				factor += 0.0005f;

				if (poss.value < possValue) {
						poss.value += factor;
				}

				if (pass.value < passValue) {
						pass.value += factor;
				}


				if (attack.value < attackValue) {
						attack.value += factor;
				}
		}

    public void ShowRewardVideo()
    {
        // Marks the reward as coming from the match-end screen before the ad controller switches
        // to its rewarded state.
        GameConstants.rewardCurrentState = GameConstants.AdRewardStates.MatchEnd;
        GameObject adMenu = GameObject.FindGameObjectWithTag("UI");
        if (adMenu != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
    
}
