/*
 * Builds a thirteen-entry table of challenge levels and, during a world-map match, checks each
 * physics step whether the current challenge has been met. One of two fixed tables is chosen from
 * GameConstants.selectedContinent. The current level is always the entry at index
 * ControllerScript.team2. The public counters are written by other scripts (Goal increments goals
 * when the local side scores), and FixedUpdate compares them and GameStatsScript's goal totals
 * against the level's matchGoal and challengeType. Unlocking a level stops further checks; the
 * TimeLapse and PASS types also end the game and schedule gameEndController three seconds later.
 * resetValues must run between matches to clear the counters and flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class CoreLevels : MonoBehaviour
{
    /// <summary>
    /// Static, so the table outlives scene loads, but SetLevelValues replaces it on every Awake. It
    /// is indexed by ControllerScript.team2, so that value must stay within 0 to 12 or every lookup
    /// throws IndexOutOfRangeException.
    /// </summary>
    public static LevelManager.Level[] levelsArray;
    /// <summary>
    /// Set in Awake; if several CoreLevels objects exist, the one whose Awake ran last wins. Goal
    /// reaches the goal counter through this reference.
    /// </summary>
    public static CoreLevels instance;
    public int goals = 0;
    /// <summary>
    /// Read only by the PASS challenge, which also requires the local side to have just scored.
    /// </summary>
    public int passPerGoals = 0; //for pass challenge
    public int totalPassInMatch = 0;
    /// <summary>
    /// FixedUpdate compares this with 5399 and 5400, treating values at or past 5400 as full time
    /// in the ATTACK, PLAYERS, WOMEN, DEFEND and BOMB checks.
    /// </summary>
    public float timeMatch;
    /// <summary>
    /// Arms checking once per match; it stays true until resetValues, so clearing
    /// checkForChallangeComplete is not undone on the next step.
    /// </summary>
    bool shouldStartCheckingUpdate = false;
    /// <summary>
    /// Cleared when a TimeLapse challenge fails or the type tag is unrecognised, which halts all
    /// checks for the rest of the match.
    /// </summary>
    bool checkForChallangeComplete = false;
    GameObject AlertBody;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        // Runs after instance is assigned, so the table matches whatever competition was selected
        // when this object woke.
        SetLevelValues();
    }

  public  void SetLevelValues()
    {
        // The type tags used below ("TimeLapse", "DEFEND", "BOMB", "PASS", "ATTACK", "PLAYERS",
        // "WOMEN") are the exact strings FixedUpdate tests with case-sensitive ==.
        levelsArray = new LevelManager.Level[13];

        // These three competitions share the first table; any other value uses the second table.
        if (GameConstants.selectedContinent.Equals("La Liga") || GameConstants.selectedContinent.Equals("Bundesliga") || GameConstants.selectedContinent.Equals("Champions League"))
        {
            levelsArray[0] = new LevelManager.Level(0, 0, 0, true, 1, 0, "Score a goal to win first challenge", "TimeLapse", false);
            levelsArray[1] = new LevelManager.Level(4500, 1, 0, true, 2, 2, "Defend the goal post to win", "DEFEND", false);
            levelsArray[2] = new LevelManager.Level(1000, 1, 0, true, 0, 0, "Escape the hurdles to save your players from injuries", "BOMB", false);
            levelsArray[3] = new LevelManager.Level(3400, 0, 0, true, 10, 2, "Score a goal with minimum 10 passes", "PASS", false);
            levelsArray[4] = new LevelManager.Level(2000, 0, 3, true, 0, 0, "Team in a serious problem,save your team", "ATTACK", false);
            levelsArray[5] = new LevelManager.Level(4500, 0, 0, true, 1, 2, "Score 1 goal in last 15 mins", "TimeLapse", false);
            levelsArray[6] = new LevelManager.Level(4500, 4, 3, true, 2, 2, "Its almost half time passed, Defend well to win", "DEFEND", false);
            levelsArray[7] = new LevelManager.Level(4200, 3, 3, true, 4, 2, "6 players got injured, Win a match with only 4 players", "PLAYERS", false);
            levelsArray[8] = new LevelManager.Level(4500, 0, 0, true, 2, 2, "Score 2 goals in last 15 mins", "TimeLapse", false);
            levelsArray[9] = new LevelManager.Level(4300, 0, 1, true, 2, 2, "Women team is winning, Make a strategy to win against women", "WOMEN", false);
            levelsArray[10] = new LevelManager.Level(500, 2, 3, true, 5, 0, "goal with minimum 5 passes required in a match", "PASS", false);
            levelsArray[11] = new LevelManager.Level(3400, 0, 0, true, 10, 2, "Score a goal with minimum 10 passes", "PASS", false);
            levelsArray[12] = new LevelManager.Level(0, 2, 4, true, 0, 0, "Escape the hurdles to save your players from injuries", "BOMB", false);
        }
        else
        {
            levelsArray[0] = new LevelManager.Level(0, 2, 4, true, 0, 0, "save your player from being injured", "BOMB", false);
            levelsArray[1] = new LevelManager.Level(4500, 4, 3, true, 2, 2, "Its almost half time passed, Defend well to win", "DEFEND", false);
            levelsArray[2] = new LevelManager.Level(4800, 3, 3, true, 0, 2, "Last 10 minutes, score level. win a match", "ATTACK", false);
            levelsArray[3] = new LevelManager.Level(1500, 2, 1, true, 0, 0, "Escape the hurdles to save your players from injuries", "BOMB", false);
            levelsArray[4] = new LevelManager.Level(2000, 0, 5, true, 0, 0, "Team in a serious problem,save your team", "ATTACK", false);
            levelsArray[5] = new LevelManager.Level(500, 2, 3, true, 5, 0, "goal with minimum 5 passes required in a match", "PASS", false);
            levelsArray[6] = new LevelManager.Level(4500, 0, 0, true, 2, 2, "Score 2 goal in last 15 mins", "TimeLapse", false);
            levelsArray[7] = new LevelManager.Level(5000, 3, 3, true, 2, 2, "Win a match against women team", "WOMEN", false);
            levelsArray[8] = new LevelManager.Level(4500, 4, 3, true, 2, 2, "Its almost half time passed, Defend well to win", "DEFEND", false);
            levelsArray[9] = new LevelManager.Level(3400, 0, 0, true, 10, 2, "Score a goal with minimum 10 passes", "PASS", false);
            levelsArray[10] = new LevelManager.Level(4500, 2, 0, true, 2, 2, "You are winning, defend to win", "DEFEND", false);
            levelsArray[11] = new LevelManager.Level(2000, 2, 3, true, 4, 0, "Win a match with only 4 players", "PLAYERS", false);
            levelsArray[12] = new LevelManager.Level(5000, 0, 1, true, 0, 2, "Lead the scores to win the match", "ATTACK", false);
        }
    }

   /// <summary>
   /// Clears the per-match counters and both flags, re-locks the current level so FixedUpdate will
   /// check it again, and detaches the alert handler. Removing a handler that was never added does
   /// nothing, and the new delegate compares equal to the subscribed one because it wraps the same
   /// method on the same object.
   /// </summary>
   public void resetValues()
    {
        goals = 0;
        passPerGoals = 0;
        totalPassInMatch = 0;
        timeMatch = 0;
        shouldStartCheckingUpdate = checkForChallangeComplete = false;
        // FixedUpdate only evaluates a level while levelUnlocked is false, so without this a
        // replay would never be checked.
        levelsArray[ControllerScript.team2].levelUnlocked = false;
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);

    }
 
    // Update is called once per frame
    void FixedUpdate()
    {
        // Fires at most once per match: after this the first flag is true and the condition cannot
        // pass again.
        if (!shouldStartCheckingUpdate && Application.loadedLevelName.Equals("Football_Match") && GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
        {
            shouldStartCheckingUpdate = true;
            checkForChallangeComplete = true;
        }


        // Once a level unlocks, no branch runs again, so the three-second Invoke below is
        // scheduled only once.
        if (shouldStartCheckingUpdate && checkForChallangeComplete && !levelsArray[ControllerScript.team2].levelUnlocked)
        {
            if (levelsArray[ControllerScript.team2].challengeType == "TimeLapse")//score a goal in the last 15 mins
            {
                // Needs the goal count to equal matchGoal exactly before timeMatch reaches 5399.
                // Example: matchGoal 2, second goal at timeMatch 5000 unlocks. With one goal at
                // 5400 the failure branch below runs instead.
                if (goals == levelsArray[ControllerScript.team2].matchGoal && timeMatch < 5399f)
                {
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                    levelsArray[ControllerScript.team2].isHalf = 2;
                    GameConstants.matchWin = true;
                    CoreGame.inGame.gameOver = true;
                    Debug.Log("level unlocked");
                    //team scored within this time period so challenge is completed
                    Invoke("gameEndController", 3f);
                }
                else if (goals < levelsArray[ControllerScript.team2].matchGoal && timeMatch > 5399f)
                {
                    // Records the loss and stops checking, so the handler below is subscribed once
                    // rather than on every physics step.
                    GameConstants.matchWin = false;
                    checkForChallangeComplete = false;
                    AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
                    Debug.Log("...........alert menu ");
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "PASS")
            {
                //if 'x' number of passes happen then team complets the goal
                if (instance.passPerGoals >= levelsArray[ControllerScript.team2].matchGoal && CoreGame.inGame.scoredbylocal)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                    levelsArray[ControllerScript.team2].isHalf = 2;
                    CoreGame.inGame.gameOver = true;
                    Debug.Log("level unlocked");
                    Invoke("gameEndController", 3f);
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "ATTACK")
            {
                //if the player scores a goal and lead the others to secure the match
                if (GameStatsScript.ownTempTeamGoals > GameStatsScript.otherTempTeamGoals && timeMatch>=5400f)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "PLAYERS")
            {
                //if the player scores a goal and lead the others to secure the match
                if (GameStatsScript.ownTempTeamGoals > GameStatsScript.otherTempTeamGoals && timeMatch >= 5400f)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "WOMEN")
            {
                //if the player scores a goal and lead the others to secure the match
                if (GameStatsScript.ownTempTeamGoals > GameStatsScript.otherTempTeamGoals && timeMatch >= 5400f)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "DEFEND")
            {
                //equal or more goals at full time
                if (GameStatsScript.ownTempTeamGoals >= GameStatsScript.otherTempTeamGoals && timeMatch >= 5400f)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else if (levelsArray[ControllerScript.team2].challengeType == "BOMB")
            {
                // Exactly nine opponent deaths unlock at any point in the match. Otherwise the
                // level unlocks on a draw or lead at full time, like DEFEND.
                if (GameStatsScript.totalOpponentDeaths == 9)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
                else if (GameStatsScript.ownTempTeamGoals >= GameStatsScript.otherTempTeamGoals && timeMatch >= 5400f)
                {
                    Debug.Log("level unlocked");
                    levelsArray[ControllerScript.team2].levelUnlocked = true;
                }
            }
            else
            {
                // An unrecognised type tag stops checking until resetValues.
                checkForChallangeComplete = false;
            }
        }
    }

    /// <summary>
    /// Subscribed when a TimeLapse challenge fails; on confirmation it calls the sudden-death quit
    /// and static reset, then destroys the alert object.
    /// </summary>
    void AlertDialogConfirmButtonClicked()
    {
        Debug.Log("onclick Event recieved in button listener");
        GameConstants.SuddenDeathQuitAndResetStaticVariables();
       
        Destroy(AlertBody);
    }

    void restartMatch()
    {
      
        // Restores normal time in case the game was paused with timeScale 0, so the reloaded scene
        // is not frozen.
        Time.timeScale = 1;
        //reset the logical values
        resetValues();
        //reset the game values
        ControllerScript.LoadGamePlayScene();
        // resetValues has already removed this handler, so this second removal does nothing.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
    }

    void gameEndController()
    {
        Debug.Log("gameEndController");
        CoreGame.inGame.gamefinished();
       
        // Cancels any other pending call to this method so the match is not finished twice.
        CancelInvoke("gameEndController");
    }
}
