/*
 * Runs each outfield footballer as a per-frame state machine chosen by Player_State. In
 * MOVE_AUTOMATIC a player is driven by the joystick and button flags on the Ball if it is the
 * ball's inputPlayer. Otherwise it plays on when it owns the ball, or holds a formation place or
 * chases. Possession is the shared Ball.owner field: GetBall sets it, and Kick clears it before
 * launching the ball. The tag picks the side: PlayerTeam1 is the user's and gets stat bonuses,
 * while the others get difficulty-scaled speed, aim and tackling. CoreGame on the main camera
 * supplies game state, rosters, goalkeepers and the pitch centre.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
    public enum Player_State { RESTING, GO_ORIGIN, MOVE_AUTOMATIC, PASSING, KICK_OFFER, PREPARE_TO_KICK_OFF, CORNER_KICK, THROW_IN, CELEBRATION, SAD, WALK_IN_GROUND, WALK_OUT_GROUND }
    public enum TypePlayer { DEFENDER, MIDDLER, ATTACKER }

    public string Name;
    public TypePlayer type = TypePlayer.MIDDLER;
    /// <summary>
    /// Move scales by Speed * accelerationValue / 2.5, so at the default acceleration of 2.5 the
    /// base speed is just Speed.
    /// </summary>
    public float Speed = 5f;
    public float accelerationValue = 2.5f;
    /// <summary>
    /// The player's line-up spot. GO_ORIGIN and WALK_IN_GROUND walk to it, and PlayWithoutBall
    /// builds its formation place from it.
    /// </summary>
    public Vector3 initialPosition;
    public Vector3 originalPosition;
    public bool celebCompleted = false;
    public bool temporallyUnselectable = false;
    /// <summary>
    /// Counted down in Update while temporallyUnselectable is set.
    /// </summary>
    public float timeToBeSelectable = 0f;

    private Player_State state = Player_State.RESTING;
    private CoreGame coreGame;
    private Ball sphere;
    private Animator animator;
    private float timeInState = 0f;
    /// <summary>
    /// Grows only in KICK_OFFER and is zeroed when the kick-off pass is made.
    /// </summary>
    private float timeToKickOff = 0f;
    /// <summary>
    /// Seconds of sprint left, set to 2 on a sprint press.
    /// </summary>
    private float timeSprint = 0f;
    /// <summary>
    /// How long the shoot button has been held. It sets the shot's power.
    /// </summary>
    private float timeShootButton = 0f;

    void Start()
    {
        coreGame = Camera.main.GetComponent<CoreGame>();
        sphere = GameObject.FindGameObjectWithTag("Ball").GetComponent<Ball>();
        animator = GetComponent<Animator>();
    }

    public Player_State GetState()
    {
        return state;
    }

    public void SetState(Player_State _state)
    {
        // Update also assigns state directly in several places; those assignments skip this reset,
        // so timeInState keeps counting through them.
        if (state != _state)
            timeInState = 0f;
        state = _state;
    }

    void Update()
    {
        timeInState += Time.deltaTime;
        if (temporallyUnselectable)
        {
            timeToBeSelectable -= Time.deltaTime;
            // The flag clears itself once the countdown reaches zero or below.
            temporallyUnselectable = timeToBeSelectable > 0;
        }

        switch (state)
        {
            case Player_State.RESTING:
            case Player_State.PREPARE_TO_KICK_OFF:
                animator.SetBool("moving", false);
                // Only RESTING joins play automatically. PREPARE_TO_KICK_OFF waits until other
                // code moves it on.
                if (state == Player_State.RESTING && coreGame.GetState() == CoreGame.InGameState.PLAYING)
                    state = Player_State.MOVE_AUTOMATIC;
                break;
            case Player_State.CORNER_KICK:
                // the taker stands behind the ball, facing where CoreGame aims the corner
                animator.SetBool("moving", false);
                // The player stands 0.9 behind the ball along its own facing, keeping its own
                // height, so the facing must already be set.
                Vector3 behind = sphere.transform.position - transform.forward * 0.9f;
                transform.position = new Vector3(behind.x, transform.position.y, behind.z);
                break;
            case Player_State.GO_ORIGIN:
                RunTo(initialPosition, 1f);
                // Play resumes as soon as the game is PLAYING, whether or not the player has
                // reached its spot.
                if (coreGame.GetState() == CoreGame.InGameState.PLAYING)
                    state = Player_State.MOVE_AUTOMATIC;
                break;
            case Player_State.KICK_OFFER:
                animator.SetBool("moving", false);
                timeToKickOff += Time.deltaTime;
                bool user = tag == "PlayerTeam1";
                // The user's taker kicks off on a pass or shoot press, or after 3 s; a computer
                // taker kicks after 1.5 s. The pass goes to CoreGame's chosen receiver for that
                // side before the game enters KICK_OFF.
                if ((user && (sphere.bPassButton || sphere.bShootButton)) || timeToKickOff > (user ? 3f : 1.5f))
                {
                    timeToKickOff = 0f;
                    PassTo(user ? coreGame.passed.gameObject : coreGame.passed_opponent.gameObject);
                    coreGame.SetState(CoreGame.InGameState.KICK_OFF);
                }
                break;
            case Player_State.PASSING:
                // PASSING lasts 0.4 s from the kick, because Kick enters it through SetState.
                if (timeInState > 0.4f)
                    state = Player_State.MOVE_AUTOMATIC;
                break;
            case Player_State.MOVE_AUTOMATIC:
                // The input player is steered by the user even when it does not have the ball.
                if (gameObject == sphere.inputPlayer)
                    PlayByInput();
                else if (sphere.owner == gameObject)
                    PlayWithBall();
                else
                    PlayWithoutBall();
                // If this frame's pass or shot switched the player to PASSING, it does not try to
                // win the ball back straight away.
                if (state == Player_State.MOVE_AUTOMATIC)
                    TryToGetBall();
                break;
            case Player_State.THROW_IN:
                // the ball leaves the hands when CoreGame lets it go
                animator.SetBool("moving", false);
                // Throws only while CoreGame is in THROW_IN_DOING and the ball is nearly still.
                // The throw leaves the ball moving faster than 1, so it is thrown once.
                if (coreGame.GetState() == CoreGame.InGameState.THROW_IN_DOING && sphere.BallRigidbody.velocity.magnitude < 1f)
                {
                    // The ball is placed 2.3 up and 0.5 ahead, then sent 10 forward and 3 up.
                    sphere.transform.position = transform.position + transform.forward * 0.5f + Vector3.up * 2.3f;
                    sphere.BallRigidbody.velocity = transform.forward * 10f + Vector3.up * 3f;
                }
                break;
            case Player_State.CELEBRATION:
            case Player_State.SAD:
                animator.SetBool("moving", false);
                // The celebration bool is on for the first 3 s of CELEBRATION and always off for
                // SAD. After 3 s, celebCompleted stops further animator changes until other code
                // clears it.
                if (!celebCompleted)
                {
                    animator.SetBool("celebration", state == Player_State.CELEBRATION && timeInState < 3f);
                    celebCompleted = timeInState >= 3f;
                }
                break;
            case Player_State.WALK_OUT_GROUND:
                // Walks at half effort towards a point 30 to the right of the pitch centre.
                RunTo(coreGame.center.position + Vector3.right * 30f, 0.5f);
                break;
            case Player_State.WALK_IN_GROUND:
                RunTo(initialPosition, 0.5f);
                break;
        }
    }

    #region The user's player
    void PlayByInput()
    {
        // The stick input is taken relative to CoreGame's transform and flattened, so pushing up
        // moves along that transform's forward direction on the ground.
        Vector3 direction = coreGame.transform.right * sphere.fHorizontal + coreGame.transform.forward * sphere.fVertical;
        direction.y = 0f;
        if (sphere.bSprintButton)
        {
            sphere.bSprintButton = false;
            // One press gives 2 s of running at factor 1.5. The flag is cleared so a single press
            // triggers a single sprint.
            timeSprint = 2f;
            if (PlayerTrainingManager.instance && PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.SPRINT)
                PlayerTrainingManager.instance.SprintCompleted();
        }
        // The timer keeps falling below zero, which does no harm because only its sign is checked.
        timeSprint -= Time.deltaTime;
        if (direction.magnitude > 0.1f)
            Move(direction.normalized, timeSprint > 0 ? 1.5f : 1f);
        else
            animator.SetBool("moving", false);

        if (sphere.owner != gameObject)
        {
            // Without the ball a held shot is dropped, so a charge does not carry over to the next
            // possession.
            timeShootButton = 0f;
            return;
        }
        if (sphere.bPassButton)
        {
            PassTo(BestMate());
        }
        else if (sphere.bShootButton)
        {
            timeShootButton += Time.deltaTime;
            if (sphere.bShootButtonFinished)
            {
                // Power is 0.4 plus the seconds the button was held, capped at 1. Held 0.3 s gives
                // 0.7, and 0.6 s or more gives full power.
                Shoot(Mathf.Clamp01(0.4f + timeShootButton));
                timeShootButton = 0f;
            }
        }
    }
    #endregion

    #region The others
    void PlayWithBall()
    {
        Vector3 goal = GoalToAttack();
        GameObject rival = NearestRival();
        float pressure = rival ? Vector3.Distance(rival.transform.position, transform.position) : 100f;
        // An attacker shoots from within 18 of the goal, a midfielder from 14 and a defender from
        // 10.
        float shootDistance = type == TypePlayer.ATTACKER ? 18f : type == TypePlayer.MIDDLER ? 14f : 10f;

        if (Vector3.Distance(goal, transform.position) < shootDistance)
        {
            Shoot(Random.Range(0.5f, 1f));
        }
        else if (pressure < 2.5f && Random.value < 2f * Time.deltaTime)
        {
            PassTo(BestMate());
        }
        else
        {
            Vector3 direction = goal - transform.position;
            direction.y = 0f;
            direction = direction.normalized;
            // rival cannot be null here, because with no rival pressure is 100. Half a unit vector
            // pointing away from the rival bends the run off the goal line.
            if (pressure < 3f)
                direction += (transform.position - rival.transform.position).normalized * 0.5f;
            Move(direction.normalized, 0.9f);
        }
    }

    void PlayWithoutBall()
    {
        bool ourBall = sphere.owner && TeamOf(sphere.owner) == tag;
        // When the ball is loose or held by the other side, only the chaser runs at the ball.
        if (!ourBall && IsChaser())
        {
            RunTo(sphere.transform.position, 1f);
            return;
        }
        // keep the place in the line-up, moved up when the team attacks and along with the ball
        Vector3 place = initialPosition + Vector3.forward * AttackSign() * (ourBall ? 6f : -2f);
        // For example, with initial z at 10, attacking towards +z and the team in possession, the
        // place is z 16. A ball 5 past the centre in z adds 2, and x moves 20% of the way toward
        // the ball.
        place.z += (sphere.transform.position.z - coreGame.center.position.z) * 0.4f;
        place.x += (sphere.transform.position.x - place.x) * 0.2f;
        RunTo(place, 0.7f);
    }

    void TryToGetBall()
    {
        CoreGame.InGameState gameState = coreGame.GetState();
        // Ball winning works only in PLAYING or TRAINING.
        if (sphere.owner == gameObject || (gameState != CoreGame.InGameState.PLAYING && gameState != CoreGame.InGameState.TRAINING))
            return;
        Vector3 distance = sphere.transform.position - transform.position;
        // A ball more than 1 above the player's pivot cannot be taken.
        if (distance.y > 1f)
            return;
        distance.y = 0f;
        if (sphere.owner == null)
        {
            // A loose ball is taken within 0.8 if it moves slower than 15.
            if (distance.magnitude < 0.8f && sphere.BallRigidbody.velocity.magnitude < 15f)
                GetBall();
        }
        else if (sphere.owner.tag != tag && sphere.owner.GetComponent<Player>() && distance.magnitude < 1.2f)
        {
            // tackle: the opponents get better at it with the difficulty
            float rate = tag == "PlayerTeam1" ? 1f : 0.6f + 0.4f * (int)coreGame.difficulty;
            // rate is a chance per second. For the opponents it is 0.6, 1.0 or 1.4 at difficulty
            // index 0, 1 or 2; the user's side always gets 1.
            if (Random.value < rate * Time.deltaTime)
                GetBall();
        }
    }

    void GetBall()
    {
        sphere.owner = gameObject;
        // The tutorial's NO_OWNER step completes only when a user-side player gets the ball.
        if (PlayerTrainingManager.instance && PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.NO_OWNER && tag == "PlayerTeam1")
            PlayerTrainingManager.instance.collectedBall();
    }
    #endregion

    #region Passing and shooting
    void PassTo(GameObject mate)
    {
        // A null mate, such as when BestMate finds no one, means no pass, and the player keeps the
        // ball.
        if (!mate)
            return;
        Vector3 direction = mate.transform.position - transform.position;
        direction.y = 0f;
        // Speed is the distance times 1.1 plus 5, clamped to 8–20, plus 1 upward. A mate 10 away
        // gets 16, one 20 away gets 20 and one 2 away gets 8.
        Kick(direction, direction.normalized * Mathf.Clamp(direction.magnitude * 1.1f + 5f, 8f, 20f) + Vector3.up);
        SoundEffectManager.instance.playPassSound();
        if (tag == "PlayerTeam1")
        {
            GameStatsScript.ownTeamPasses++;
            // On the user's side, control moves to the receiver.
            sphere.inputPlayer = mate;
            if (CoreLevels.instance)
            {
                CoreLevels.instance.passPerGoals++;
                CoreLevels.instance.totalPassInMatch++;
            }
            if (PlayerTrainingManager.instance && PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.PASS)
                PlayerTrainingManager.instance.PassCompleted();
        }
        else
        {
            GameStatsScript.otherTeamPasses++;
        }
    }

    void Shoot(float power)
    {
        // aim inside the goal mouth; the opponents aim better with the difficulty
        Bounds mouth = GoalToAttackObject().GetComponent<BoxCollider>().bounds;
        // The user's side gets an error of 1. The opponents get 2, 1.25 or 0.5 at difficulty index
        // 0, 1 or 2.
        float error = tag == "PlayerTeam1" ? 1f : 2f - 0.75f * (int)coreGame.difficulty;
        // x falls within 80% of the mouth's half width plus the error, height is 0.3–1.8, and z is
        // the mouth's centre.
        Vector3 target = new Vector3(mouth.center.x + Random.Range(-mouth.extents.x, mouth.extents.x) * 0.8f + Random.Range(-error, error),
                                     Random.Range(0.3f, 1.8f), mouth.center.z);
        Vector3 direction = target - transform.position;
        direction.y = 0f;
        // Base force runs from 16 to 28 with power. The user's side adds PLAYER_KICK_VALUE/300, so
        // a value of 30 adds 10%.
        float force = 16f + 12f * power;
        if (tag == "PlayerTeam1")
            force *= 1f + GameConstants.PLAYER_KICK_VALUE / 300f;
        float flight = direction.magnitude / force;
        // Flight time is horizontal distance over force. The upward speed then brings the ball
        // from its 0.18 start, where Kick places it, to target.y under gravity of about 9.8. For
        // example, 20 away at force 20 gives 1 s, and a target height of 1 needs 0.82 + 4.9 = 5.72
        // up.
        Kick(direction, direction.normalized * force + Vector3.up * ((target.y - 0.18f) / flight + 4.9f * flight));
        SoundEffectManager.instance.playKickSound();
        if (tag == "PlayerTeam1")
        {
            GameStatsScript.ownTeamAttacks++;
            if (PlayerTrainingManager.instance && PlayerTrainingManager.state == PlayerTrainingManager.TutorialState.SHOOT)
                PlayerTrainingManager.instance.ShootCompleted();
        }
        else
        {
            GameStatsScript.otherTeamAttacks++;
        }
    }

    void Kick(Vector3 direction, Vector3 velocity)
    {
        // The player turns first so the ball appears 0.8 ahead of the new facing.
        transform.rotation = Quaternion.LookRotation(direction);
        sphere.owner = null;
        sphere.transform.position = transform.position + transform.forward * 0.8f + Vector3.up * 0.18f;
        sphere.BallRigidbody.velocity = velocity;
        StartCoroutine(playAnimation("action", 0f, true));
        // In PASSING, Update does not call TryToGetBall, and IsChaser ignores the player. The
        // kicker therefore leaves its own ball alone for 0.4 s.
        SetState(Player_State.PASSING);
    }

    GameObject BestMate()
    {
        GameObject best = null;
        float bestScore = float.MinValue;
        Vector3 goal = GoalToAttack();
        foreach (GameObject mate in Mates())
        {
            Vector3 direction = mate.transform.position - transform.position;
            // Candidates must be active, not this player, and 3 to 30 away.
            if (mate == gameObject || !Available(mate) || direction.magnitude < 3f || direction.magnitude > 30f)
                continue;
            // The score is 10 times the cosine between facing and pass direction, minus the mate's
            // distance to the goal, minus 0.3 times the pass length. A mate straight ahead 10 away
            // and 20 from goal scores 10 - 20 - 3 = -13.
            float score = Vector3.Dot(transform.forward, direction.normalized) * 10f - Vector3.Distance(mate.transform.position, goal) - direction.magnitude * 0.3f;
            // a rival near the mate or in the way of the ball makes the pass worse
            foreach (GameObject rival in Rivals())
            {
                Vector3 toRival = rival.transform.position - transform.position;
                // The rival is projected onto the pass segment and clamped to its ends, so rivals
                // behind the passer or past the mate are measured to the nearer end.
                float along = Mathf.Clamp(Vector3.Dot(toRival, direction.normalized), 0f, direction.magnitude);
                if (Available(rival) && (toRival - direction.normalized * along).magnitude < 1.5f)
                    score -= 10f;
            }
            if (score > bestScore)
            {
                bestScore = score;
                best = mate;
            }
        }
        // Returns null when no mate qualifies.
        return best;
    }
    #endregion

    #region Moving
    void RunTo(Vector3 target, float factor)
    {
        Vector3 direction = target - transform.position;
        direction.y = 0f;
        // Within 0.3 the player stops, so callers never give Move a zero direction.
        if (direction.magnitude < 0.3f)
            animator.SetBool("moving", false);
        else
            Move(direction.normalized, factor);
    }

    void Move(Vector3 direction, float factor)
    {
        // For example, with Speed 5, factor 1 and an opponent at difficulty index 1, the speed is
        // 5 * 0.95 = 4.75. BlendVal takes the factor, so sprint (1.5) and walk (0.5) show in the
        // animation.
        float speed = Speed * accelerationValue / 2.5f * factor;
        if (tag == "PlayerTeam1")
            speed *= 1f + GameConstants.PLAYER_SPEED_VALUE / 300f;
        else
            speed *= 0.85f + 0.1f * (int)coreGame.difficulty;
        transform.rotation = Quaternion.LookRotation(direction);
        transform.position += direction * speed * Time.deltaTime;
        animator.SetBool("moving", true);
        animator.SetFloat("BlendVal", factor);
    }

    /// <summary>
    /// As an iterator this method must run through StartCoroutine. With playOnce the bool drops
    /// after 1 s.
    /// </summary>
    public IEnumerator playAnimation(string animationName, float blendValue, bool playOnce)
    {
        animator.SetFloat("BlendVal", blendValue);
        animator.SetBool(animationName, true);
        if (playOnce)
        {
            yield return new WaitForSeconds(1f);
            animator.SetBool(animationName, false);
        }
    }

    public void stopAnimation(string animationName)
    {
        animator.SetBool(animationName, false);
    }
    #endregion

    #region The teams
    List<GameObject> Mates()
    {
        return tag == "PlayerTeam1" ? coreGame.players : coreGame.opponents;
    }

    List<GameObject> Rivals()
    {
        return tag == "PlayerTeam1" ? coreGame.opponents : coreGame.players;
    }

    static string TeamOf(GameObject go)
    {
        // A GoalKeeper tag counts as the user's side; every other tag counts as OponentTeam.
        return go.tag == "PlayerTeam1" || go.tag == "GoalKeeper" ? "PlayerTeam1" : "OponentTeam";
    }

    bool Available(GameObject go)
    {
        // Every object checked must carry a Player component.
        return go.activeInHierarchy && go.GetComponent<Player>().enabled;
    }

    // the team-mate nearest the ball, but the one the user moves and one who has just kicked it, goes for it
    bool IsChaser()
    {
        // Any eligible mate strictly nearer the ball makes this false, so on an exact tie both
        // players chase. With no nearer mate, including when the player is alone, it returns true.
        float distance = (transform.position - sphere.transform.position).sqrMagnitude;
        foreach (GameObject mate in Mates())
        {
            if (mate != gameObject && Available(mate) && mate != sphere.inputPlayer && mate.GetComponent<Player>().state != Player_State.PASSING
                && (mate.transform.position - sphere.transform.position).sqrMagnitude < distance)
                return false;
        }
        return true;
    }

    GameObject NearestRival()
    {
        GameObject nearest = null;
        float distance = float.MaxValue;
        foreach (GameObject go in Rivals())
        {
            float d = (go.transform.position - transform.position).sqrMagnitude;
            // Inactive or disabled rivals are skipped. Null comes back when none is available.
            if (Available(go) && d < distance)
            {
                distance = d;
                nearest = go;
            }
        }
        return nearest;
    }

    GameObject GoalToAttackObject()
    {
        // The user's side attacks the goal of the opponents' keeper, and every other tag attacks
        // the goal of the own keeper.
        GameObject keeper = tag == "PlayerTeam1" ? coreGame.goalKeeperOpponent : coreGame.goalKeeperOwn;
        return keeper.GetComponent<GoalKeeper>().goal.gameObject;
    }

    Vector3 GoalToAttack()
    {
        return GoalToAttackObject().transform.position;
    }

    float AttackSign()
    {
        // Gives +1 or -1 along z. Mathf.Sign returns 1 for zero, so a goal level with the centre
        // counts as +z.
        return Mathf.Sign(GoalToAttack().z - coreGame.center.position.z);
    }
    #endregion
}
