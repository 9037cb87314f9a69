/*
 * Pauses the match while this menu exists. Time.timeScale is set to 0 in Awake, OnEnable and
 * Start, and resume, restart and quit set it back to 1 before leaving. Start hides the HUD and
 * swaps the match music for menu music, and resume reverses both. Quitting records the match as
 * lost to the AI and opens the match-end menu for the current game mode.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseMenuListener : MonoBehaviour
	{
		/// <summary>
		/// Stored in Start so resume can reactivate the HUD, since finding by tag only returns
		/// active objects.
		/// </summary>
		private GameObject hud;
		public Text instructionLabel;

		void OnEnable ()
		{
			Time.timeScale = 0;
			// The banner appears only when the in-match flag equals 1 and a UI-tagged object
			// exists. OnDisable hides it under the same test.
			if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag ("UI")) {
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowBannerAd ();
			}
			if ((GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)) {
				// team2 is zero-based, so index 2 shows as "Level 3" followed by that level's
				// statement.
				instructionLabel.text = "Level " + (ControllerScript.team2 + 1) + " :-  " + CoreLevels.levelsArray [ControllerScript.team2].statement;
				SoundEffectManager.instance.playTypeWriterSound ();
			} else {
				instructionLabel.text = "---";
			}
		}

		void OnDisable ()
		{
			if (AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag ("UI")) {
				GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().HideBannerAd ();
			}
		}

		void Start ()
		{
			Time.timeScale = 0;
			hud = GameObject.FindGameObjectWithTag ("HUD");
			if (hud != null) {
				hud.SetActive (false);
			}
			
			SoundEffectManager.instance.stopMatchBackgroundSound();
			SoundEffectManager.instance.playMenuBackgroundSound();
		}

		void Awake ()
		{
			Time.timeScale = 0;
		}

	
		public void ResumeButtonClicked ()
		{
			Time.timeScale = 1;
			
			SoundEffectManager.instance.stopMenuBackgroundSound();
			SoundEffectManager.instance.playMatchBackgroundSound();
			Debug.Log (" resume button clicked : " + Time.timeScale);
			if (hud != null) {
				hud.SetActive (true);
			}
			Destroy (transform.root.gameObject);
		}

		public void EndMatchButtonClicked ()
		{
			QuitMatchConfirm ();
		}

		public void RestartButtonClicked ()
		{
			// Time.timeScale is global and persists across scene loads, so it is restored before
			// gameplay is reloaded.
			Time.timeScale = 1;
			GameStatsScript.resetStatsData ();
			CoreLevels.instance.resetValues ();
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

		void QuitMatchConfirm ()
		{
			Time.timeScale = 1;
			CoreGame.inGame.SetState (CoreGame.InGameState.BREAK_TIME);
			// The quitting player is recorded as the loser, so the match-end screen takes its AI
			// branch and pays no coins.
			GameConstants.winner = GameConstants.Winner.AI;
			// Quick match, world map, map and daily challenge share the quick match-end menu,
			// which is also the fallback for other modes. Sudden death uses the league prefab from
			// InstantiateMenuManager.
			if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH || GameModeManager.mode == GameModeManager.GameMode.WORLDMAP || GameModeManager.mode == GameModeManager.GameMode.MAP || GameModeManager.mode == GameModeManager.GameMode.DAILY_CHALLENGE) {
				Instantiate (InstantiateMenuManager.instance.matchendQuick);
			} else if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE) {
				Instantiate (Resources.Load ("SubMenus/MatchEndMenu_Leaguae"));
			} else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL) {

				Instantiate (Resources.Load ("SubMenus/WCMatchEndMenuManager"));
			} else if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH) {
				Instantiate (InstantiateMenuManager.instance.matchendLeague);
			} else {
				Instantiate (InstantiateMenuManager.instance.matchendQuick);
			}
			// Unhooks the alert event straight away. Destroy runs OnDestroy again later, and that
			// second removal does nothing.
			OnDestroy ();
			Destroy (transform.root.gameObject);
		}

		void AlertDialogConfirmButtonClicked ()
		{
			Debug.Log ("onclick Event recieved in button listener");
			QuitMatchConfirm ();
		}

		void OnDestroy ()
		{
			AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		}

    public void ShowRewardVideo()
    {
        // Marks the reward as coming from the pause menu before switching the ad controller to its
        // rewarded state.
        GameConstants.rewardCurrentState = GameConstants.AdRewardStates.Pause;
        GameObject adMenu = GameObject.FindGameObjectWithTag("UI");
        if(adMenu!=null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
}
