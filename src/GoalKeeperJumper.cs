/*
 * Makes the goalkeeper dive at a loose ball. A jump is considered only when the ball has no owner,
 * is within 5 units of the keeper and moves faster than 10, and never during a goal kick. It then
 * predicts where the ball will pass and converts that point into the keeper's local frame. That
 * local point picks one of four jump states and animations on the GoalKeeper on the parent object.
 */
using UnityEngine;

public class GoalKeeperJumper : MonoBehaviour {

	private GameObject ball;
	private GoalKeeper goalKeeper;
	Ball sphere;
	/// <summary>
	/// Set when a ball is detected and cleared in the same frame, so each detection gives at most
	/// one jump decision.
	/// </summary>
	private bool isBallTriggered = false;
	private Vector3 decideToJump;
	private Vector3 vel;

	CoreGame coreGame;

	// Use this for initialization
	void Start () {
		goalKeeper = this.transform.parent.GetComponent<GoalKeeper>();
		ball = GameObject.FindGameObjectWithTag("Ball");

		sphere = ball.GetComponent<Ball>();
		coreGame = FindObjectOfType(typeof(CoreGame)) as CoreGame;
	}
	
	// Update is called once per frame
	void Update () {
		vel = ball.GetComponent<Rigidbody>().velocity;

		if (coreGame.GetState () != CoreGame.InGameState.GOAL_KICK && !isBallTriggered && 
			sphere.owner == null && Vector3.Distance (goalKeeper.gameObject.transform.position, ball.transform.position) < 5f
			&& vel.magnitude > 10f) {

			Vector3 start = ball.transform.position;
			float distance = (goalKeeper.transform.position - ball.GetComponent<Rigidbody>().position).magnitude;
			// Ball 5 units away heading at the keeper: the point lies 4 units along its path.
			Vector3 intersectionPoint = start + vel.normalized * (distance - 1);

			decideToJump = goalKeeper.transform.InverseTransformPoint (intersectionPoint);
			goalKeeper.distanceToJump = decideToJump.magnitude * 3f;
			float maxDistanceToJump = 3f;
			// The magnitude is never negative, so after this clamp the value lies in 0 to 3.
			goalKeeper.distanceToJump = Mathf.Clamp (goalKeeper.distanceToJump, -maxDistanceToJump, maxDistanceToJump);

			isBallTriggered = true;

		}

		if (isBallTriggered && sphere.owner == null) {
			// Local x below -0.4 or above 0.4 picks a side, and y below 0.6 picks the low dive.
			// Between -0.4 and 0.4 no jump starts.
			if (decideToJump.x < -0.4f) { // jump left
				if (decideToJump.y < 0.6f) { // rasoa
					goalKeeper.startNewAnimation ("action", 5f);
					goalKeeper.SetState (GoalKeeper.GoalKeeper_State.JUMP_LEFT_RASO);
					Debug.Log ("........... JUMP_LEFT_RASO ");
				} else {
					goalKeeper.startNewAnimation ("action", 6f);
					goalKeeper.SetState (GoalKeeper.GoalKeeper_State.JUMP_LEFT);
					Debug.Log ("........... JUMP_LEFT ");
				}
			} 
			if (decideToJump.x > 0.4f) {  // jump right
				if (decideToJump.y < 0.6f) { // rasoa
					goalKeeper.startNewAnimation ("action", 7f);
					goalKeeper.SetState (GoalKeeper.GoalKeeper_State.JUMP_RIGHT_RASO);
					Debug.Log ("........... JUMP_Right_RASO ");
				} else {
					goalKeeper.startNewAnimation ("action", 8f);
					goalKeeper.SetState (GoalKeeper.GoalKeeper_State.JUMP_RIGHT);
					Debug.Log ("........... JUMP_Right ");
				}
			}
			isBallTriggered = false;
		}
	}
}
