/*
 * Runs the result screen after a tournament match. On Start it fills the team names, flags and
 * score from static match data. It then branches on the winner to pay the reward, show or hide the
 * next-match button and set the result label, and finally clears the match stats. A restart goes
 * through a confirmation dialog: restartButtonClicked subscribes the confirm handler, and it is
 * unsubscribed when the restart succeeds, when coins run short, or in OnDestroy. The next-match
 * path saves the win flag, advances the match counter on a win, and either pays the tournament
 * bonus and opens the victory scene or returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class TournamentPostMatchSummary : MonoBehaviour {
	public Text team1Name;
	public Text team2Name;
	public Text goalLabel ;
	public Image team1flag;
	public Image team2flag;
	/// <summary>
	/// Reset in Start and set only by restartButtonClicked, so the confirm handler reloads gameplay
	/// only after the restart button opened the dialog.
	/// </summary>
	bool isRestartButtonClicked;
	public Text coinLabel ;
	public Text bonusLabel ;
	public GameObject nextMatchButton ;
	public GameObject mainmenuButton;
	public GameObject restartButton;
	bool isPlayerWonMatch;
	void Start () {

		GameConstants.loadMySelectedTeam ();
		team1flag.sprite = Resources.Load <Sprite>("Flags/" + ControllerScript.team1Name);
		team2flag.sprite = Resources.Load <Sprite>("Flags/" + ControllerScript.team2Name);
		// Substring(0, 3) needs names of at least three characters; a shorter name throws
		// ArgumentOutOfRangeException. Team 2's label comes from its index through getTeamNameInt,
		// not from the stored team2Name used for its flag.
		team1Name.text = ControllerScript.team1Name.Substring (0, 3).ToUpper (); 
		team2Name.text = "" + ControllerScript.getTeamNameInt (ControllerScript.team2).Substring (0, 3).ToUpper ();
		goalLabel.text = GameStatsScript.ownTeamGoals + " - " + GameStatsScript.otherTeamGoals;
		isRestartButtonClicked = false;
		if (GameConstants.winner == GameConstants.Winner.PLAYER ) {
			isPlayerWonMatch = true;
			nextMatchButton.SetActive (true);
			// The win is recorded and the reward is added to the saved coin total once, when the
			// screen starts; the counting label is given the same amount as its ending value.
			GameConstants.recordAMatchWon ();
			int coinsToAdd = GameConstants.coinsToWinSuddenDeathMatch;
			coinLabel.gameObject.AddComponent<UICountingLabel> ();
			coinLabel.gameObject.GetComponent<UICountingLabel> ().endingValue = coinsToAdd;
			coinLabel.text = "" + coinsToAdd;
			bonusLabel.text = "reward";
			GameConstants.updateCoins (GameConstants.getCoins () + coinsToAdd);
			coinsToAdd = 0;
		} else if (GameConstants.winner == GameConstants.Winner.AI) {
			nextMatchButton.SetActive (false);
			coinLabel.text = "0";
			bonusLabel.text = "match loss";
		} else if (GameConstants.winner == GameConstants.Winner.DRAW) {
			bonusLabel.text = "match draw";
		}
		Localization.LoadAndSelect(Localization.language);

		// When the counter is 8 and the player won, the main-menu and restart buttons are removed,
		// which leaves next match as the way forward.
		if (GameConstants.suddenDeathMatchNumber == 8 && GameConstants.winner == GameConstants.Winner.PLAYER) {
			print ("//////////////-condition true");
			Destroy (mainmenuButton);
			Destroy (restartButton);
		}

		// This has to run after goalLabel has read the goal counts, because the reset clears them.
		GameStatsScript.resetStatsData ();
	}

	void Awake(){
	}

	void restartMatchForCoins(){
		ControllerScript.LoadGamePlayScene ();
	}
	/// <summary>
	/// If coins cover the restart cost, the cost is deducted before reloading. Otherwise the
	/// shortfall goes to neededCoins (cost 100 with 30 coins gives 70), and the subscription moves
	/// from this dialog to the insufficient-amount dialog.
	/// </summary>
	void AlertDialogConfirmButtonClicked(){
		if (GameConstants.getCoins () >= GameConstants.coinsToRestartSuddenDeathMatch) {
			Debug.Log ("onclick Event recieved in button listener");
			GameConstants.updateCoins (GameConstants.getCoins () - GameConstants.coinsToRestartSuddenDeathMatch);
			Debug.Log ("2: "+ GameConstants.getCoins ());
				if (isRestartButtonClicked) {
					restartMatchForCoins ();
				}
				// Called directly only to unsubscribe this handler from the static confirm event;
				// it does not destroy the object.
				OnDestroy ();
		}
		else {
			GameConstants.neededCoins = GameConstants.coinsToRestartSuddenDeathMatch - GameConstants.getCoins ();
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += new InsufficientAmountDialogListener.OnClickEvent  (insufficientDialogConfirmButtonClicked);
			AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
			InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
			AlertDialogManager.enableCloseButton = true;
			Instantiate (Resources.Load ("SubMenus/InsufficientAmoutDialog"));
		}
	}
	void insufficientDialogConfirmButtonClicked(){
		print ("Event Count: ");
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= new InsufficientAmountDialogListener.OnClickEvent  (insufficientDialogConfirmButtonClicked);
	}
	public void restartButtonClicked(){
		isRestartButtonClicked = true;
		// The handler is subscribed and the static dialog settings are filled before the dialog is
		// instantiated.
		AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText = "are you sure you want to restart match?";
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.shouldShowCoinWidget = true;
		AlertDialogManager.coinText =""+ GameConstants.coinsToRestartSuddenDeathMatch;
		Instantiate (InstantiateMenuManager.instance.alertMenu);
	}
	public void nextMatchButtonClicked(){
		Time.timeScale = 1;
		MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
		Debug.Log (" winner "+ GameConstants.winner + " " +GameConstants.Winner.PLAYER);
		// The win flag is written to PlayerPrefs, and the counter advances only on a win. After
		// the save, a counter of 9 with a win pays the tournament bonus, clears team2 and loads
		// the victory scene.
		if (GameConstants.winner != GameConstants.Winner.PLAYER) {
			GameConstants.isSuddenMatchWinner = 0;
			PlayerPrefs.SetInt ("isSuddenMatchWinner", GameConstants.isSuddenMatchWinner);

		} else {
			GameConstants.isSuddenMatchWinner = 1;
			GameConstants.suddenDeathMatchNumber ++;
			PlayerPrefs.SetInt ("isSuddenMatchWinner", GameConstants.isSuddenMatchWinner);
		}
		GameConstants.saveSuddenDeathTournament ();
		if (GameConstants.suddenDeathMatchNumber==9 && GameConstants.isSuddenMatchWinner == 1) {
			ControllerScript.team2 = 0;
			GameConstants.updateCoins (GameConstants.getCoins () + GameConstants.coinsToWinSuddenDeathTournament);
			ControllerScript.LoadVictoryMenuScene();
			Destroy (transform.root.gameObject);
		} else {
			ControllerScript.LoadMainMenuScene();
			Destroy(transform.root.gameObject);

		}

	}
	public void tellFriendButtonClicked(){}
	/// <summary>
	/// Quitting follows the same path as next match, so the result is still saved and the counter
	/// still advances.
	/// </summary>
	public void QuitMatchButtonClicked(){
		Time.timeScale = 1;
		nextMatchButtonClicked ();
	}
	void OnDestroy(){
		Debug.Log ("Removed From Listener");
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
	}
}
