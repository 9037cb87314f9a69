/*
 * Positions and aims the match camera each LateUpdate from the static Camera_State and the
 * CoreGame in-game state. Outside training, a view branch first eases the camera toward the ball
 * owner or toward target plus targetOffsetPos. After that, blocks for break time, corners,
 * throw-ins and goals each override the position when their state holds, and START_TIME only
 * re-aims at a player. Training mode uses a single follow rule with no extra height. changeCamera
 * cycles the view and rewrites normalOffset, which LateUpdate copies into targetOffsetPos every
 * frame.
 */
using UnityEngine;

public class Camera_Script : MonoBehaviour {

	public Ball sphere;

	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 30.0f;

	/// <summary>
	/// changeCamera handles only NEAR, NORMAL, FAR and BACK_VIEW, so a call while in VERTICAL or
	/// TOP leaves the state as it is.
	/// </summary>
	public enum Camera_State{NORMAL=0,BACK_VIEW=1,FAR=2,NEAR=3,VERTICAL=4,TOP=5};
	public Transform target;
	/// <summary>
	/// Rewritten at the top of every LateUpdate from normalOffset or the power-shoot offset, so
	/// values set in the inspector last one frame at most.
	/// </summary>
	public Vector3 targetOffsetPos;
	public Vector3 breakTimeOffset;
	public Vector3 gameOverOffset;
	public Vector3 normalOffset;
	Vector3 oldTargetOffset;
	public float smoothTime = 0.3F;
	private Vector3 velocity = Vector3.zero;
	Vector3 oldPos;
	Transform goalkeeperLook;
	float threshTime;
	/// <summary>
	/// Static, so it is shared by every instance and by other scripts; CameraSmoothFollow writes
	/// FAR into it each frame.
	/// </summary>
	public static Camera_State state;
	public static Camera_State prev_state;
	public GameObject PlayerScored;
	CoreGame coregame;
	public Ball ball;
	bool shouldChangeRotationtoZero = true;
	bool shouldChangeRotationto180 = true;
	GameObject crowd;
	GameObject effects;
	// Initialize functions that require execution before the first frame update
	void Start () 
	{
		// Start replaces any inspector values for these offsets; normalOffset (15,5,0) is the same
		// value changeCamera sets when going from FAR to NEAR.
		breakTimeOffset = new Vector3 (35.0f, 14.0f, 0.0f);
		gameOverOffset = new Vector3(18.0f,3.12f,0.0f);
		normalOffset = new Vector3(15.0f,5.0f,0.0f);
		oldTargetOffset = targetOffsetPos;
		// CoreGame must sit on the same GameObject, since LateUpdate calls coregame.GetState with
		// no null check.
		coregame= GetComponent<CoreGame>();
	}

	void LateUpdate () 
	{

		// While a PlayerTeam1 owner plays the PowerShoot animation, the offset drops to (10,4,0),
		// bringing the camera closer and lower than the normal (15,5,0).
		if (ball.owner != null && ball.owner.tag == "PlayerTeam1" && ball.owner.GetComponent<Animation>() != null &&  ball.owner.GetComponent<Animation>().IsPlaying("PowerShoot"))
		{
			targetOffsetPos = new Vector3 (10.0f,4.0f,0.0f);
		}
		else 
		{
			targetOffsetPos = normalOffset;
		}

		// Training mode skips every game-state block below and uses the simple follow in the else
		// branch.
		if (GameModeManager.mode != GameModeManager.GameMode.TRAINING) 
		{
			if (state == Camera_State.BACK_VIEW) 
			{
				
				if (coregame.GetState () == CoreGame.InGameState.PLAYING) {
					
					Vector3 pos = new Vector3 (0.0f, 0.0f, 0.0f);
					if (ball.owner != null) {
						GameObject owner = ball.owner;
						if (owner) {
							
							// Places the camera 15 units behind and 7 above the ball owner along
							// the owner's own axes, so it turns with the player.
							Vector3 wantedPosition = ball.owner.transform.position- ball.owner.transform.forward * 15 + ball.owner.transform.up * 7;
							// The fraction 0.75 is per frame and not scaled by deltaTime, so the
							// camera converges faster at higher frame rates.
							transform.position = Vector3.Lerp(transform.position, wantedPosition, 0.75F);
							transform.LookAt (target);
						}

					} else {
						oldPos = transform.position;
						// Worked example: target at (0,0,0) with offset (15,5,0) gives goal
						// (15,9,0); from x=0 one frame at 0.07 moves x to 1.05.
						pos = new Vector3 ((target.position.x + targetOffsetPos.x), (target.position.y + targetOffsetPos.y + 4), (target.position.z + targetOffsetPos.z));
						float x = Mathf.Lerp (oldPos.x, pos.x, 0.07f);
						float y = Mathf.Lerp (oldPos.y, pos.y, 0.07f);
						float z = Mathf.Lerp (oldPos.z, pos.z, 0.07f);
						transform.position = new Vector3 (x, y, z);
						transform.LookAt (target);

					}

				} else if (coregame.GetState () == CoreGame.InGameState.GOAL_KICK_RUNNING ||
					coregame.GetState () == CoreGame.InGameState.GOAL_KICK_KICKING) {
					Vector3 pos = new Vector3 (0.0f, 0.0f, 0.0f);
					// These restart branches follow sphere.owner, while the PLAYING branch above
					// reads ball.owner.
					if (sphere.owner != null) {
						oldPos = transform.position;
						pos = new Vector3 ((sphere.owner.transform.position.x + targetOffsetPos.x), (sphere.owner.transform.position.y + targetOffsetPos.y + 4), (sphere.owner.transform.position.z + targetOffsetPos.z));
						// Fraction 0.7 closes 70 percent of the gap per frame, against 7 percent
						// when only the target is followed.
						float x = Mathf.Lerp (oldPos.x, pos.x, 0.7f);
						float y = Mathf.Lerp (oldPos.y, pos.y, 0.7f);
						float z = Mathf.Lerp (oldPos.z, pos.z, 0.7f);
						transform.position = new Vector3 (x, y, z);
						transform.LookAt (sphere.owner.transform);
					} else {
						oldPos = transform.position;
						pos = new Vector3 ((target.position.x + targetOffsetPos.x), (target.position.y + targetOffsetPos.y + 4), (target.position.z + targetOffsetPos.z));
						float x = Mathf.Lerp (oldPos.x, pos.x, 0.07f);
						float y = Mathf.Lerp (oldPos.y, pos.y, 0.07f);
						float z = Mathf.Lerp (oldPos.z, pos.z, 0.07f);
						transform.position = new Vector3 (x, y, z);
						transform.LookAt (target);
					}
				} else if (coregame.GetState () == CoreGame.InGameState.PREPARE_TO_KICK_OFF ||
					coregame.GetState () == CoreGame.InGameState.KICK_OFF) {
				
					Vector3 pos = new Vector3 (0.0f, 0.0f, 0.0f);
					if (sphere.owner != null) {
						oldPos = transform.position;
						pos = new Vector3 ((sphere.owner.transform.position.x + targetOffsetPos.x), (sphere.owner.transform.position.y + targetOffsetPos.y + 4), (sphere.owner.transform.position.z + targetOffsetPos.z));
						float x = Mathf.Lerp (oldPos.x, pos.x, 0.7f);
						float y = Mathf.Lerp (oldPos.y, pos.y, 0.7f);
						float z = Mathf.Lerp (oldPos.z, pos.z, 0.7f);
						transform.position = new Vector3 (x, y, z);
						transform.LookAt (sphere.owner.transform);
					} else {
						oldPos = transform.position;
						pos = new Vector3 ((target.position.x + targetOffsetPos.x), (target.position.y + targetOffsetPos.y + 4), (target.position.z + targetOffsetPos.z));
						float x = Mathf.Lerp (oldPos.x, pos.x, 0.07f);
						float y = Mathf.Lerp (oldPos.y, pos.y, 0.07f);
						float z = Mathf.Lerp (oldPos.z, pos.z, 0.07f);
						transform.position = new Vector3 (x, y, z);
						transform.LookAt (target);
					}
				}

			} else if (state != Camera_State.BACK_VIEW) {
				// In every other view the camera follows sphere.owner; with no owner it follows
				// target but takes its height from coregame.lastTouched.
				if (coregame.GetState () == CoreGame.InGameState.PLAYING||
					coregame.GetState () == CoreGame.InGameState.GOAL_KICK_RUNNING ||
					coregame.GetState () == CoreGame.InGameState.GOAL_KICK_KICKING ||
					coregame.GetState () == CoreGame.InGameState.PREPARE_TO_KICK_OFF ||
					coregame.GetState () == CoreGame.InGameState.KICK_OFF) {
					Vector3 pos = new Vector3 (0.0f, 0.0f, 0.0f);
					if (sphere.owner != null) {
						oldPos = transform.position;
						pos = new Vector3 ((sphere.owner.transform.position.x + targetOffsetPos.x), (sphere.owner.transform.position.y + targetOffsetPos.y + 4), (sphere.owner.transform.position.z + targetOffsetPos.z));
						float x = Mathf.Lerp (oldPos.x, pos.x, 0.7f);
						float y = Mathf.Lerp (oldPos.y, pos.y, 0.7f);
						float z = Mathf.Lerp (oldPos.z, pos.z, 0.7f);
						transform.position = new Vector3 (x, y, z);
						transform.LookAt (sphere.owner.transform);
					} else if (coregame.lastTouched != null) {
						oldPos = transform.position;
						pos = new Vector3 ((target.position.x + targetOffsetPos.x), (coregame.lastTouched.transform.position.y + targetOffsetPos.y + 4), (target.position.z + targetOffsetPos.z));
						float x = Mathf.Lerp (oldPos.x, pos.x, 0.07f);
						float y = Mathf.Lerp (oldPos.y, pos.y, 0.07f);
						float z = Mathf.Lerp (oldPos.z, pos.z, 0.07f);
						transform.position = new Vector3 (x, y, z);
						transform.LookAt (target);
					}
				}
			}

			// Uses targetOffsetPos without the extra 4 units of height, so the break-time view
			// sits lower than during play.
			if (coregame.GetState () == CoreGame.InGameState.BREAK_TIME) 
			{
				oldPos = transform.position;
				Vector3 pos = new Vector3 ((target.position.x + targetOffsetPos.x), (target.position.y + targetOffsetPos.y), (target.position.z + targetOffsetPos.z));
				float x = Mathf.Lerp (oldPos.x, pos.x, 0.07f);
				float y = Mathf.Lerp (oldPos.y, pos.y, 0.07f);
				float z = Mathf.Lerp (oldPos.z, pos.z, 0.07f);
				transform.position = new Vector3 (x, y, z);
				transform.LookAt (target);
			}

			if (coregame.GetState () == CoreGame.InGameState.CORNER_CHASING ||
				coregame.GetState () == CoreGame.InGameState.CORNER_DOING) 
			{
				GameObject throwInCandidate = coregame.candidateToThrowIn;
				if (throwInCandidate)
				{
					// Snaps, with no lerp, to 6.5 units behind and 2.3 above the player taking the
					// corner, looking at target.
					transform.position = throwInCandidate.transform.position - throwInCandidate.transform.forward * 6.5f + throwInCandidate.transform.up * 2.3f;
					transform.LookAt (target);

				}
			}

			if (coregame.GetState () == CoreGame.InGameState.THROW_IN_CHASING ||
				coregame.GetState () == CoreGame.InGameState.THROW_IN_DOING ) 
			{
				GameObject throwInCandidate = coregame.candidateToThrowIn;
				if (throwInCandidate)
				{
					// Throw-in view sits farther back and higher than the corner view: 10 behind
					// and 3 above the taker.
					transform.position = throwInCandidate.transform.position - throwInCandidate.transform.forward * 10 + throwInCandidate.transform.up * 3;
					transform.LookAt (target);
				}
			}

			if (coregame.GetState () == CoreGame.InGameState.GOAL) 
			{

				if (coregame.scoredbyvisiting) 
				{
					PlayerScored = GameObject.FindGameObjectWithTag ("OponentTeam");
				}
				else 
				{
					PlayerScored = GameObject.FindGameObjectWithTag ("PlayerTeam1");
				}

				// First two cases put the camera 2.5 above the last toucher, 6 units toward -z
				// before half time and toward +z after it, so the side flips with the half.
				if (ball.lastInputPlayer && ball.lastInputPlayer.tag == "PlayerTeam1" && 
					coregame.isHalfTime == false && coregame.scoredbylocal) 
				{
					PlayerScored = coregame.lastTouched;
					transform.position = new Vector3 (PlayerScored.transform.position.x, PlayerScored.transform.position.y + 2.5f, PlayerScored.transform.position.z - 6);
					transform.LookAt (PlayerScored.transform.position);
				}
				else if (ball.lastInputPlayer && ball.lastInputPlayer.tag == "PlayerTeam1" && 
					coregame.isHalfTime == true && coregame.scoredbylocal) 
				{
					PlayerScored = coregame.lastTouched;
					transform.position = new Vector3 (PlayerScored.transform.position.x, PlayerScored.transform.position.y + 2.5f, PlayerScored.transform.position.z + 6);
					transform.LookAt (PlayerScored.transform.position);
				}
				else if (ball.lastBallOwner.tag != "PlayerTeam1" && coregame.isHalfTime == false && coregame.scoredbylocal)
				{
					PlayerScored = GameObject.FindGameObjectWithTag ("PlayerTeam1");
					transform.position = new Vector3 (PlayerScored.transform.position.x, PlayerScored.transform.position.y + 2.5f, PlayerScored.transform.position.z + 6);
					transform.LookAt (PlayerScored.transform.position);
				} 
				else 
				{
					if (coregame.scoredbyvisiting) 
					{
						PlayerScored = GameObject.FindGameObjectWithTag ("OponentTeam");
					}
					else 
					{
						PlayerScored = GameObject.FindGameObjectWithTag ("PlayerTeam1");
					}
					// Fallback frames the first object tagged for the scoring side from 5.5 in
					// front and 2.8 above, looking back at it.
					transform.position = PlayerScored.transform.position + PlayerScored.transform.forward * 5.5f + PlayerScored.transform.up * 2.8f;
					transform.LookAt (PlayerScored.transform.position);
				}
				// Clearing the owner every GOAL frame means that when play resumes, the follow
				// branches start out tracking target until someone takes the ball.
				ball.owner = null;
			}

		

			// PLAYING only calls enableCrowd, which has an empty body.
			if (coregame.GetState () == CoreGame.InGameState.PLAYING) {
				enableCrowd ();

			}

			// START_TIME matches no positioning block above, so only the camera's rotation changes
			// here.
			if (coregame.GetState () == CoreGame.InGameState.START_TIME) {

				PrepareToKickOffCameraPosition ();

			}
		}
		else 
		{
			// The training follow adds targetOffsetPos with no extra height, using 0.7 toward an
			// owner and 0.07 toward target.
			Vector3 pos = new Vector3 ((target.position.x + targetOffsetPos.x), (target.position.y + targetOffsetPos.y), (target.position.z + targetOffsetPos.z));
			if (sphere.owner != null) {
				oldPos = transform.position;
				pos = new Vector3 ((sphere.owner.transform.position.x + targetOffsetPos.x), (sphere.owner.transform.position.y + targetOffsetPos.y), (sphere.owner.transform.position.z + targetOffsetPos.z));
				float x = Mathf.Lerp (oldPos.x, pos.x, 0.7f);
				float y = Mathf.Lerp (oldPos.y, pos.y, 0.7f);
				float z = Mathf.Lerp (oldPos.z, pos.z, 0.7f);
				transform.position = new Vector3 (x, y, z);
				transform.LookAt (sphere.owner.transform);
			} else {
				oldPos = transform.position;
				pos = new Vector3 ((target.position.x + targetOffsetPos.x), (target.position.y + targetOffsetPos.y), (target.position.z + targetOffsetPos.z));
				float x = Mathf.Lerp (oldPos.x, pos.x, 0.07f);
				float y = Mathf.Lerp (oldPos.y, pos.y, 0.07f);
				float z = Mathf.Lerp (oldPos.z, pos.z, 0.07f);
				transform.position = new Vector3 (x, y, z);
				transform.LookAt (target);
			}
		}
	}
	/// <summary>
	/// Classic smooth follow: damps yaw and height toward the target, then places the camera
	/// distance units behind target on the damped heading.
	/// </summary>
	void SmoothFollow () 
	{
		// The two flags allow one 180 degree turn of target per change of possession between
		// PlayerTeam1 and OponentTeam; repeated frames with the same side in possession do not
		// turn it again.
		if (ball.owner != null && ball.owner.gameObject.tag.Equals("PlayerTeam1") && shouldChangeRotationtoZero) {
			shouldChangeRotationtoZero = false;
			shouldChangeRotationto180 = true;
			target.transform.Rotate (0f, 180f, 0f);
			Debug.Log (" called 1 " + ball.owner.gameObject.tag);
		}
		if (ball.owner != null && ball.owner.gameObject.tag.Equals("OponentTeam")  && shouldChangeRotationto180) {
			shouldChangeRotationto180 = false;
			shouldChangeRotationtoZero = true;
			target.transform.Rotate (0f, 180f, 0f);
			Debug.Log (" caleed 2   " +ball.owner.gameObject.tag);
		}
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0f, currentRotationAngle, 0f);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// With angle 0 and distance 10, the camera ends 10 units along -z from target before its
		// height is replaced by the damped value.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3( transform.position.x, currentHeight, transform.position.z);
		
		// Always look at the target
		transform.LookAt (target,Vector3.up);
	}
	/// <summary>
	/// Only aims the camera; if no PlayerTeam1-tagged object exists, it does nothing.
	/// </summary>
	void PrepareToKickOffCameraPosition(){
		GameObject player = GameObject.FindGameObjectWithTag ("PlayerTeam1");
		if (player != null) {
			transform.LookAt (player.transform, Vector3.up);
		}
	}

	public void disableCrowd(){
	}
	void enableCrowd(){
	}

	/// <summary>
	/// Cycles NEAR to NORMAL (20,4,0), NORMAL to FAR (10,3,0), and FAR to NEAR (15,5,0); BACK_VIEW
	/// also goes to NEAR but with the lower (15,2,0).
	/// </summary>
	public void changeCamera()
	{
		if (state == Camera_State.NEAR) 
		{
			normalOffset = new Vector3(20.0F,4.0f,0.0f);
			targetOffsetPos = normalOffset;
			state = Camera_State.NORMAL;
		} 
		else if (state == Camera_State.NORMAL) 
		{
			normalOffset = new Vector3(10.0f,3.0f,0.0f);
			targetOffsetPos = normalOffset;
			state = Camera_State.FAR;
		} 
		else if (state == Camera_State.FAR) 
		{
			
			normalOffset = new Vector3(15.0f,5.0f,0.0f);
			targetOffsetPos = normalOffset;
			state = Camera_State.NEAR;
		} 
		else if (state == Camera_State.BACK_VIEW) 
		{

			normalOffset = new Vector3(15.0f,2.0f,0.0f);
			targetOffsetPos = normalOffset;
			state = Camera_State.NEAR;
		} 
		// Assigned after the switch, so prev_state always equals the new state, not the one before
		// the call.
		prev_state = state;
	}
}
