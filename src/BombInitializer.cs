/*
 * Spawns a bomb every half second for as long as this component is alive. The coroutine re-starts
 * itself after each wait. Each pass instantiates the bomb prefab held by InstantiateMenuManager,
 * sets its child color tween to half the expose time, and places the bomb according to CoreGame's
 * state. Outside the three play states the bomb is moved off-field and destroyed at once.
 */
using UnityEngine;
using System.Collections;

public class BombInitializer : MonoBehaviour
{
    GameObject bomb;
    Transform bombPosition;
	Ball ballScript;
	Transform ball;

    // Use this for initialization
    void Start()
	{
		ballScript = GameObject.FindGameObjectWithTag("Ball").GetComponent<Ball>();
		StartCoroutine(initializeBomb());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator initializeBomb()
    {
		ball = GameObject.FindGameObjectWithTag ("Ball").transform;

		bomb = Instantiate(InstantiateMenuManager.instance.bomb);
        // For example, an expose time of 5 gives a color tween of 2.5 s.
        bomb.GetComponentInChildren<TweenColor>().duration = GameStatsScript.bombExposeTime / 2;

        if (Camera.main.GetComponent<CoreGame>().GetState() == CoreGame.InGameState.PLAYING)
        {
            if (ballScript.owner != null)
            {
                // A bomb only spawns near the ball when a non-goalkeeper owns it; otherwise it
                // goes anywhere in the fixed area.
                if (ballScript.owner.tag != "GoalKeeper" && ballScript.owner.tag != "GoalKeeper_Opponent")
                {
					// Float Random.Range includes both ends, so the offset from the ball is -2..3
					// on x and -6..7 on z.
					bomb.transform.position = new Vector3(Random.Range(-2f, 3f) + ball.position.x, 0.12f,
							   Random.Range(-6f, 7f) + ball.position.z);
                }
                else
                {
					bomb.transform.position = new Vector3(Random.Range(-5f, 5f), 0.12f,
						Random.Range(-15f, 15f));
                }
            }
            else
            {
				bomb.transform.position = new Vector3(Random.Range(-5f, 5f), 0.12f,
					Random.Range(-15f, 15f));
            }
        }
        else if (Camera.main.GetComponent<CoreGame>().GetState() == CoreGame.InGameState.GOAL_KICK ||
                 Camera.main.GetComponent<CoreGame>().GetState() == CoreGame.InGameState.GOAL_KICK_KICKING)
        {
			bomb.transform.position = new Vector3(Random.Range(-5f, 5f), 0.12f,
				Random.Range(-15f, 15f));
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the off-field position keeps the
            // bomb out of play until then.
            bomb.transform.position = new Vector3(0, 0.12f, 500);
            Destroy(bomb.gameObject);
        }

        yield return new WaitForSeconds(0.5f);

        // Each pass starts a fresh coroutine, and the current one then finishes. This gives a 0.5
        // s loop that only stops when the component or its object goes away.
        StartCoroutine(initializeBomb());
    }
}
