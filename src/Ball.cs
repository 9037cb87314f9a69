using UnityEngine;

public class Ball : MonoBehaviour
{
    [System.NonSerialized] public GameObject owner;            // player or goalkeeper who has the ball now
    [System.NonSerialized] public GameObject lastBallOwner;
    [System.NonSerialized] public GameObject inputPlayer;      // the player the user controls
    [System.NonSerialized] public GameObject lastInputPlayer;
    [System.NonSerialized] public Rigidbody BallRigidbody;

    // input of the joystick and of the HUD buttons, read by the players
    public float fHorizontal;
    public float fVertical;
    public bool bPassButton;
    public bool bShootButton;
    public bool bShootButtonFinished;
    public bool bSprintButton;
    public bool pressiPhonePassButton;
    public bool pressiPhoneShootButton;
    public bool pressiPhoneShootButtonEnded;

    private Joystick_Script joystick;

    void Awake()
    {
        BallRigidbody = GetComponent<Rigidbody>();
    }

    void Start()
    {
        GameObject joystickObject = GameObject.FindGameObjectWithTag("joystick");
        if (joystickObject)
            joystick = joystickObject.GetComponent<Joystick_Script>();
    }

    void Update()
    {
        if (joystick)
        {
            fHorizontal = joystick.position.x;
            fVertical = joystick.position.y;
        }
        bPassButton = pressiPhonePassButton;
        pressiPhonePassButton = false;
        bShootButton = pressiPhoneShootButton || pressiPhoneShootButtonEnded;
        bShootButtonFinished = pressiPhoneShootButtonEnded;
        pressiPhoneShootButtonEnded = false;

        // The user controls the team-mate who has the ball; when the other side wins it, or the controlled
        // player is out, the team-mate nearest the ball.
        GameObject selected = inputPlayer;
        if (owner && owner.tag == "PlayerTeam1")
            selected = owner;
        else if ((owner && owner != lastBallOwner) || !selected || !selected.activeInHierarchy || !selected.GetComponent<Player>().enabled)
            selected = NearestPlayerOfUser();
        if (selected != inputPlayer)
        {
            lastInputPlayer = inputPlayer;
            inputPlayer = selected;
        }
    }

    void LateUpdate()
    {
        if (!owner)
            return;
        // the ball goes at the owner's feet, or in the goalkeeper's hands
        lastBallOwner = owner;
        Transform t = owner.transform;
        if (owner.GetComponent<GoalKeeper>())
            transform.position = t.position + t.forward * 0.4f + Vector3.up * 1.2f;
        else
            transform.position = t.position + t.forward * 0.8f + Vector3.up * 0.18f;
        BallRigidbody.velocity = Vector3.zero;
    }

    GameObject NearestPlayerOfUser()
    {
        GameObject nearest = null;
        float distance = float.MaxValue;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("PlayerTeam1"))
        {
            Player player = go.GetComponent<Player>();
            float d = (go.transform.position - transform.position).sqrMagnitude;
            if (player && player.enabled && !player.temporallyUnselectable && d < distance)
            {
                distance = d;
                nearest = go;
            }
        }
        return nearest;
    }
}
