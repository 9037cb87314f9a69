/*
 * Runs one match as a state machine on a MonoBehaviour. Awake chooses the opponent model set, the
 * uniform textures and the difficulty, collects both teams by tag and applies world-map challenge
 * rules; Start enters PREPARE_TO_KICK_OFF and loads formation positions. Each FixedUpdate, once
 * timeToChangeState is below zero, switches on InGameState, and each restart (kick-off, corner,
 * goal kick, throw-in) is a chain of states that moves one step at a time and ends back in
 * PLAYING. The corner and throw-in states read public fields such as cornerTrigger, cornerSource,
 * positionSide and lastTouched, so those must be set before the state is switched. Half time swaps
 * goals and triggers through setupTeamsAfterHalftimeGoalChange, and gamefinished or deathGameOver
 * decide the winner and open the summary menu two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine.UI;
using DG.Tweening;

public class CoreGame : MonoBehaviour
{
    /// <summary>
    /// Awake can lower this to the level's matchGoal in a PLAYERS challenge. The players list must
    /// hold at least this many entries, and each formation template at least this many children,
    /// because both position loops index them directly from 0 up to this value.
    /// </summary>
    private int teamPlayersLimit = GameConstants.availablePlayersInLineUp; // Te limita no solo los jugadores seleccionados en la scene, tambien la posicion de los mismos al encender el partido
    /// <summary>
    /// This sizes the opponent transform arrays, but the copy loops run to the template's
    /// childCount and the apply loops run to opponents.Count. A template must therefore have no
    /// more children than this value and at least as many as there are opponents.
    /// </summary>
    private int teamOpponentLimit = GameConstants.availableOpponentsInLineUp; // Te limita no solo los jugadores seleccionados en la scene, tambien la posicion de los mismos al encender el partido
    /// <summary>
    /// Read only by SetInitialPositions to choose the opponent template branch, and set back to 1
    /// in Start.
    /// </summary>
    private int opponentLineUp = 1;
	/// <summary>
	/// Refreshed at the top of every FixedUpdate before the switch runs, so it shows the state as
	/// it was at the start of that step.
	/// </summary>
	public string st; // variable para pasar por string los estados
    public bool shouldKickOffNow;
    public bool isHalfTime = false;
    public bool gameOver = false;
    /// <summary>
    /// Once playerDead is set true, FixedUpdate adds frame time here and clears both fields when
    /// the total passes 3 seconds.
    /// </summary>
    public float playerDeadTime = 0f;
    public bool playerDead = false;
    /// <summary>
    /// While gameStatsUpdate is false, FixedUpdate adds time here and sets the flag back to true
    /// after more than 2 seconds, then zeroes the timer.
    /// </summary>
    private float gameStatsUpdateTime = 0f;
    public bool gameStatsUpdate = true;

    public GameObject gameplayHud;
    public GameObject goalHud;

	public GameObject referee;
    public GameObject bombInitializer;

    private int groundTextureNumber;
    public Material groundFields;
    public UITexture blobSprite;
    public Player[] playersLocal;
    public Player[] playersVisit;

    public GameObject actionButtons;
    public int goalAttempts;
    public bool sideTrigger;
    public bool ballTransformToHand;
    //Boolean flag to check if cutscene has ended and
    //CelebrationCamera has been Abandoned/Ended
    public bool isCutSceneEnd = false;

    /// <summary>
    /// Set true at the moment the goal-kick release in GOAL_KICK_KICKING pushes the ball.
    /// </summary>
    private bool playState = false;
    private float kickTime;

    private Camera_Script cameraScript;

    public enum InGameState { CAMERA_SHOW, PLAYING, TRAINING, TRAINING_FINISH, PREPARE_TO_KICK_OFF, KICK_OFF, PRE_GOAL, GOAL, CORNER, CORNER_CHASING, CORNER_DOING, CORNER_DOING_2, CORNER_DONE, GOAL_KICK, GOAL_KICK_RUNNING, BREAK_TIME, GOAL_KICK_KICKING, THROW_IN, THROW_IN_CHASING, THROW_IN_DOING, THROW_IN_DONE, START_TIME, GAME_OVER }
    /// <summary>
    /// Start overwrites this with PREPARE_TO_KICK_OFF, so PLAYING is only the value before Start
    /// runs.
    /// </summary>
    private InGameState state = InGameState.PLAYING;
    public enum LevelOfDifficulty { EASY, MEDIUM, HARD }
    public LevelOfDifficulty difficulty = LevelOfDifficulty.MEDIUM;
	
	public enum eKindCompetition {
        FRIENDLY,
		ONLINE
	}
	/// <summary>
	/// The conceding team takes the kick-off. With the defaults (visiting true, local false), the
	/// first PREPARE_TO_KICK_OFF gives the ball to the local passer. KICK_OFF clears both flags,
	/// and SetupGameAfterHalf sets local to true so the opponents restart the second half.
	/// </summary>
	[HideInInspector] public bool scoredbyvisiting = true;
	[HideInInspector] public bool scoredbylocal = false;
	[HideInInspector] public bool shouldDisplaySummary = true;
	public enum player_config{
		C3_4_3,
		C4_1_5,
		C4_3_3
	}
	public static player_config configState;

    public List<GameObject> players = new List<GameObject>();
    public List<GameObject> opponents = new List<GameObject>();
    public List<GameObject> playerNames;
    public GameObject goalKeeper;
    /// <summary>
    /// Updated every FixedUpdate from Ball.owner, but only while an owner exists. It therefore
    /// keeps the last holder after the ball runs free, and the CORNER and THROW_IN states copy it
    /// to decide which team restarts.
    /// </summary>
    public GameObject lastTouched;
    /// <summary>
    /// FixedUpdate lowers this every step and runs the state switch only while it is negative. It
    /// starts at 0, so the switch runs on the first step; setting it to 2 would skip the switch for
    /// about two seconds.
    /// </summary>
    public float timeToChangeState = 0f;
    public Ball Ball;
    public Transform center;
    public bool isGoalScored = false;
    public bool hasSkippedCelebration = false;
    private GameObject whoLastTouched;
    public GameObject areaCorner;
    public GameObject lastCandidate;
    /// <summary>
    /// GOAL lowers this by 0.6 of the frame time, so the starting 4 lasts about 4 / 0.6 ≈ 6.7
    /// seconds before the reset to PREPARE_TO_KICK_OFF.
    /// </summary>
    private float timeToKickOff = 4f;
    public int score_local = 0;
    public int score_visiting = 0;
    public ScorerTimeHUD scorerTime;
    /// <summary>
    /// Half marker: 0 becomes 1 once gameTime exceeds 44, and 1 becomes 2 (half time) once gameTime
    /// exceeds 14. Because both checks run in the same step, gameTime 45 moves it from 0 straight
    /// to 2. A value of 2 also makes the position loaders use the swapped templates.
    /// </summary>
    public int bFirstHalf = 0;
    /// <summary>
    /// Filled from the team XML colour nodes in LoadTeams. A file with more than eight colours
    /// would run past the end of these arrays, and material j of a player takes entry j.
    /// </summary>
    private readonly Color[] colorsTeamLocal = new Color[8];
    private readonly Color[] colorsTeamVisit = new Color[8];
    public Player.TypePlayer[] onlineTypePlayers = new Player.TypePlayer[] { Player.TypePlayer.ATTACKER, Player.TypePlayer.DEFENDER, Player.TypePlayer.MIDDLER, Player.TypePlayer.MIDDLER };
    public eKindCompetition kindCompetition = eKindCompetition.FRIENDLY;
    public string[] onlineNumbers = new string[] { "2", "3", "4", "9" };
    public Image spriteShieldLocal;
    public Image spriteShieldVisit;
    public AudioClip finalSound;
    /// <summary>
    /// Makes the final-time sound start only once per match, the first step after minute 80 when
    /// sound is on.
    /// </summary>
    private bool playedFinalSound = false;
    public Vector3[] onlinePostionPlayers;

    public Transform goal_kick;

    public Transform goal_kick_own;
    public Transform goal_kick_opponent;

    public GameObject cornerTrigger;
    public Transform cornerSource;
    public Ball sphere;
    public GameObject candidateToThrowIn;
    public Vector3 target_throw_in;
    /// <summary>
    /// Holds the aim coordinate at throw-in setup. THROW_IN_CHASING clamps the moving aim point to
    /// two units either side of it.
    /// </summary>
    private float target_throw_in_z_value;

    /// <summary>
    /// Countdown before a computer-side throw-in is taken. It is reset to 0.1 each time it fires so
    /// the next throw-in waits the same time.
    /// </summary>
    private float timeToSaqueopponent = 0.1f;
    /// <summary>
    /// Countdown in CORNER_CHASING before a computer-side corner is taken. It is reset to 2.1 after
    /// firing.
    /// </summary>
    private float timeToSaqueopponentCorner = 2.1f;
    /// <summary>
    /// Short pause in CORNER_DOING before the taker's kick animation starts, reset to 0.1 after it
    /// fires.
    /// </summary>
    private float timeToCornerKick = 0.1f;
    private float timeToStartCorner = 0f;

    public GameObject goalKeeperOwn;
    public GameObject goalKeeperOpponent;
    // Añadido para Saque de Banda
    public Vector3 positionSide;
    /// <summary>
    /// Set in Awake, so the instance whose Awake ran last is the one reachable through this field.
    /// </summary>
    public static CoreGame inGame;



    // ===================================================
    public Player passer;
    public Player passed;

    public Player passer_opponent;
    public Player passed_opponent;

    //======= variables de posicion para el cambio de porteria en el desarrollo de partido

    public GameObject goalPosition1;
    public GameObject goalPosition2;

    public GameObject saquePorteria1;
    public GameObject saquePorteria2;
    public GameObject cornerTrigger1;
    public GameObject cornerTrigger2;
    public GameObject goalTrigger1;
    public GameObject goalTrigger2;

    public GameObject areaTrigger1;
    public GameObject areaTrigger2;
    GameObject crowd;
    /// <summary>
    /// Reset to 0 in Start and compared against 44, 14 and 90 in the PLAYING state.
    /// </summary>
    public static int gameTime;
    public Text passButtonHUDLabel;

    public Material playerMat;
    public Material opponentMat;
    
    public GameObject maleOpponents;
    public GameObject femaleOpponents;
    public GameObject goalIndicators;



    // ================================================================
    #region  Initializators -
	void OnEnable ()
	{
		// The result may be null if no object has the tag; displayMatchEndMenu checks for that
		// before hiding the referee.
		referee = GameObject.FindGameObjectWithTag("Referee");
	}
	
    void Awake()
    {
        inGame = this;
        // The world-map mode is tested first, so the level array is only read here in world-map
        // matches. Exactly one of the two opponent model sets is switched on.
        if(GameModeManager.mode == GameModeManager.GameMode.WORLDMAP && CoreLevels.levelsArray[ControllerScript.team2].challengeType.Equals("WOMEN"))
        {
            femaleOpponents.SetActive(true);
        }
        else
        {
            maleOpponents.SetActive(true);
        }
        // The loaded uniform is instantiated and assigned to the shared material, so every
        // renderer using playerMat or opponentMat shows the new texture.
        playerMat.mainTexture = Instantiate(Resources.Load("Uniforms/Uniform_" + GameConstants.getUniformNumber())) as Texture2D;
        opponentMat.mainTexture = Instantiate(Resources.Load("Uniforms/Uniform_" + PLayerListController.RandomOpponentShirt)) as Texture2D;
        SetGroundTexture();
		// kindCompetition still holds its inspector value here, because Start sets it from
		// PlayerPrefs only later. An ONLINE value set in the inspector therefore sends the scene
		// straight back to MainMenu.
		if (kindCompetition == eKindCompetition.ONLINE) {
			Application.LoadLevel ("MainMenu");
		}
        // The first run stores Easy. Any stored string other than the three known names leaves the
        // field at its MEDIUM default.
        if (!PlayerPrefs.HasKey("LevelOfDifficulty")) {PlayerPrefs.SetString("LevelOfDifficulty", "Easy"); }
        string level = PlayerPrefs.GetString("LevelOfDifficulty");
        if (level == "Easy"){difficulty = LevelOfDifficulty.EASY;}
        else if (level == "Medium") {difficulty = LevelOfDifficulty.MEDIUM;}
        else if (level == "Hard") { difficulty = LevelOfDifficulty.HARD;}
 
        string local = PlayerPrefs.GetString("Local");
        string visit = PlayerPrefs.GetString("Visit");

        // Both names are replaced only when both are empty; if only one is empty it stays empty.
        if (local == string.Empty && visit == string.Empty)
        {
            local = "EEUU";
            visit = "Germany";
        }

        // Only active objects with these tags are found, and later code indexes the lists by
        // position (players[0], players[i] up to teamPlayersLimit). Formation slot i therefore
        // pairs with whatever object lands at index i in the search result.
        players = new List<GameObject>(GameObject.FindGameObjectsWithTag("PlayerTeam1"));
        opponents = new List<GameObject>(GameObject.FindGameObjectsWithTag("OponentTeam"));
        
        // This rewrites the stored names after they were read into the locals above, so the new
        // values only take effect on the next read.
        if (PlayerPrefs.GetString("KindCompetition") == "Online")
        {
            PlayerPrefs.SetString("Local", "Player_1");// SRC = Assets/Resources/Teams/
            PlayerPrefs.SetString("Visit", "Player_2");
        }
        
        // PLAYING counts this down and sets it back to 1 whenever it drops below zero.
        timeToChangeTimeMatch = 1;

        // challengeType is read before the mode test, so ControllerScript.team2 must be a valid
        // level index even outside world-map mode.
        if (CoreLevels.levelsArray[ControllerScript.team2].challengeType.Equals("PLAYERS") && GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
        {
            // Example: matchGoal 5 with 8 tagged players deactivates indices 5 to 7. Those objects
            // stay in the list and still receive the SetState calls made by the loops over
            // players.
            teamPlayersLimit = CoreLevels.levelsArray[ControllerScript.team2].matchGoal;
            for (int index = teamPlayersLimit; index < players.Count; index ++)
            {
                players[index].SetActive(false);
            }
        }

        // Set explicitly in both branches, so the scene's starting active flag for the bomb object
        // does not matter.
        if(GameModeManager.mode == GameModeManager.GameMode.WORLDMAP && CoreLevels.levelsArray[ControllerScript.team2].challengeType.Equals("BOMB")) {
            bombInitializer.SetActive(true);
        } else {
            bombInitializer.SetActive(false);
        }
    }
    /// <summary>
    /// Waits 0.1 seconds before loading the scene by name.
    /// </summary>
    IEnumerator LoadScene(string _name)
    {
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel(_name);
    }
	void Nothing (){}
    /// <summary>
    /// Every PREPARE_TO_KICK_OFF step calls this. It clears each player's celebration flag, turns
    /// the ball collider back on, clears isGoalScored and reactivates both keepers. Outside
    /// training it also swaps the goal HUD for the gameplay HUD when those objects are assigned.
    /// </summary>
    void enablePlayer_BallAfterGoal()
    {
        for (int i = 0,c1 = players.Count; i < c1; i++)
        {
            players[i].GetComponent<Player>().celebCompleted = false;
        }
        for (int i = 0,c1 = opponents.Count; i < c1; i++)
        {
            opponents[i].GetComponent<Player>().celebCompleted = false;
        }
        Ball.gameObject.GetComponent<SphereCollider>().enabled = true;
        isGoalScored = false;
        goalKeeperOwn.SetActive(true);
        goalKeeperOpponent.SetActive(true);
        if (GameModeManager.mode != GameModeManager.GameMode.TRAINING)
        {
            if(goalHud) {
                goalHud.SetActive(false);
            } if (gameplayHud) {
                gameplayHud.SetActive(true);
            }
        }
    }

    void SetGroundTexture() {
     }
    /// <summary>
    /// The order matters: the camera script is fetched first, because the states and the
    /// end-of-match code write its offsets. SetInitialPositions runs before SetKickOffPositions,
    /// and setParametersForHalfTime may rerun both with the goals swapped.
    /// </summary>
    void Start()
    {
        isHalfTime = false;
        opponentLineUp = 1;
        cameraScript = Camera.main.gameObject.GetComponent<Camera_Script>();

		SoundEffectManager.instance.stopMenuBackgroundSound();
		SoundEffectManager.instance.playMatchBackgroundSound();
		SoundEffectManager.instance.playWhislteSound();

		string kind = PlayerPrefs.GetString("KindCompetition");
	    // Only the exact string Friendly changes the field; any other stored value keeps the
	    // inspector setting.
	    if(kind == "Friendly") kindCompetition = eKindCompetition.FRIENDLY;
	    if(kind == "Friendly") PlayerPrefs.SetString("NeverPlayed", "Yes");
            gameTime = 0;


        state = InGameState.PREPARE_TO_KICK_OFF;
        // Each list needs at least two entries or these index reads throw. SetKickOffPositions
        // just below replaces all four picks with active players.
        passer = players[0].GetComponent<Player>();
        passed = players[1].GetComponent<Player>();
        passer_opponent = opponents[0].GetComponent<Player>();
        passed_opponent = opponents[1].GetComponent<Player>();
        // Loaded before the position calls, so a world-map level resumed in the second half uses
        // the swapped formation templates.
        if (GameModeManager.mode == GameModeManager.GameMode.WORLDMAP)
            bFirstHalf = CoreLevels.levelsArray[ControllerScript.team2].isHalf;

        SetInitialPositions();
        SetKickOffPositions();
        setParametersForHalfTime();
        GameConstants.recordAMatchPlay();
        // Starts the goal-kick keeper as the own keeper, so the nearest-keeper test in GOAL_KICK
        // is skipped unless this field is null.
        goalKeeper = goalKeeperOwn;
  
    }

    /// <summary>
    /// A world-map level whose stored timePassed is at or above 2700 starts with the ends already
    /// swapped.
    /// </summary>
    void setParametersForHalfTime() {
        if(GameModeManager.mode == GameModeManager.GameMode.WORLDMAP && CoreLevels.levelsArray[ControllerScript.team2].timePassed >= 2700f) {
            setupTeamsAfterHalftimeGoalChange();
        }
    }
    /// <summary>
    /// Plays the final sound.
    /// </summary>
    IEnumerator PlayFinalSound()
    {
        GetComponent<AudioSource>().clip = finalSound;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(10.0f);
    }

    #endregion
    // ========================================================================================

    public InGameState GetState()
    {
        return state;
    }
    public void SetState(InGameState _state)
    {
        state = _state;
    }
    // ========================================================================================
    #region Goalkeeper fly control
    public bool CheckIfGKisFlying(GoalKeeper gk) { return false;}
    #endregion

    float timeToChangeTimeMatch { get; set; }
    
    /// <summary>
    /// Time.deltaTime inside FixedUpdate gives the fixed physics step, so every timer here advances
    /// in fixed increments. Most branches below also run again on each step while their state is
    /// unchanged.
    /// </summary>
    void FixedUpdate()
    {

        if (!gameStatsUpdate) {
            gameStatsUpdateTime += Time.deltaTime;
            if(gameStatsUpdateTime > 2) {
                gameStatsUpdate = true;
                gameStatsUpdateTime = 0f;
            }
        }
        st = state.ToString();
        if (state == InGameState.PLAYING) {
            // Only checked during PLAYING. Nine deaths on either side end the match through
            // deathGameOver, which moves the state to BREAK_TIME so this check does not fire
            // again.
            if( GameStatsScript.totalOpponentDeaths == 9 || GameStatsScript.totalOwnPlayerDeaths == 9  ) {
                gameOver = true;
                if(gameOver) {
                    state = InGameState.GAME_OVER;
                    deathGameOver();
                    Debug.Log("GameOver");
                }
            }
        }
        
        if (playerDead) {
            playerDeadTime += Time.deltaTime;
            if(playerDeadTime > 3f) {
                playerDead = false;
                playerDeadTime = 0;
            }
        }

        if (Ball.owner != null)
        {
	        if(Ball.owner != null)
	        	lastTouched = Ball.owner;
        }
        // isCutSceneEnd is not cleared here, so the camera and action buttons are turned back on
        // at any later step that finds the camera script disabled while the flag is still set.
        if (!cameraScript.enabled && isCutSceneEnd)
        {
            cameraScript.enabled = true;
            actionButtons.SetActive(true);
            // Turn on all input buttons
        }
        
        if (sphere.owner != null && sphere.owner.gameObject.tag == "PlayerTeam1")
        {
            if (GameObject.FindGameObjectWithTag("HUD") != null)
            {
                passButtonHUDLabel.text = "PASS";
            }
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("HUD") != null)
            {
                passButtonHUDLabel.text = "PASS";
            }
        }

        timeToChangeState -= Time.deltaTime; //cuando el juego empieza el balón hace un cooldown

        if (timeToChangeState < 0) // lo que hace es continuamente estar comparando el estado actual con los del switch.
        {
            switch (state)
            {
                case InGameState.TRAINING:
                    break;

                case InGameState.TRAINING_FINISH:
                    break;
                case InGameState.PLAYING:
				timeToChangeTimeMatch -= Time.deltaTime;
				if (timeToChangeTimeMatch < 0)
				{
					timeToChangeTimeMatch = 1f;
				}
                // This runs after minute 80 once per match, and only when sound is on at that
                // moment.
                if (scorerTime.minutes > 80 && !playedFinalSound && ControllerScript.isSoundOn()) {
                    playedFinalSound = true;
                    SoundEffectManager.instance.playFinalTimeSound();
                }
				// With minutes past 90 and no half-time marker yet, friendly and online matches
				// store both scores and return to MainMenu after the 0.1-second delay in
				// LoadScene.
				if (scorerTime.minutes > 90 && bFirstHalf == 0)
				{
					if (kindCompetition == eKindCompetition.FRIENDLY || kindCompetition == eKindCompetition.ONLINE )
					{
						PlayerPrefs.SetInt("ScoreLocal", score_local);
						PlayerPrefs.SetInt("ScoreVisit", score_visiting);
						StartCoroutine (LoadScene("MainMenu"));
					}
				}

                if (gameTime > 44 && bFirstHalf == 0) bFirstHalf = 1;

 			    // Half time whistles, moves to BREAK_TIME and resets the camera offset. It also
 			    // raises the animation flag that PlayHalfTimeAnimation checks when it is invoked 2
 			    // seconds later.
 			    if (gameTime > 14 && bFirstHalf == 1)
                {
                    bFirstHalf = 2;
                    SoundEffectManager.instance.playWhislteSound();
                    state = InGameState.BREAK_TIME;
                    cameraScript.targetOffsetPos = cameraScript.normalOffset;
                    showHudMenu("Half Time");
                    GameConstants.isHalfTimeAnimationRunning = true;
                    Invoke("PlayHalfTimeAnimation",2f);
                }

                // End Game
                if (gameTime >= 90 && shouldDisplaySummary && bFirstHalf == 2 ) {
                    shouldDisplaySummary = false;
                    PlayerPrefs.SetInt("ScoreLocal", score_local);
                    PlayerPrefs.SetInt("ScoreVisit", score_visiting);
                    sphere.transform.position = center.position;
                    gamefinished();

                }
                break;
            // Runs for one step and then moves to GOAL. If the local team scored, every local
            // player celebrates, including the last ball owner when tagged PlayerTeam1, and the
            // opponents turn SAD. Otherwise every local player is SAD and every opponent
            // celebrates. Online matches skip the animation states.
            case InGameState.PRE_GOAL:
		        if (kindCompetition != eKindCompetition.ONLINE){
		            foreach (GameObject p in players){
		                if (scoredbylocal && p != Ball.lastBallOwner){
		                    p.GetComponent<Player>().SetState(Player.Player_State.CELEBRATION);
		                }
		                else if (scoredbylocal && p == Ball.lastBallOwner && Ball.lastBallOwner.tag.Equals("PlayerTeam1")){
		                    Ball.lastBallOwner.GetComponent<Player>().SetState(Player.Player_State.CELEBRATION);
		                }
		                else{
		                    p.GetComponent<Player>().SetState(Player.Player_State.SAD);
		                }
		            }
		            foreach (GameObject p in opponents){
		                if (scoredbylocal){
		                    p.GetComponent<Player>().SetState(Player.Player_State.SAD);
		                }
		                else{
		                    p.GetComponent<Player>().SetState(Player.Player_State.CELEBRATION);
		                }
		            }
                }
                state = InGameState.GOAL;

                break;
            case InGameState.GOAL:
		        if (kindCompetition != eKindCompetition.ONLINE){
		            if (goalKeeperOpponent && !CheckIfGKisFlying(goalKeeperOpponent.GetComponent<GoalKeeper>()))
		                goalKeeperOpponent.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.GO_ORIGIN_GOALKEEPER);
		            if (goalKeeperOwn && !CheckIfGKisFlying(goalKeeperOwn.GetComponent<GoalKeeper>()))
		                goalKeeperOwn.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.GO_ORIGIN_GOALKEEPER);
                }

                // Keepers are sent home on every step of this state. After the countdown both
                // formations are reloaded, which places players on their kick-off spots before
                // PREPARE_TO_KICK_OFF picks the takers.
                timeToKickOff -= Time.deltaTime * 0.6f;
                if (timeToKickOff < 0)
                {
                    timeToKickOff = 4f;
                    state = InGameState.PREPARE_TO_KICK_OFF;
                    SetInitialPositions();
                    SetKickOffPositions();
                }
                 
                break;
            // Runs for one step: anyone not mid-pass switches to automatic movement and both
            // keepers rest. The ball drag is set to 0.5, play resumes, and both scorer flags are
            // cleared for the next goal.
            case InGameState.KICK_OFF:
                foreach (GameObject p in players)
                {
                    if (p.GetComponent<Player>().GetState() != Player.Player_State.PASSING)
                    {
                        p.GetComponent<Player>().SetState(Player.Player_State.MOVE_AUTOMATIC);
                    }
                }
                foreach (GameObject p in opponents)
                {                        
                    if (p.GetComponent<Player>().GetState() != Player.Player_State.PASSING)
                    {
                        p.GetComponent<Player>().SetState(Player.Player_State.MOVE_AUTOMATIC);
                    }
                }
                goalKeeperOwn.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.RESTING);
                goalKeeperOpponent.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.RESTING);
                sphere.gameObject.GetComponent<Rigidbody>().drag = 0.5f;
                state = InGameState.PLAYING;
                scoredbylocal = false;
                scoredbyvisiting = false;
                break;
            // No transition happens here, so this branch repeats every step and re-places the
            // takers until another script changes the state.
            case InGameState.PREPARE_TO_KICK_OFF:
                enablePlayer_BallAfterGoal();
                SoundEffectManager.instance.stopGoalSound();
                goalKeeperOwn.GetComponent<GoalKeeper>().transform.position = goalKeeperOwn.GetComponent<GoalKeeper>().initial_Position;
                goalKeeperOpponent.GetComponent<GoalKeeper>().transform.position = goalKeeperOpponent.GetComponent<GoalKeeper>().initial_Position;

                goalKeeperOwn.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.RESTING);
                goalKeeperOpponent.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.RESTING);
                foreach (GameObject p in players)
                {                    
                    p.GetComponent<Player>().SetState(Player.Player_State.RESTING);
                }
                foreach (GameObject p in opponents)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.RESTING);
                }
                // Example with center at x 0 on level ground: the ball sits at x 1.5 and the
                // passer at x 2.0 facing it. The receiver is placed 3 units along the passer's
                // forward, at x -1.0, on the far side of the ball.
                sphere.transform.position = center.position + Vector3.right*1.5f;
                if (scoredbyvisiting == true){
                    // If either chosen taker was deactivated, the kick-off positions are rerun
                    // first, which also picks the first active pair again.
                    if(!passer.gameObject.activeInHierarchy || !passed.gameObject.activeInHierarchy)
                    {
                        SetKickOffPositions();
                    }
                    passer.transform.position = sphere.transform.position + Vector3.right * 0.5f;
                    passer.transform.LookAt(sphere.transform.position);                

                    passed.transform.position = passer.transform.position + passer.transform.forward * 3;
                    passed.transform.LookAt(sphere.transform.position);

                    passer.SetState(Player.Player_State.KICK_OFFER);
                    sphere.owner = passer.gameObject;
                }
                if (scoredbylocal == true){
                    if(!passer_opponent.gameObject.activeInHierarchy || !passed_opponent.gameObject.activeInHierarchy)
                    {
                        SetKickOffPositions();
                    }
                    passer_opponent.transform.position = sphere.transform.position + Vector3.right * 0.5f;
                    passer_opponent.transform.LookAt(sphere.transform.position);

                    passed_opponent.transform.position = passer_opponent.transform.position + passer_opponent.transform.forward * 3;
                    passed_opponent.transform.LookAt(sphere.transform.position);

                    passer_opponent.SetState(Player.Player_State.KICK_OFFER);
                    passed_opponent.SetState(Player.Player_State.RESTING);
                    sphere.owner = passer_opponent.gameObject;
                } else {
                    if(!goalIndicators.activeInHierarchy) {
                        goalIndicators.SetActive(true);
                    }
                }

                sphere.BallRigidbody.isKinematic = false;
                break;
            // Goalkeeper touches are charged to their team's first outfield player. A ball sent
            // out over the opponent's line by the local side, or over the own line by the
            // opponents, becomes a goal kick instead of a corner.
            case InGameState.CORNER:
                whoLastTouched = lastTouched;
                HudButtonListener.share.Kick.gameObject.SetActive(false);
                HudButtonListener.share.Sprint.gameObject.SetActive(false);
                if (whoLastTouched && whoLastTouched.tag == "GoalKeeper_opponent" && GameModeManager.mode != GameModeManager.GameMode.TRAINING)
                    whoLastTouched = opponents[0];

                // Unlike the check above, this line has no null test, so lastTouched must already
                // be set before a CORNER state is entered.
                if (whoLastTouched.tag == "GoalKeeper")
                    whoLastTouched = players[0];
                if (cornerTrigger.tag == "Corner_opponent" && whoLastTouched.tag == "PlayerTeam1") {
                    HudButtonListener.share.Pass.gameObject.SetActive(false);
                    state = InGameState.GOAL_KICK;
                } else if (cornerTrigger.tag == "Corner_own" && whoLastTouched.tag == "OponentTeam") {
                    HudButtonListener.share.Pass.gameObject.SetActive(false);
                    state = InGameState.GOAL_KICK;
                } else {
                    foreach (GameObject p in players)
                    {
                        p.GetComponent<Player>().SetState(Player.Player_State.RESTING);
                    }

                    foreach (GameObject p in opponents)
                    {
                        p.GetComponent<Player>().SetState(Player.Player_State.RESTING);
                    }

                    sphere.owner = null;

                    // The side that did not last touch takes the corner. In training the local
                    // team always takes it.
                    if (whoLastTouched.tag == "PlayerTeam1" && GameModeManager.mode != GameModeManager.GameMode.TRAINING)
                    {
                        candidateToThrowIn = SearchPlayerNearBall(opponents);
                    }
                    else {
                        candidateToThrowIn = SearchPlayerNearBall(players);
                    }

                    candidateToThrowIn.transform.position = new Vector3(cornerSource.position.x, candidateToThrowIn.transform.position.y, cornerSource.position.z);

                    if (whoLastTouched.tag == "PlayerTeam1" && GameModeManager.mode != GameModeManager.GameMode.TRAINING)
                    {
                        // The taker is briefly unselectable, so the second SearchPlayerNearBall
                        // call skips it and returns the nearest other opponent for it to face.
                        candidateToThrowIn.GetComponent<Player>().temporallyUnselectable = true;
                        candidateToThrowIn.GetComponent<Player>().timeToBeSelectable = 1;
                        candidateToThrowIn.transform.LookAt(SearchPlayerNearBall(opponents).transform.position);
                    }
                    else {
						candidateToThrowIn.transform.LookAt(center);
                    }

                    // The current horizontal input value times 10 adds a yaw in degrees, so the
                    // setup direction follows the stick at that moment.
                    candidateToThrowIn.transform.Rotate(0, sphere.fHorizontal * 10 , 0);

                    candidateToThrowIn.GetComponent<Player>().SetState(Player.Player_State.CORNER_KICK);

                    sphere.BallRigidbody.isKinematic = true;

                    sphere.gameObject.transform.position = cornerSource.position;

                    // The aim point starts one unit in front of the taker, and the ball is held at
                    // height 0.18 while kinematic.
                    target_throw_in = candidateToThrowIn.transform.position + candidateToThrowIn.transform.forward;
                    sphere.gameObject.transform.position = new Vector3(sphere.gameObject.transform.position.x, .18f, sphere.gameObject.transform.position.z);

                    target_throw_in_z_value = target_throw_in.x;

                    candidateToThrowIn.GetComponent<Animator>().SetBool("idle", true);
                    candidateToThrowIn.GetComponent<Animator>().SetFloat("BlendVal", 2f);

                    timeToStartCorner = Time.time;
                    state = InGameState.CORNER_CHASING;
                }

                break;
            // The taker re-aims at the target every step. On the user's corner, horizontal input
            // slides the target along the camera's right axis by a tenth of the input per step,
            // and pressing pass or shoot counts an own corner. Otherwise, including training, the
            // corner is taken automatically after the 2.1-second countdown.
            case InGameState.CORNER_CHASING:
                candidateToThrowIn.GetComponent<Player> ().stopAnimation ("moving");

                candidateToThrowIn.transform.LookAt (target_throw_in);
                candidateToThrowIn.GetComponent<Player>().SetState(Player.Player_State.CORNER_KICK);
                sphere.BallRigidbody.isKinematic = true;


                if (whoLastTouched.tag != "PlayerTeam1" && GameModeManager.mode != GameModeManager.GameMode.TRAINING)
                {
					passButtonHUDLabel.text="CORNER";
					sphere.gameObject.transform.position = new Vector3(sphere.gameObject.transform.position.x, .18f, sphere.gameObject.transform.position.z);
					target_throw_in += Camera.main.transform.right * (sphere.fHorizontal / 10);
				
					if (sphere.bPassButton || sphere.bShootButton) {
						GameStatsScript.ownTeamCorner++;
						state = InGameState.CORNER_DOING;
					}
                }
                else
                {
                    sphere.gameObject.transform.position = new Vector3(sphere.gameObject.transform.position.x, .18f, sphere.gameObject.transform.position.z);
                    timeToSaqueopponentCorner -= Time.deltaTime;
                    if (timeToSaqueopponentCorner < 0) {
                        GameStatsScript.otherTeamCorner++;
                        timeToSaqueopponentCorner = 2.1f;
                        sphere.BallRigidbody.isKinematic = true;
                        state = InGameState.CORNER_DOING;
                    }
                }


                break;
            // The ball is pinned at height 0.18 and, after the 0.1-second pause, the taker's
            // action animation is started.
            case InGameState.CORNER_DOING:
                sphere.gameObject.transform.position = new Vector3(sphere.gameObject.transform.position.x, .18f, sphere.gameObject.transform.position.z);
                timeToCornerKick -= Time.deltaTime;
                if (timeToCornerKick <= 0) {
                    timeToCornerKick = 0.1f;
                    StartCoroutine(candidateToThrowIn.GetComponent<Player>().playAnimation("action", 0f, true));
                    state = InGameState.CORNER_DOING_2;
                }
                break;
            case InGameState.CORNER_DOING_2:
                sphere.gameObject.transform.position = new Vector3(sphere.gameObject.transform.position.x, .18f, sphere.gameObject.transform.position.z);
                // The release happens once 40% of the current animator state has played, and the
                // kinematic test makes the random force of 4500 to 8000 along the taker's facing,
                // plus 2000 upward, apply only once. The state ends when the animator's action
                // flag goes false.
                if (candidateToThrowIn.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.4f && sphere.BallRigidbody.isKinematic)
                {
                    sphere.BallRigidbody.isKinematic = false;
                    float force = Random.Range(4500f, 8000f);
                    sphere.BallRigidbody.AddForce(candidateToThrowIn.transform.forward * force + new Vector3(0f, 2000f, 0f));
                }
                if (candidateToThrowIn.GetComponent<Animator>().GetBool("action") == false) {
                    state = InGameState.CORNER_DONE;
                }
                break;
            // Restores the kick and sprint buttons hidden in CORNER and hands the taker back to
            // automatic movement.
            case InGameState.CORNER_DONE:
                
                HudButtonListener.share.Kick.gameObject.SetActive(true);
                HudButtonListener.share.Sprint.gameObject.SetActive(true);
                
                candidateToThrowIn.GetComponent<Player>().SetState(Player.Player_State.MOVE_AUTOMATIC);

                state = InGameState.PLAYING;
                break;
            case InGameState.GOAL_KICK:

                // The nearer keeper is chosen by distance to the ball, for example 5 units against
                // 40 picks the own keeper. It then takes the matching goal-kick spot.
                if (goalKeeper == null) {

                    if ((sphere.transform.position - goalKeeperOwn.transform.position).magnitude <
                        (sphere.transform.position - goalKeeperOpponent.transform.position).magnitude) {
                        goalKeeper = goalKeeperOwn;
                    } else {
                        goalKeeper = goalKeeperOpponent;
                    }
                
                }

                if (goalKeeper == goalKeeperOwn)
                    goal_kick = goal_kick_own;
                else
                    goal_kick = goal_kick_opponent;

                sphere.transform.position = goal_kick.position;
                sphere.BallRigidbody.isKinematic = true;

                goalKeeper.transform.rotation = goal_kick.transform.rotation;
                // Subtracting forward times -0.1 places the keeper 0.1 units in front of the spot,
                // facing along the spot's rotation, with its own height kept.
                goalKeeper.transform.position = new Vector3( goal_kick.transform.position.x, goalKeeper.transform.position.y, goal_kick.transform.position.z) - goalKeeper.transform.forward * -0.1f;
                goalKeeper.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.GOAL_KICK);

                foreach (GameObject p in players)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.GO_ORIGIN);
                }

                foreach (GameObject p in opponents)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.GO_ORIGIN);
                }
                
                sphere.owner = null;

                goalKeeper.GetComponent<GoalKeeper>().startNewAnimation("walk", 0f);


                state = InGameState.GOAL_KICK_RUNNING;
                break;
            // Each step moves the keeper one unit backward along its facing until it is within 2
            // units of the ball, then starts the shoot animation. Until then, while nobody owns
            // the ball, AssignBallAPlayer is started; it only waits 0.5 seconds.
            case InGameState.GOAL_KICK_RUNNING:

                goalKeeper.transform.position -= goalKeeper.transform.forward * 1f;
                if (Vector3.Distance(goalKeeper.transform.position, Ball.transform.position) < 2)
                {
                    goalKeeper.GetComponent<GoalKeeper>().stopAnimation("walk");
                    goalKeeper.GetComponent<GoalKeeper>().playAnimation("shoot");
                    state = InGameState.GOAL_KICK_KICKING;
                }
                else
                {
                    if (sphere.owner == null) { 
                        StartCoroutine(AssignBallAPlayer(state.ToString()));
                    }


                }

                break;
            case InGameState.GOAL_KICK_KICKING:
                    // The ball is released in the window between 42.5% and 100% of the shoot
                    // animation. The kinematic test makes it fire once with a random forward force
                    // of 4000 to 6500 plus (100, 2500, 0), and the pass, kick and sprint buttons
                    // are shown again. The state returns to PLAYING when the animator's shoot flag
                    // clears.
                    if (goalKeeper.GetComponent<GoalKeeper>().animationState.normalizedTime < 1.0f && goalKeeper.GetComponent<GoalKeeper>().animationState.IsName("shoot") && goalKeeper.GetComponent<GoalKeeper>().animationState.normalizedTime > 0.425f && sphere.BallRigidbody.isKinematic) {
                        sphere.BallRigidbody.isKinematic = false;
                        HudButtonListener.share.Kick.gameObject.SetActive(true);
                        HudButtonListener.share.Sprint.gameObject.SetActive(true);
                        HudButtonListener.share.Pass.gameObject.SetActive(true);
                        float force = Random.Range(4000f, 6500f);
                        playState = true;
                        sphere.BallRigidbody.AddForce(goalKeeper.transform.forward * force + new Vector3(100f, 2500f, 0f));
                        SoundEffectManager.instance.playKickSound();
                        goalKeeper.GetComponent<GoalKeeper>().stopAnimation(goalKeeper.GetComponent<GoalKeeper>().currentAnimation);
                    }

                if (goalKeeper.GetComponent<GoalKeeper>().animator.GetBool("shoot") == false) {
                    goalKeeper.GetComponent<GoalKeeper>().SetState(GoalKeeper.GoalKeeper_State.GO_ORIGIN_GOALKEEPER);
                    state = InGameState.PLAYING;
                }
                break;
            // Same pattern as CORNER, but a touch by the local keeper counts as local here. The
            // taker is placed on positionSide, so that field must be set before this state is
            // entered, and the ball is put at the taker's position at the centre's height.
            case InGameState.THROW_IN:
                whoLastTouched = lastTouched;
                HudButtonListener.share.Kick.gameObject.SetActive(false);
                HudButtonListener.share.Sprint.gameObject.SetActive(false);
                foreach (GameObject p in players)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.RESTING);
                }

                foreach (GameObject p in opponents)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.RESTING);
                }

                sphere.owner = null;

                if (whoLastTouched.tag == "PlayerTeam1" || whoLastTouched.tag == "GoalKeeper") {
                    if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
                        candidateToThrowIn = SearchPlayerNearBall(opponents);
                    } else {
                        candidateToThrowIn = SearchPlayerNearBall(players);
                    }
                } else {
                    candidateToThrowIn = SearchPlayerNearBall(players);
                }

                candidateToThrowIn.transform.position = new Vector3(positionSide.x, candidateToThrowIn.transform.position.y, positionSide.z);

                if (whoLastTouched.tag == "PlayerTeam1" || whoLastTouched.tag == "GoalKeeper") {
                    if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) {
                        candidateToThrowIn.GetComponent<Player>().temporallyUnselectable = true;
                        candidateToThrowIn.GetComponent<Player>().timeToBeSelectable = 1;
                        candidateToThrowIn.transform.LookAt(SearchPlayerNearBall(opponents).transform.position);
                    } else {
                        candidateToThrowIn.transform.LookAt(center);
                    }
                } else {
                    candidateToThrowIn.transform.LookAt(center);
                }

                candidateToThrowIn.transform.Rotate(0, sphere.fHorizontal * 10, 0);

                candidateToThrowIn.GetComponent<Player>().SetState(Player.Player_State.THROW_IN);

                sphere.BallRigidbody.isKinematic = true;

                sphere.gameObject.transform.position = new Vector3(candidateToThrowIn.GetComponent<Player>().transform.position.x, center.position.y, candidateToThrowIn.GetComponent<Player>().transform.position.z);

                target_throw_in = candidateToThrowIn.transform.position + candidateToThrowIn.transform.forward;

                candidateToThrowIn.GetComponent<Animator>().SetBool("idle", true);
                candidateToThrowIn.GetComponent<Animator>().SetFloat("BlendVal", 2f);
                target_throw_in_z_value = target_throw_in.z;

                timeToStartCorner = Time.time;
                state = InGameState.THROW_IN_CHASING;

                break;
            // The taker is pinned to positionSide each step. On the user's throw, horizontal input
            // shifts the aim along z only, clamped two units either side of its start (start 10
            // gives 8 to 12), and pass starts the throw. Computer throws wait 0.1 seconds.
            // sideTrigger picks the 2f animation argument and is cleared when used.
            case InGameState.THROW_IN_CHASING:
                candidateToThrowIn.transform.position = new Vector3(positionSide.x, candidateToThrowIn.transform.position.y, positionSide.z);
                candidateToThrowIn.transform.LookAt(target_throw_in);
                candidateToThrowIn.GetComponent<Player>().SetState(Player.Player_State.THROW_IN);
                sphere.BallRigidbody.isKinematic = true;

                if (whoLastTouched.tag != "PlayerTeam1" && whoLastTouched.tag != "GoalKeeper" && GameModeManager.mode != GameModeManager.GameMode.TRAINING)
                {
				    passButtonHUDLabel.text="THROW";
                    target_throw_in += new Vector3(0, 0, Camera.main.transform.right.z) * sphere.fHorizontal / 10;
                    target_throw_in.z = Mathf.Clamp(target_throw_in.z, target_throw_in_z_value - 2f, target_throw_in_z_value + 2f);
                    if (sphere.bPassButton)
                    {
                        if (sideTrigger)
                        {
                            StartCoroutine(candidateToThrowIn.GetComponent<Player>().playAnimation("action", 2f, true));
                            sideTrigger = false;
                        }
                        else {
                            StartCoroutine(candidateToThrowIn.GetComponent<Player>().playAnimation("action", 1f, true));
                        }
                        state = InGameState.THROW_IN_DOING;
                    }
                }
                else
                {
                    timeToSaqueopponent -= Time.deltaTime;
                    candidateToThrowIn.GetComponent<Player>().stopAnimation("moving");
                    if (timeToSaqueopponent < 0)
                    {
                        timeToSaqueopponent = 0.1f;
                        sphere.BallRigidbody.isKinematic = true;
                        if (sideTrigger)
                        {
                            StartCoroutine(candidateToThrowIn.GetComponent<Player>().playAnimation("action", 2f, true));
                            sideTrigger = false;
                        }
                        else {
                            StartCoroutine(candidateToThrowIn.GetComponent<Player>().playAnimation("action", 0f, true));
                        }
                        state = InGameState.THROW_IN_DOING;
                    }
                }

                break;
            // The ball is made dynamic on every step of this state, and the state ends when the
            // thrower's action animator flag goes false.
            case InGameState.THROW_IN_DOING:
                sphere.BallRigidbody.isKinematic = false;
                if (candidateToThrowIn.GetComponent<Animator>().GetBool("action") == false)
                {
                    state = InGameState.THROW_IN_DONE;
                }
                break;
            case InGameState.THROW_IN_DONE:
                sideTrigger = false;
                candidateToThrowIn.GetComponent<Player>().SetState(Player.Player_State.MOVE_AUTOMATIC);
                state = InGameState.PLAYING;
                break;
            // Repeats every step with no exit here, keeping players walking off and the ball
            // centred. Because it runs each step, it replaces the camera offset that gamefinished
            // and deathGameOver set.
            case InGameState.BREAK_TIME:

                foreach (GameObject p in players)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.WALK_OUT_GROUND);
                }

                foreach (GameObject p in opponents)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.WALK_OUT_GROUND);
                }

                sphere.owner = null;
                sphere.transform.position = center.position;
                cameraScript.targetOffsetPos = cameraScript.breakTimeOffset;
                break;
            // Repeats every step with no exit here, walking both teams back on with the ball held
            // at the centre.
            case InGameState.START_TIME:
                foreach (GameObject p in players)
                {
                                        
                    p.GetComponent<Player>().SetState(Player.Player_State.WALK_IN_GROUND);
                }

                foreach (GameObject p in opponents)
                {
                    p.GetComponent<Player>().SetState(Player.Player_State.WALK_IN_GROUND);
                }
                sphere.owner = null;
                sphere.transform.position = center.position;
                cameraScript.targetOffsetPos = cameraScript.normalOffset;
                break;
            }
        }
    }

    /// <summary>
    /// Prepares the second half: keepers back on, scoredbylocal set so the opponents kick off, ends
    /// swapped and formations reloaded, then PREPARE_TO_KICK_OFF. The camera is checked for null
    /// because this public method may run before Start has fetched it.
    /// </summary>
    public void SetupGameAfterHalf()
    {
        goalKeeperOwn.SetActive(true);
        goalKeeperOpponent.SetActive(true);
        scoredbylocal = true;
        scoredbyvisiting = false;
        isGoalScored = false;
        setupTeamsAfterHalftimeGoalChange();
        state = InGameState.PREPARE_TO_KICK_OFF;
        if(cameraScript) cameraScript.targetOffsetPos = cameraScript.normalOffset;

    }

    /// <summary>
    /// Sets both shield images back to unit scale.
    /// </summary>
    void finishShieldTween() {
        spriteShieldLocal.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        spriteShieldVisit.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }


    /// <summary>
    /// Returns the nearest active, selectable player, or null when none qualify or none is within
    /// 1000. The distance is measured in the ball's local space, so the ball's scale changes it but
    /// its rotation does not. On equal distances the earlier list entry wins because the comparison
    /// is strict.
    /// </summary>
    GameObject SearchPlayerNearBall(List<GameObject> arrayPlayers)
    {

        GameObject candidate = null;
        float distance = 1000;

        foreach (GameObject go in arrayPlayers)
        {
            if (go.GetComponent<Player>().temporallyUnselectable == false && go.activeInHierarchy) {
                Vector3 thowInPosition = Ball.transform.InverseTransformPoint(go.transform.position);
                float newDistance = thowInPosition.magnitude;
                if (newDistance < distance)
                {
                    distance = newDistance;
                    candidate = go;
                }
            }
        }

        return candidate;
    }

    /// <summary>
    /// Only players of the given type are moved, each to an independent random x and z inside the
    /// corner area's collider bounds, keeping its height.
    /// </summary>
    void PutPlayersInCornerArea(List<GameObject> arrayPlayers, Player.TypePlayer type)
    {
        foreach (GameObject go in arrayPlayers)
        {
            if (go.GetComponent<Player>().type == type)
            {
                // Use bounds, not localScale, because plane may be rotated
                float minX = areaCorner.GetComponent<BoxCollider>().bounds.min.x;
                float maxX = areaCorner.GetComponent<BoxCollider>().bounds.max.x;
                float minZ = areaCorner.GetComponent<BoxCollider>().bounds.min.z;
                float maxZ = areaCorner.GetComponent<BoxCollider>().bounds.max.z;

                float xRand = Random.Range(minX, maxX);
                float zRand = Random.Range(minZ, maxZ);

                go.transform.position = new Vector3(xRand, go.transform.position.y, zRand);
            }
        }
    }

    /// <summary>
    /// Reads the team XML, where the second top-level node must hold a colors element, and turns
    /// each 0–255 channel into 0–1 (red 255, green 128, blue 0 gives about 1, 0.5, 0). Material j
    /// gets colour j, so a mesh with more materials than listed colours gets the default all-zero
    /// colour. The number texture goes into every material.
    /// </summary>
    public void SetTeamColorsToPlayer(GameObject _player, string _team, string number)
    {
        TextAsset _file = Resources.Load("Teams/" + _team) as TextAsset;
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(new System.IO.StringReader(_file.text));
        Color[] tempColors = new Color[8];
        int i = 0;
        XmlNodeList colors = xml.ChildNodes[1].SelectSingleNode("colors").ChildNodes;
        foreach (XmlNode node in colors)
        {
            float red = float.Parse(node.Attributes["red"].Value);
            float green = float.Parse(node.Attributes["green"].Value);
            float blue = float.Parse(node.Attributes["blue"].Value);

            tempColors[i] = new Color(red / 255, green / 255, blue / 255);
            i++;
        }
        
        Texture tex = new Texture();
        tex = Resources.Load("Textures/Numbers/" + number) as Texture2D;
        
        Material[] materials = _player.GetComponentInChildren<SkinnedMeshRenderer>().materials;
        int j = 0;
        foreach (Material m in materials)
        {
            m.SetColor("_Color", tempColors[j]);
            m.SetColor("_UnlitColor", tempColors[j]);
			m.SetTexture ("_DetailMaskTex", tex);
			j++;
        }
    }

    
    /// <summary>
    /// Falls back to fixed team files when the stored keys are missing. Colours fill the team
    /// arrays first, because ChoosePlayerSingle reads them. Player node i configures playersLocal[i
    /// - 1], so the first node is skipped; for example, five nodes configure entries 0 to 3.
    /// </summary>
    private void LoadTeams(string _localTeam, string _visitTeam)
    {
        TextAsset _file;

        if (!PlayerPrefs.HasKey("Local"))
            _file = Resources.Load("Teams/" + "EEUU") as TextAsset;
        else
            _file = Resources.Load("Teams/" + _localTeam) as TextAsset;

        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(new System.IO.StringReader(_file.text));
        
        XmlNodeList jugadores = xml.ChildNodes[1].SelectSingleNode("players").ChildNodes;
        int i = 0;

        XmlNodeList colors = xml.ChildNodes[1].SelectSingleNode("colors").ChildNodes;
        foreach (XmlNode node in colors)
        {
            float red = float.Parse(node.Attributes["red"].Value);
            float green = float.Parse(node.Attributes["green"].Value);
            float blue = float.Parse(node.Attributes["blue"].Value);
            colorsTeamLocal[i] = new Color(red / 255, green / 255, blue / 255);
            i++;
        }

        i = 0;
        foreach (XmlNode node in jugadores)
        {
            string name = node.Attributes["name"].Value;
            string skin = node.Attributes["skin"].Value;
            float speed = float.Parse(node.Attributes["speed"].Value);
            string type = node.Attributes["type"].Value;
            GameObject g = null;

            ChoosePlayerSingle(i, name, skin, type, ref g);

            if (i != 0)
            {
                playersLocal[i - 1].GetComponent<Player>().Speed = speed;
            }
            i++;
        }

        // Same steps for the visiting side: colours go into colorsTeamVisit, and node i configures
        // playersVisit[i - 1].
        if (!PlayerPrefs.HasKey("Visit"))
            _file = Resources.Load("Teams/" + "Germany") as TextAsset;
        else
            _file = Resources.Load("Teams/" + _visitTeam) as TextAsset;

            xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(new System.IO.StringReader(_file.text));

        jugadores = xml.ChildNodes[1].SelectSingleNode("players").ChildNodes;
        i = 0;

        colors = xml.ChildNodes[1].SelectSingleNode("colors").ChildNodes;
        foreach (XmlNode node in colors)
        {
            float red = float.Parse(node.Attributes["red"].Value);
            float green = float.Parse(node.Attributes["green"].Value);
            float blue = float.Parse(node.Attributes["blue"].Value);
            colorsTeamVisit[i] = new Color(red / 255, green / 255, blue / 255);
            i++;
        }

        i = 0;

        foreach (XmlNode node in jugadores)
        {
            string name = node.Attributes["name"].Value;
            string skin = node.Attributes["skin"].Value;
            float speed = float.Parse(node.Attributes["speed"].Value);
            string type = node.Attributes["type"].Value;
            GameObject g = null;

            ChooseopponentSingle(i, name, skin, type, ref g);

            if (i != 0)
            {
                playersVisit[i - 1].Speed = speed;
            }
            i++;
        }
    }

    /// <summary>
    /// Switches the first two materials of the first skinned mesh to the Specular shader, with a
    /// light grey base, white specular colour and zero shininess. The mesh must have at least two
    /// materials.
    /// </summary>
    void ChangeMaterialMacOX(GameObject _go)
    {
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].shader = Shader.Find("Specular");
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[1].shader = Shader.Find("Specular");
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].SetColor("_Color", new Color(0.8f,0.8f,0.8f));
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].SetColor("_SpecColor", new Color(1,1,1));
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].SetFloat("_Shininess", 0);
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[1].SetColor("_Color", new Color(0.8f,0.8f,0.8f));
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[1].SetColor("_SpecColor", new Color(1,1,1));
        _go.GetComponentInChildren<SkinnedMeshRenderer>().materials[1].SetFloat("_Shininess", 0);
    }

    /// <summary>
    /// Index 0 is ignored, matching the speed offset in LoadTeams. The skin attribute names the
    /// number texture, and a type other than the three known strings leaves the existing type
    /// unchanged.
    /// </summary>
    void ChoosePlayerSingle(int i, string name, string skin, string type, ref GameObject player)
    {
        if (i != 0)
        {
            Texture tex = new Texture();
            tex = Resources.Load("Textures/Numbers/" + skin) as Texture2D;
            Material[] materials = playersLocal[i - 1].gameObject.GetComponentInChildren<SkinnedMeshRenderer>().materials;
            int j = 0;
            foreach (Material m in materials)
            {
                m.SetColor("_Color", colorsTeamLocal[j]);
                m.SetColor("_UnlitColor", colorsTeamLocal[j]);
                m.SetTexture("_DetailMaskTex", tex);
                j++;
            }

            //configuro el tipo
            if (type == "Striker") playersLocal[i - 1].type = Player.TypePlayer.ATTACKER;
            if (type == "Middler") playersLocal[i - 1].type = Player.TypePlayer.MIDDLER;
            if (type == "Defender") playersLocal[i - 1].type = Player.TypePlayer.DEFENDER;

            playersLocal[i - 1].Name = name;
        }
    }

    /// <summary>
    /// Mirror of ChoosePlayerSingle for the visiting side, using colorsTeamVisit and playersVisit.
    /// </summary>
    void ChooseopponentSingle(int i, string name, string skin, string type, ref GameObject player)
    {
        if (i != 0)
        {

            Texture tex = new Texture();
            tex = Resources.Load("Textures/Numbers/" + skin) as Texture2D;
            Material[] materials = playersVisit[i - 1].gameObject.GetComponentInChildren<SkinnedMeshRenderer>().materials;
            int j = 0;
            foreach (Material m in materials)
            {
                m.SetColor("_Color", colorsTeamVisit[j]);
                m.SetColor("_UnlitColor", colorsTeamVisit[j]);
                m.SetTexture("_DetailMaskTex", tex);
                j++;
            }

            //configuro el tipo
            if (type == "Striker") playersVisit[i - 1].type = Player.TypePlayer.ATTACKER;
            if (type == "Middler") playersVisit[i - 1].type = Player.TypePlayer.MIDDLER;
            if (type == "Defender") playersVisit[i - 1].type = Player.TypePlayer.DEFENDER;

            playersVisit[i - 1].Name = name;

        }
    }
    // =============================================
    #region InitializatorsPositions-


    public void SetInitialPositions()
    {
        GameObject localGO1 = GameObject.FindGameObjectWithTag("InitialPlayersPositions");
        GameObject localGO2 = GameObject.FindGameObjectWithTag("InitialOpponentsPositions");

        if (localGO1 == null){
            if (bFirstHalf == 2){
                localGO1 = Instantiate(Resources.Load("GroundPositions/Set1OppnentTeamPositions")) as GameObject;
                if (opponentLineUp == 1){
                    localGO2 = Instantiate(Resources.Load("GroundPositions/Set1PlayerTeamPositions")) as GameObject;
                }else if (opponentLineUp == 2){
                    localGO2 = Instantiate(Resources.Load("GroundPositions/Set1PlayerTeamPositions")) as GameObject;
                }else{
                    localGO2 = Instantiate(Resources.Load("GroundPositions/Set1PlayerTeamPositions")) as GameObject;
                }
                
            } else {
                localGO1 = Instantiate(Resources.Load("GroundPositions/Set1PlayerTeamPositions")) as GameObject;
                if (opponentLineUp == 1){
                    localGO2 = Instantiate(Resources.Load("GroundPositions/Set1OppnentTeamPositions")) as GameObject;
                }else if (opponentLineUp == 2) {
                    localGO2 = Instantiate(Resources.Load("GroundPositions/Set1OppnentTeamPositions")) as GameObject;
                }else{
                    localGO2 = Instantiate(Resources.Load("GroundPositions/Set1OppnentTeamPositions")) as GameObject;
                }
            }
        } 
        
        Transform[] t = new Transform[teamPlayersLimit];
        if (localGO1 != null)
            for (int i = 0; i < teamPlayersLimit; i++)
            {
                t[i] = localGO1.transform.GetChild(i).gameObject.transform;
            }

        for (int i = 0; i < teamPlayersLimit; i++)
        {     
            players[i].GetComponent<Player>().initialPosition = t[i].gameObject.transform.position;
            players[i].GetComponent<Player>().originalPosition = t[i].gameObject.transform.position;
            players[i].GetComponent<Player>().type = t[i].GetComponent<Player>().type;
            if (players[i].GetComponent<Player>().type == Player.TypePlayer.ATTACKER)
            {
                players[i].GetComponent<Player>().accelerationValue = 3f;
            }
            else if (players[i].GetComponent<Player>().type == Player.TypePlayer.DEFENDER)
            {
                players[i].GetComponent<Player>().accelerationValue = 2f;
            }
            else
            {
                players[i].GetComponent<Player>().accelerationValue = 2.5f;

            }
        }
        
        Transform[] o = new Transform[teamOpponentLimit];
        if (localGO2 != null)
            for (int i = 0; i < localGO2.transform.childCount; i++)
            {
                o[i] = localGO2.transform.GetChild(i).gameObject.transform;
            }

        for (int i = 0; i < opponents.Count; i++)
        {
            opponents[i].GetComponent<Player>().initialPosition = o[i].gameObject.transform.position;
            opponents[i].GetComponent<Player>().originalPosition = o[i].gameObject.transform.position;
            opponents[i].GetComponent<Player>().type = o[i].GetComponent<Player>().type;
            if (opponents[i].GetComponent<Player>().type == Player.TypePlayer.ATTACKER){
                opponents[i].GetComponent<Player>().accelerationValue = 3f;
            }else if (opponents[i].GetComponent<Player>().type == Player.TypePlayer.DEFENDER){
                opponents[i].GetComponent<Player>().accelerationValue = 2.6f;
            }else{
                opponents[i].GetComponent<Player>().accelerationValue = 2.8f;
            }
            
        }

        // Both templates are destroyed even when they came from the scene, so later calls find
        // nothing by tag and load the prefabs.
        Destroy(localGO1);
        Destroy(localGO2);
    }

    /// <summary>
    /// Same template lookup as SetInitialPositions, but players are moved straight to the kick-off
    /// spots, turned to face the ball and put in PREPARE_TO_KICK_OFF.
    /// </summary>
    public void SetKickOffPositions()
    {
        GameObject localGO1 = GameObject.FindGameObjectWithTag("KickOffPlayersPositions");
        GameObject localGO2 = GameObject.FindGameObjectWithTag("KickOffOpponentsPositions");

        if (localGO1 == null)
        {
            if (bFirstHalf == 2)
            {
                localGO1 = Instantiate(Resources.Load("GroundPositions/KickOffOppnentTeamPositions")) as GameObject;
                localGO2 = Instantiate(Resources.Load("GroundPositions/KickOffPlayerTeamPositions")) as GameObject;                
            }
            else
            {
                localGO1 = Instantiate(Resources.Load("GroundPositions/KickOffPlayerTeamPositions")) as GameObject;
                localGO2 = Instantiate(Resources.Load("GroundPositions/KickOffOppnentTeamPositions")) as GameObject;      
            }
        }

        Transform[] t = new Transform[teamPlayersLimit];
        if (localGO1 != null)
            for (int i = 0; i < teamPlayersLimit; i++)
            {
                t[i] = localGO1.transform.GetChild(i).gameObject.transform;
            }

        for (int i = 0; i < teamPlayersLimit; i++)
        {
            players[i].gameObject.transform.position = t[i].position;
            players[i].transform.LookAt(sphere.transform);
            players[i].GetComponent<Player>().SetState(Player.Player_State.PREPARE_TO_KICK_OFF);
        }

        Transform[] o = new Transform[teamOpponentLimit];
        if (localGO2 != null)
            for (int i = 0; i < localGO2.transform.childCount; i++)
            {
                o[i] = localGO2.transform.GetChild(i).gameObject.transform;
            }

        for (int i = 0; i < opponents.Count; i++)
        {
            opponents[i].gameObject.transform.position = o[i].position;
            opponents[i].transform.LookAt(sphere.transform);
            opponents[i].GetComponent<Player>().SetState(Player.Player_State.PREPARE_TO_KICK_OFF);
		}

		// Each scan stops at the last index, so if no one is active the last entry is used.
		// Example: player 0 inactive and players 1 and 2 active gives passed = 1 and passer = 2.
		// The second scan skips by name, so a player sharing the first pick's name is passed over
		// too.
		int index = 0;
		while(index < players.Count - 1 && !players[index].activeInHierarchy)
		{
			index++;
		}
		passed=players[index].GetComponent<Player>();

        index=0;
		while(index < players.Count - 1 && (!players[index].activeInHierarchy || players[index].name == passed.gameObject.name))
		{
			index++;
		}
		passer=players[index].GetComponent<Player>();

		// For opponents the order is reversed: the first active one is the passer and the next
		// active one with a different name is the receiver.
		index = 0;
		while(index < opponents.Count - 1 && !opponents[index].activeInHierarchy)
		{
			index++;
		}
		passer_opponent=opponents[index].GetComponent<Player>();

        index=0;
		while(index < opponents.Count - 1 && (!opponents[index].activeInHierarchy || opponents[index].name == passer_opponent.gameObject.name))
		{
			index++;
		}
		passed_opponent=opponents[index].GetComponent<Player>();

        Destroy(localGO1);
        Destroy(localGO2);
    }

    #endregion

    /// <summary>
    /// Turns both keepers around and mirrors their z. It then stores fixed rest and start depths of
    /// -25 for the own keeper and 25 for the opponent. Positions of spots, goals and areas are
    /// swapped, so each call flips them, but the corner and goal tags and keeper links are set to
    /// fixed values rather than toggled.
    /// </summary>
    public void setupTeamsAfterHalftimeGoalChange() {
        //..................ambio de porteria and exchange angles
        //POrtero exchange
        goalKeeperOwn.gameObject.transform.Rotate(new Vector3(0, 180, 0));
        goalKeeperOpponent.gameObject.transform.Rotate(new Vector3(0, 180, 0));
        goalKeeperOwn.gameObject.transform.position = new Vector3(goalKeeperOwn.GetComponent<GoalKeeper>().initial_Position.x, goalKeeperOwn.GetComponent<GoalKeeper>().initial_Position.y, -goalKeeperOwn.gameObject.transform.position.z);
        goalKeeperOpponent.gameObject.transform.position = new Vector3(goalKeeperOpponent.GetComponent<GoalKeeper>().initial_Position.x, goalKeeperOpponent.GetComponent<GoalKeeper>().initial_Position.y, -goalKeeperOpponent.gameObject.transform.position.z);

        goalKeeperOwn.GetComponent<GoalKeeper>().initial_Position = new Vector3(goalKeeperOwn.gameObject.transform.position.x, goalKeeperOwn.gameObject.transform.position.y, -25);
        goalKeeperOwn.GetComponent<GoalKeeper>().rest_Position = new Vector3(goalKeeperOwn.gameObject.transform.position.x, goalKeeperOwn.gameObject.transform.position.y, -25);
        goalKeeperOpponent.GetComponent<GoalKeeper>().initial_Position = new Vector3(goalKeeperOwn.gameObject.transform.position.x, goalKeeperOwn.gameObject.transform.position.y, 25);
        goalKeeperOpponent.GetComponent<GoalKeeper>().rest_Position = new Vector3(goalKeeperOwn.gameObject.transform.position.x, goalKeeperOwn.gameObject.transform.position.y, 25);

        goalKeeperOwn.transform.position = goalKeeperOwn.GetComponent<GoalKeeper>().initial_Position;
        goalKeeperOpponent.transform.position = goalKeeperOpponent.GetComponent<GoalKeeper>().initial_Position; 

        //============================Trigger all structures of ball controls===================================
        Vector3 positionSaque01 = saquePorteria1.transform.position;
        saquePorteria1.transform.position = saquePorteria2.transform.position;
        saquePorteria2.transform.position = positionSaque01;
        saquePorteria1.transform.Rotate(new Vector3(0, 180, 0));
        saquePorteria2.transform.Rotate(new Vector3(0, 180, 0));

        cornerTrigger1.GetComponent<Corner_Script>().point_goalkick = saquePorteria2.transform;
        cornerTrigger2.GetComponent<Corner_Script>().point_goalkick = saquePorteria1.transform;

        cornerTrigger1.GetComponent<Corner_Script>().goalKeeper = goalKeeperOpponent;
        cornerTrigger2.GetComponent<Corner_Script>().goalKeeper = goalKeeperOwn;


        GameObject area1 = cornerTrigger1.GetComponent<Corner_Script>().area;
        cornerTrigger1.GetComponent<Corner_Script>().area = cornerTrigger2.GetComponent<Corner_Script>().area;
        cornerTrigger2.GetComponent<Corner_Script>().area = area1;

        cornerTrigger1.tag = "Corner_opponent";
        cornerTrigger2.tag = "Corner_own";

        Vector3 posi1 = goalPosition1.transform.position;
        goalPosition1.transform.position = goalPosition2.transform.position;
        goalPosition2.transform.position = posi1;

        Vector3 rot1 = new Vector3(goalPosition1.transform.eulerAngles.x, goalPosition1.transform.eulerAngles.y, goalPosition1.transform.eulerAngles.z);
        goalPosition1.transform.eulerAngles = new Vector3(goalPosition2.transform.eulerAngles.x, goalPosition2.transform.eulerAngles.y, goalPosition2.transform.eulerAngles.z);
        goalPosition2.transform.eulerAngles = rot1;

        Vector3 posiArea1 = areaTrigger1.transform.position; 
        areaTrigger1.transform.position = areaTrigger2.transform.position;
        areaTrigger2.transform.position = posiArea1;

        goalTrigger1.GetComponent<Goal>().goalKeeper = goalKeeperOpponent;
        goalTrigger2.GetComponent<Goal>().goalKeeper = goalKeeperOwn;

        goalTrigger1.tag = "Goal_Trigger_Opponent";
        goalTrigger2.tag = "Goal_Trigger_Own";

        //..............reset players in their init positions...........
        SetInitialPositions();
        SetKickOffPositions();

        Debug.Log("half time");
    }

    // ========================================================================================
    IEnumerator AssignBallAPlayer(string state)
    {
        yield return new WaitForSeconds(0.5f);
    }

    // =========================================================================================

    bool CheckTimetoDoCorner()
    {
        return false;
    }

    /// <summary>
    /// Parses the Brazil team colours into a local array. The blue attribute is changed only in the
    /// in-memory document after it has been read, so neither the file nor the parsed colours are
    /// affected.
    /// </summary>
    public void SetTeam()
    {
        TextAsset _file = Resources.Load("Teams/" + "Brazil") as TextAsset;
        XmlDocument xml = new XmlDocument();
        xml.XmlResolver = null;
        xml.Load(new System.IO.StringReader(_file.text));
        Color[] tempColors = new Color[8];
        int i = 0;
        XmlNodeList colors = xml.ChildNodes[1].SelectSingleNode("colors").ChildNodes;
        foreach (XmlNode node in colors)
        {
            float red = float.Parse(node.Attributes["red"].Value);
            float green = float.Parse(node.Attributes["green"].Value);
            float blue = float.Parse(node.Attributes["blue"].Value);
            node.Attributes["blue"].InnerText = "555";
            tempColors[i] = new Color(red / 255, green / 255, blue / 255);
            i++;
        }
        Texture tex = new Texture();
    }

    /// <summary>
    /// Invoked two seconds after half time. The animation flag makes the body run once per raise of
    /// that flag. It stops replay recording, copies the scores to the stats, hides both keepers and
    /// opens either the ad menu or the summary.
    /// </summary>
    public void PlayHalfTimeAnimation()
    {
        ReplayManager.stopRecording();
        GameStatsScript.ownTeamGoals = score_local;
        GameStatsScript.otherTeamGoals = score_visiting;
        if (GameConstants.isHalfTimeAnimationRunning)
        {
            GameConstants.isHalfTimeAnimationRunning = false;
            goalKeeperOwn.SetActive(false);
            goalKeeperOpponent.SetActive(false);
			if (GameConstants.shouldDisplayAds()) {
				Instantiate(InstantiateMenuManager.instance.noAdsMenu);
			} else {
				Instantiate(InstantiateMenuManager.instance.summaryMenu);
			}
        }
    }

    /// <summary>
    /// The winner comes from the score. With at least 10 achievements unlocked, each win lowers the
    /// upgrade counter, and reaching 0 resets it to 5 and raises the player level by one (counter 1
    /// and level 3 become counter 5 and level 4). A loss zeroes the win streak.
    /// </summary>
    public void gamefinished()
    {
        ReplayManager.stopRecording();
        showHudMenu("Time End");
        SoundEffectManager.instance.stopFinalTimeSound();
        goalKeeperOwn.SetActive(false);
        goalKeeperOpponent.SetActive(false);
        if(score_local > score_visiting) {
            GameConstants.winner = GameConstants.Winner.PLAYER;
            ControllerScript.recordAMatchWon();
            if (AchievementManager.getTotalNumberOfAchievementsUnlocked() >= 10) {
                GameConstants.matchesNeedToUpgradeLevel--;
                if(GameConstants.matchesNeedToUpgradeLevel == 0) {
                    GameConstants.matchesNeedToUpgradeLevel = 5;
                    AchievementManager.SavePlayerLevel(AchievementManager.getPlayerLevel() + 1);
                }
            }
        }
        else if (score_local < score_visiting) {
            GameConstants.winner = GameConstants.Winner.AI;
            PlayerPrefs.SetInt("ContinounsMatchedWon", 0);
        } else {
            GameConstants.winner = GameConstants.Winner.DRAW;
        }


        GameStatsScript.ownTeamGoals = score_local;
        GameStatsScript.otherTeamGoals = score_visiting;
        // BREAK_TIME stops the PLAYING checks from running again, and the end menu opens two
        // seconds later.
        state = InGameState.BREAK_TIME;
        sphere.owner = null;
        sphere.transform.position = center.position;
        
        cameraScript.targetOffsetPos = new Vector3(18f, 3.12f, 0);
        Invoke("displayMatchEndMenu", 2f);
    }
    /// <summary>
    /// Same ending as gamefinished, but the winner is the side with more deaths on the other team
    /// (opponents 9 and own 4 gives PLAYER). It does not show a HUD notice or stop replay
    /// recording.
    /// </summary>
    private void deathGameOver() {
        SoundEffectManager.instance.stopFinalTimeSound();
        goalKeeperOwn.SetActive(false);
        goalKeeperOpponent.SetActive(false);
        if(GameStatsScript.totalOpponentDeaths > GameStatsScript.totalOwnPlayerDeaths) {
            GameConstants.winner = GameConstants.Winner.PLAYER;
            ControllerScript.recordAMatchWon();
            if (AchievementManager.getTotalNumberOfAchievementsUnlocked() >= 10) {
                GameConstants.matchesNeedToUpgradeLevel--;
                if(GameConstants.matchesNeedToUpgradeLevel == 0) {
                    GameConstants.matchesNeedToUpgradeLevel = 5;
                    AchievementManager.SavePlayerLevel(AchievementManager.getPlayerLevel() + 1);
                }
            }
        }
        else if (GameStatsScript.totalOpponentDeaths < GameStatsScript.totalOwnPlayerDeaths) {
            GameConstants.winner = GameConstants.Winner.AI;
            PlayerPrefs.SetInt("ContinounsMatchedWon", 0);
        } else {
            GameConstants.winner = GameConstants.Winner.DRAW;
        }


        GameStatsScript.ownTeamGoals = score_local;
        GameStatsScript.otherTeamGoals = score_visiting;
        state = InGameState.BREAK_TIME;
        sphere.owner = null;
        sphere.transform.position = center.position;
        
        cameraScript.targetOffsetPos = new Vector3(18f, 3.12f, 0);
        Invoke("displayMatchEndMenu", 2f);
    }
    /// <summary>
    /// Hides the referee when one was found, removes the HUD object and opens the summary menu.
    /// </summary>
    private void displayMatchEndMenu() {
        if (referee != null) referee.SetActive(false);
        Destroy(GameObject.FindGameObjectWithTag("HUD"));
        Instantiate(InstantiateMenuManager.instance.summaryMenu);
    }
    /// <summary>
    /// Lines both teams up along -x, starting 10 units left of centre and 2 apart (index 3 sits 16
    /// units left), with opponents 2 units further forward. Rotate adds 90 degrees to the current
    /// facing, so repeated calls keep turning.
    /// </summary>
    private void SetStartPositions()
    {
        for (int i = 0; i < players.Count; i++)
        {
            players[i].GetComponent<Player>().transform.position = (center.position + Vector3.left * 10) + Vector3.left * 2 * i;
            players[i].GetComponent<Player>().transform.Rotate(0f, 90, 0);
        }

        for (int i = 0; i < opponents.Count; i++)
        {
            opponents[i].GetComponent<Player>().transform.position = center.position + Vector3.left * 10 + Vector3.left * 2 * i + Vector3.forward * 2;
            opponents[i].GetComponent<Player>().transform.Rotate(0f, 90, 0);
        }
    }
    /// <summary>
    /// Looks the listener up by tag twice: once to check that it exists and once to show the text,
    /// passing 1f as the second argument.
    /// </summary>
    private void showHudMenu(string text) {
        if (GameObject.FindGameObjectWithTag("HudButtonListener") != null)
        {
            GameObject.FindGameObjectWithTag("HudButtonListener").GetComponent<HudButtonListener>().showNotificationLabelForText(text, 1f);
        }
    }

}
