/*
 * Detects the ball entering this goal's trigger and records the goal for the correct side. The
 * linked keeper's tag decides the scorer: "GoalKeeper_Opponent" credits the local team and
 * CoreLevels.instance.goals, while "GoalKeeper" credits the visiting team. After a goal it clears
 * the ball's owner, disables the keeper's collider, sets isGoalScored to block repeat scoring, and
 * shows the goal label and HUD. Then 0.5 s later changeState switches CoreGame to PRE_GOAL and
 * hides the label, and 1.6 s after that the collider is turned back on.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{


    /// <summary>
    /// Overwritten in Start with the first Ball found in the scene, so any value set in the
    /// Inspector is replaced.
    /// </summary>
    public Ball Ball;
    /// <summary>
    /// OnTriggerEnter reads this object's GoalKeeper component in its first test, so it must be
    /// assigned for non-training modes.
    /// </summary>
    public GameObject goalKeeper;
    public CoreGame ingame;
    public MeshFilter red;
    GameObject goalLabel;

    Vector3[] arrayOriginalVertices;

    public GameObject gameplayHud;
    public GameObject goalHud;

    // Use this for initialization
    void Start()
    {
        if (GameModeManager.mode != GameModeManager.GameMode.TRAINING)
        {
            // Outside training, the goal HUD starts hidden and is shown only when a goal is
            // scored.
            goalHud.SetActive(false);
        }

        if (goalKeeper)
            goalKeeper.GetComponent<GoalKeeper>().goal = this;

        Ball = (Ball)FindObjectOfType(typeof(Ball));

        goalLabel = GameObject.FindGameObjectWithTag("GoalLabel");


    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnTriggerEnter(Collider other)
    {
      
        // The ball counts only outside training, when the keeper is not in PASS_HAND, no goal is
        // already pending, and play is not in a CORNER state.
        if (other.gameObject.tag == "Ball" && GameModeManager.mode != GameModeManager.GameMode.TRAINING && goalKeeper.GetComponent<GoalKeeper>().GetState() != GoalKeeper.GoalKeeper_State.PASS_HAND && !ingame.isGoalScored && Camera.main.GetComponent<CoreGame>().GetState() != CoreGame.InGameState.CORNER)
        {
            Debug.Log("......... goal through side ");
           
            Vector3 velocity = other.gameObject.GetComponent<Rigidbody>().velocity;
            velocity = transform.InverseTransformDirection(velocity);

            Ball.owner = null;

            // Turned back on by enableCollider, 2.1 s after the goal (0.5 s to changeState plus
            // 1.6 s).
            goalKeeper.GetComponent<CapsuleCollider>().enabled = false;

            // Also checking that play is not already in the GOAL state keeps one entry from adding
            // to the score twice.
            if (goalKeeper && goalKeeper.tag == "GoalKeeper_Opponent" && ingame.GetState() != CoreGame.InGameState.GOAL)
            {
                   ingame.score_local++;
                CoreLevels.instance.goals++;
                // Copying the score into GameStatsScript lets CoreLevels' full-time challenge
                // checks read it.
                GameStatsScript.ownTempTeamGoals = ingame.score_local;
                ingame.scoredbylocal = true;
                ingame.scoredbyvisiting = false;
                SoundEffectManager.instance.playGoalSound();
               
            }
            if (goalKeeper && goalKeeper.tag == "GoalKeeper" && ingame.GetState() != CoreGame.InGameState.GOAL)
            {
                ingame.score_visiting++;
                GameStatsScript.otherTempTeamGoals = ingame.score_visiting;
                ingame.scoredbylocal = false;
                ingame.scoredbyvisiting = true;
                SoundEffectManager.instance.playGoalSound();
               
            }

            Camera.main.GetComponent<CoreGame>().timeToChangeState = 0f;

            // Pops the label to full size over 0.5 s; changeState shrinks it back after a further
            // one-second delay.
            iTween.ScaleTo(goalLabel, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "easeType", "easeinoutbounce"));
            if (GameModeManager.mode != GameModeManager.GameMode.TRAINING)
            {
                if (ingame.scoredbylocal)
                {
                    GoalHUD.totalGoals = ingame.score_local.ToString();
                    if (GameModeManager.mode == GameModeManager.GameMode.WORLDCUP || GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL)
                    {
                        GoalHUD.flag = ControllerScript.team1Name;
                        GoalHUD.teamName = ControllerScript.team1Name;
                    }
                    else
                    {
                        GoalHUD.flag = ControllerScript.team1Name;
                        GoalHUD.teamName = ControllerScript.team1Name;
                    }
                }
                else
                {
                    GoalHUD.totalGoals = ingame.score_visiting.ToString();
                    // The visiting side's flag and name both come from the team2 index.
                    GoalHUD.flag = ControllerScript.getTeamNameInt(ControllerScript.team2);
                    GoalHUD.teamName =  ControllerScript.getTeamNameInt(ControllerScript.team2);
                }

                goalHud.SetActive(true);
                gameplayHud.SetActive(false);
            }

            // While this is true, the guard at the top ignores further ball entries.
            ingame.isGoalScored = true;
            Invoke("changeState", 0.5f);
        }
    }
    void changeState()
    {
        Camera.main.GetComponent<CoreGame>().SetState(CoreGame.InGameState.PRE_GOAL);
        iTween.ScaleTo(goalLabel, iTween.Hash("x", 0, "y", 0, "delay", 1.0f, "time", 0.5f, "easeType", "easeinoutbounce"));
        Invoke("enableCollider", 1.6f);
    }
    void enableCollider()
    {
        goalKeeper.GetComponent<CapsuleCollider>().enabled = true;
    }
}
