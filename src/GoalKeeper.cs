/*
 * Runs a goalkeeper as a timed state machine, stepped once per frame in Update. While resting it
 * tracks the ball along its line and comes out for a slow loose ball. When the ball comes within
 * reach it catches it, holds it for a moment and then throws it to the nearest available team-mate
 * before walking back to its rest point. Possession is shared with the outfield players through
 * Ball.owner: a catch sets it to this keeper, and the throw clears it before giving the ball a
 * velocity. Every state change goes through SetState, so each state's timers count from when that
 * state began.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoalKeeper : MonoBehaviour
{
    public enum GoalKeeper_State { RESTING, GO_ORIGIN_GOALKEEPER, JUMP_LEFT, JUMP_RIGHT, JUMP_LEFT_RASO, JUMP_RIGHT_RASO, PASS_HAND, GOAL_KICK }

    /// <summary>
    /// Awake sets both positions to where the keeper was placed in the scene; rest_Position is the
    /// point it guards and returns to.
    /// </summary>
    public Vector3 initial_Position;
    public Vector3 rest_Position;
    public Goal goal;
    /// <summary>
    /// Sideways distance a dive covers. The keeper moves it over the first 0.5 s of any jump state.
    /// </summary>
    public float distanceToJump;
    public Animator animator;
    /// <summary>
    /// Refreshed from animator layer 0 at the start of every Update.
    /// </summary>
    public AnimatorStateInfo animationState;
    public string currentAnimation = "";

    private GoalKeeper_State state = GoalKeeper_State.RESTING;
    /// <summary>
    /// Seconds spent in the current state. Update adds to it, and SetState zeroes it only when the
    /// state really changes.
    /// </summary>
    private float timeInState = 0f;
    private Ball sphere;
    private CoreGame coreGame;

    void Awake()
    {
        initial_Position = transform.position;
        rest_Position = transform.position;
        animator = GetComponent<Animator>();
    }

    void Start()
    {
        // Both lookups run once. Update, Catch and ThrowToMate use sphere and coreGame without
        // further checks.
        sphere = GameObject.FindGameObjectWithTag("Ball").GetComponent<Ball>();
        coreGame = Camera.main.GetComponent<CoreGame>();
    }

    public GoalKeeper_State GetState()
    {
        return state;
    }

    public void SetState(GoalKeeper_State _state)
    {
        // Setting the same state again leaves the timer running, so a repeated call cannot stretch
        // a dive or the hold before a throw.
        if (state != _state)
            timeInState = 0f;
        state = _state;
    }

    void Update()
    {
        animationState = animator.GetCurrentAnimatorStateInfo(0);
        // Once the current clip on layer 0 is past 90% of its length, the one-shot throw and shoot
        // flags are cleared so the clip does not start again.
        if (animationState.normalizedTime > 0.9f)
        {
            animator.SetBool("throw", false);
            animator.SetBool("shoot", false);
        }
        timeInState += Time.deltaTime;
        Vector3 ball = sphere.transform.position;

        switch (state)
        {
            case GoalKeeper_State.RESTING:
                // stay between the ball and the goal; come out for a slow loose ball near the goal
                Vector3 place = new Vector3(Mathf.Clamp(ball.x, rest_Position.x - 2f, rest_Position.x + 2f), rest_Position.y, rest_Position.z);
                // Comes out only for a loose ball that this keeper did not release last, that
                // moves slower than 8, and that lies within 7 of the rest point. Otherwise the
                // earlier clamp holds it within 2 of the rest point sideways. For example, with
                // rest x at 0 and ball x at 5, it stands at x 2.
                if (sphere.owner == null && sphere.lastBallOwner != gameObject && sphere.BallRigidbody.velocity.magnitude < 8f && Vector3.Distance(ball, rest_Position) < 7f)
                    place = new Vector3(ball.x, rest_Position.y, ball.z);
                WalkTo(place);
                // Reach while resting is 0.6 on the ground plane.
                Catch(0.6f);
                break;
            case GoalKeeper_State.GO_ORIGIN_GOALKEEPER:
                WalkTo(rest_Position);
                // Counts as home once within 0.2, then resumes tracking the ball.
                if (Vector3.Distance(transform.position, rest_Position) < 0.2f)
                    SetState(GoalKeeper_State.RESTING);
                // For the first second of the walk back the keeper cannot catch; after that its
                // reach is 0.6 again.
                if (timeInState > 1f)
                    Catch(0.6f);
                break;
            case GoalKeeper_State.JUMP_LEFT:
            case GoalKeeper_State.JUMP_RIGHT:
            case GoalKeeper_State.JUMP_LEFT_RASO:
            case GoalKeeper_State.JUMP_RIGHT_RASO:
                // The RASO variants dive the same way as the plain ones. Only the direction
                // matters here.
                bool left = state == GoalKeeper_State.JUMP_LEFT || state == GoalKeeper_State.JUMP_LEFT_RASO;
                if (timeInState < 0.5f)
                    transform.position += transform.right * (left ? -distanceToJump : distanceToJump) * Time.deltaTime / 0.5f;
                // A dive reaches further than standing, 0.8 instead of 0.6.
                Catch(0.8f);
                // After 1.2 s the dive ends whether or not the ball was caught, and the keeper
                // heads back.
                if (timeInState > 1.2f)
                {
                    stopAnimation("action");
                    SetState(GoalKeeper_State.GO_ORIGIN_GOALKEEPER);
                }
                break;
            case GoalKeeper_State.PASS_HAND:
                // The keeper holds a caught ball for 1.5 s before throwing it.
                if (timeInState > 1.5f)
                    ThrowToMate();
                break;
        }
    }

    /// <summary>
    /// Moves on the ground plane at up to 4 units a second. The step is capped by the remaining
    /// distance so it does not overshoot, and nothing moves inside 0.1. The keeper always turns to
    /// face the ball, even when it is not moving.
    /// </summary>
    void WalkTo(Vector3 place)
    {
        Vector3 direction = place - transform.position;
        direction.y = 0f;
        if (direction.magnitude > 0.1f)
            transform.position += direction.normalized * Mathf.Min(direction.magnitude, 4f * Time.deltaTime);
        Vector3 look = sphere.transform.position - transform.position;
        look.y = 0f;
        if (look.magnitude > 0.1f)
            transform.rotation = Quaternion.LookRotation(look);
    }

    void Catch(float reach)
    {
        Vector3 distance = sphere.transform.position - transform.position;
        // No catch if someone already owns the ball, if play is not in the PLAYING state, or if
        // the ball is more than 2.4 above the keeper's pivot.
        if (sphere.owner != null || coreGame.GetState() != CoreGame.InGameState.PLAYING || distance.y > 2.4f)
            return;
        // Height is dropped, so reach is measured on the ground plane only.
        distance.y = 0f;
        if (distance.magnitude < reach)
        {
            // Taking ownership here is the whole catch. The stop and state change that follow
            // start the 1.5 s hold.
            sphere.owner = gameObject;
            stopAnimation("action");
            SetState(GoalKeeper_State.PASS_HAND);
        }
    }

    void ThrowToMate()
    {
        // A keeper tagged GoalKeeper throws to coreGame.players; any other tag throws to
        // coreGame.opponents.
        List<GameObject> mates = tag == "GoalKeeper" ? coreGame.players : coreGame.opponents;
        GameObject mate = null;
        foreach (GameObject go in mates)
        {
            // Keeps the nearest candidate by squared distance among active objects whose Player
            // component is enabled. The !mate test accepts the first candidate found.
            if (go.activeInHierarchy && go.GetComponent<Player>().enabled && (!mate || (go.transform.position - transform.position).sqrMagnitude < (mate.transform.position - transform.position).sqrMagnitude))
                mate = go;
        }
        // Without an eligible mate nothing is thrown, and the keeper still switches to walking
        // back.
        if (mate)
        {
            Vector3 direction = mate.transform.position - transform.position;
            direction.y = 0f;
            transform.rotation = Quaternion.LookRotation(direction);
            sphere.owner = null;
            // The keeper turns first, so the ball appears 1 ahead of the new facing and 1 up,
            // clear of the body.
            sphere.transform.position = transform.position + transform.forward + Vector3.up;
            // Speed is the mate's distance clamped to 6–9.5, plus 2 upward. A mate 20 away gets
            // 9.5 and one 4 away gets 6.
            sphere.BallRigidbody.velocity = direction.normalized * Mathf.Clamp(direction.magnitude, 6f, 9.5f) + Vector3.up * 2f;
            playAnimation("throw");
        }
        SetState(GoalKeeper_State.GO_ORIGIN_GOALKEEPER);
    }

    /// <summary>
    /// Clears the bool of the last animation started through playAnimation, sets the blend, then
    /// raises the new one.
    /// </summary>
    public void startNewAnimation(string animationName, float blendValue)
    {
        stopAnimation(currentAnimation);
        animator.SetFloat("BlendVal", blendValue);
        playAnimation(animationName);
    }

    public void playAnimation(string animationName)
    {
        animator.SetBool(animationName, true);
        currentAnimation = animationName;
    }

    public void stopAnimation(string animationName)
    {
        // Skipping the empty name covers the first call, when currentAnimation still holds its
        // initial empty string.
        if (animationName != "")
            animator.SetBool(animationName, false);
    }
}
