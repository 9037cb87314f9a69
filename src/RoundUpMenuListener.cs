/*
 * Shows the round summary. Start hides the referee and HUD, fills in the flags, three-letter team
 * codes and GameStatsScript counters, and then picks one of three cases from CoreGame.gameTime and
 * CoreGame.gameOver. The case sets the heading, the status text, pulsing highlights and the ad
 * state. continueButtonClicked rechecks the same conditions. At half time it resumes play and
 * restores the HUD that Start stored; otherwise it opens the end menu for GameModeManager.mode and
 * possibly the rate prompt.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RoundUpMenuListener : MonoBehaviour
{
	private void Start()
	{
		// The && short-circuits when no camera is found. The rest of the class assumes a
		// MainCamera with CoreGame exists.
		if (GameObject.FindGameObjectWithTag("MainCamera") && GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().referee != null)
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().referee.SetActive(false);
		}
		GameConstants.loadMySelectedTeam();
		currentRoundLabel.text = string.Empty + GameConstants.currentRound;
		team1Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.team1Name);
		team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.team2Name);
		// Substring(0, 3) throws for names shorter than three characters. For example, "Abcdef"
		// becomes "ABC".
		ownTeamLabel.text = ControllerScript.team1Name.Substring(0, 3).ToUpper();
		// Unlike the flag, this label looks the name up by index team2 with no offset.
		otherTeamLabel.text = ControllerScript.getTeamNameInt(ControllerScript.team2).Substring(0, 3).ToUpper();
		Localization.LoadAndSelect(Localization.language);
		// Concatenating with string.Empty turns each int counter into text.
		totalPass.text = string.Empty + GameStatsScript.ownTeamPasses;
		totalAttacks.text = string.Empty + GameStatsScript.ownTeamAttacks;
		totalGoals.text = string.Empty + GameStatsScript.ownTeamGoals;
		totalDeaths.text = string.Empty + GameStatsScript.totalOwnPlayerDeaths;
		oTotalPass.text = string.Empty + GameStatsScript.otherTeamPasses;
		oTotalAttacks.text = string.Empty + GameStatsScript.otherTeamAttacks;
		oTotalGoals.text = string.Empty + GameStatsScript.otherTeamGoals;
		oTotalDeaths.text = string.Empty + GameStatsScript.totalOpponentDeaths;
		SoundEffectManager.instance.stopMatchBackgroundSound();
		SoundEffectManager.instance.playWhislteSound();
		SoundEffectManager.instance.playRoundUpSound();
		// The HUD reference is kept because Unity's tag search finds only active objects, so it
		// cannot be looked up again after deactivation.
		hud = GameObject.FindGameObjectWithTag("HUD");
		if (hud != null)
		{
			hud.SetActive(false);
		}
		// A game time of 45 counts as half time, while 70 or more does not.
		isHalfTime = (CoreGame.gameTime < 70);
		// There are three cases: half time with the game not over, game over at any time, and the
		// full-time summary.
		if (isHalfTime && !GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().gameOver)
		{
			Time.timeScale = 1f;
			currentRoundLabel.text = "half time";
			Localization.LoadAndSelect(Localization.language);
			GameObject ui = GameObject.FindGameObjectWithTag("UI");
			if (ui != null)
			{
				AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
				return;
			}
		}
		else if (GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().gameOver)
		{
			Time.timeScale = 1f;
			// The injury ending applies when either side has any deaths. Only strictly more own
			// deaths gives the loss text, so a tie such as 2 and 2 shows the win text.
			if (GameStatsScript.totalOwnPlayerDeaths > 0 || GameStatsScript.totalOpponentDeaths > 0)
			{
				currentRoundLabel.text = "Game Over";
				// Pingpong looping from 0.8 makes the death counters pulse indefinitely, even with
				// the time scale at zero.
				iTween.ScaleFrom(oTotalDeaths.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.8f,
					"y",
					0.8f,
					"Time",
					0.5f,
					"ignoretimescale",
					true,
					"isLocal",
					true,
					"EaseType",
					"easeOutBounce",
					"looptype",
					"pingpong"
				}));
				iTween.ScaleFrom(totalDeaths.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.8f,
					"y",
					0.8f,
					"Time",
					0.5f,
					"ignoretimescale",
					true,
					"isLocal",
					true,
					"EaseType",
					"easeOutBounce",
					"looptype",
					"pingpong"
				}));
				Localization.LoadAndSelect(Localization.language);
				if (GameStatsScript.totalOwnPlayerDeaths > GameStatsScript.totalOpponentDeaths)
				{
					status.text = "You\u00a0loosed.\u00a0All\u00a0of\u00a0your\u00a0players\u00a0got\u00a0injured,\u00a0you\u00a0are\u00a0unable\u00a0to\u00a0continue\u00a0match";
				}
				else
				{
					status.text = "You\u00a0Win.\u00a0Opposition\u00a0team\u00a0players\u00a0are\u00a0all\u00a0injured\u00a0and\u00a0unable\u00a0to\u00a0continue\u00a0match";
				}
				Localization.LoadAndSelect(Localization.language);
			}
			else
			{
				currentRoundLabel.text = "summary";
				iTween.ScaleFrom(oTotalGoals.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.8f,
					"y",
					0.8f,
					"Time",
					0.5f,
					"ignoretimescale",
					true,
					"isLocal",
					true,
					"EaseType",
					"easeOutBounce",
					"looptype",
					"pingpong"
				}));
				iTween.ScaleFrom(totalGoals.gameObject, iTween.Hash(new object[]
				{
					"x",
					0.8f,
					"y",
					0.8f,
					"Time",
					0.5f,
					"ignoretimescale",
					true,
					"isLocal",
					true,
					"EaseType",
					"easeOutBounce",
					"looptype",
					"pingpong"
				}));
				status.text = string.Empty;
				Localization.LoadAndSelect(Localization.language);
			}
			// Both game-over outcomes report OnHalfSummaryMenu, whereas the full-time case below
			// reports OnGameOver.
			GameObject ui = GameObject.FindGameObjectWithTag("UI");
			if (ui != null)
			{
				AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
				return;
			}
		}
		else
		{
			currentRoundLabel.text = "summary";
			iTween.ScaleFrom(oTotalGoals.gameObject, iTween.Hash(new object[]
			{
				"x",
				0.8f,
				"y",
				0.8f,
				"Time",
				0.5f,
				"ignoretimescale",
				true,
				"isLocal",
				true,
				"EaseType",
				"easeOutBounce",
				"looptype",
				"pingpong"
			}));
			iTween.ScaleFrom(totalGoals.gameObject, iTween.Hash(new object[]
			{
				"x",
				0.8f,
				"y",
				0.8f,
				"Time",
				0.5f,
				"ignoretimescale",
				true,
				"isLocal",
				true,
				"EaseType",
				"easeOutBounce",
				"looptype",
				"pingpong"
			}));
			status.text = string.Empty;
			Localization.LoadAndSelect(Localization.language);
			GameObject ui = GameObject.FindGameObjectWithTag("UI");
			if (ui != null)
			{
				AdConstants.currentState = AdConstants.States.OnGameOver;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
			}
		}
	}

	/// <summary>
	/// Uses the isHalfTime stored by Start together with the live gameOver flag. A match that ended
	/// after the summary opened goes to the end menus.
	/// </summary>
	public void continueButtonClicked()
	{
		Time.timeScale = 1f;
		if (this.isHalfTime && !GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().gameOver)
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().isHalfTime = true;
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().SetupGameAfterHalf();
			if (GameObject.FindGameObjectWithTag("MainCamera") && GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().referee != null)
			{
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CoreGame>().referee.SetActive(true);
			}
			// Destroy takes effect at the end of the frame, so the HUD and sound calls below still
			// run.
			Destroy(base.gameObject.transform.root.gameObject);
			if (this.hud != null)
			{
				this.hud.SetActive(true);
			}
			SoundEffectManager.instance.stopMenuBackgroundSound();
			SoundEffectManager.instance.playMatchBackgroundSound();
			SoundEffectManager.instance.playWhislteSound();
			return;
		}
		// SUDDEN_DEATH reuses the manager's league end menu. LEAGUE and the world-cup modes load
		// prefabs from Resources, and any other mode gets the quick end menu.
		if (GameModeManager.mode == GameModeManager.GameMode.SUDDEN_DEATH)
		{
			Instantiate<GameObject>(InstantiateMenuManager.instance.matchendLeague);
		}
		else if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE)
		{
			Instantiate(Resources.Load("SubMenus/MatchEndMenu_Leaguae"));
		}
		else if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL)
		{
			Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));
		}
		else
		{
			Instantiate<GameObject>(InstantiateMenuManager.instance.matchendQuick);
		}
		// After at least three wins, and only if the user has not rated yet, the rate prompt is
		// stacked over the end menu.
		if (GameConstants.totalNumberOfMatchesWon() >= 3 && !ControllerScript.hasUserRatedApp())
		{
			Instantiate<GameObject>(InstantiateMenuManager.instance.rateMenu);
		}
		Destroy(base.gameObject.transform.root.gameObject);
	}

	public Text totalPass;

	public Text totalAttacks;

	public Text totalGoals;

	public Text totalDeaths;

	public Text oTotalPass;

	public Text oTotalAttacks;

	public Text oTotalGoals;

	public Text oTotalDeaths;

	public Text ownTeamLabel;

	public Text otherTeamLabel;

	public Text status;

	public Image team1Flag;

	public Image team2Flag;

	public Text currentRoundLabel;

	/// <summary>
	/// The HUD found in Start, reactivated on resuming after half time.
	/// </summary>
	private GameObject hud;

	/// <summary>
	/// Set once in Start from the game time and read again when continuing.
	/// </summary>
	private bool isHalfTime;

	private GameObject crowd;
}
