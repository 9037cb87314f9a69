using UnityEngine;

// On the triggers just past the goal lines (tagged Corner_own / Corner_opponent, with the corner points as
// children) and past the side lines: the ball leaving the pitch puts the match into CORNER, and CoreGame decides
// between corner and goal kick, or into THROW_IN.
public class Corner_Script : MonoBehaviour
{
    public GameObject area;
    public GameObject goalKeeper;
    public Transform point_goalkick;

    private CoreGame coreGame;

    void Start()
    {
        coreGame = Camera.main.GetComponent<CoreGame>();
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag != "Ball" || coreGame.GetState() != CoreGame.InGameState.PLAYING || coreGame.isGoalScored)
            return;
        other.GetComponent<Ball>().owner = null;
        if (tag == "Corner_own" || tag == "Corner_opponent")
        {
            coreGame.cornerTrigger = gameObject;
            coreGame.areaCorner = area;
            coreGame.goalKeeper = goalKeeper;
            if (goalKeeper == coreGame.goalKeeperOwn)
                coreGame.goal_kick_own = point_goalkick;
            else
                coreGame.goal_kick_opponent = point_goalkick;
            Transform nearest = null;
            foreach (Transform corner in transform)
            {
                if (!nearest || Vector3.Distance(corner.position, other.transform.position) < Vector3.Distance(nearest.position, other.transform.position))
                    nearest = corner;
            }
            coreGame.cornerSource = nearest;
            coreGame.SetState(CoreGame.InGameState.CORNER);
        }
        else
        {
            coreGame.positionSide = new Vector3(transform.position.x, 0f, other.transform.position.z);
            coreGame.sideTrigger = true;
            coreGame.SetState(CoreGame.InGameState.THROW_IN);
        }
    }
}
