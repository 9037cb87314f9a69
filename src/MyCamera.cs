/*
 * Follows the play with the camera after all movement has run for the frame.
 */
using UnityEngine;

public class MyCamera : MonoBehaviour {
	public Ball Ball;
	private Transform target;
	public Vector3 targetOffsetPos;
	private Vector3 oldPos;
	private Vector3 oldTarget;
	private Vector3 currentTarget;
	CoreGame coreGame;
	bool hasOwner = false;
	
	// Use this for initialization
	void Start () {
		coreGame = GetComponent<CoreGame>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		// During play and kick-off the camera is first held at x of at most 10 and z between -15
		// and 15.
		if (coreGame.GetState() == CoreGame.InGameState.PLAYING ||
		    coreGame.GetState() == CoreGame.InGameState.PREPARE_TO_KICK_OFF ||
		    coreGame.GetState() == CoreGame.InGameState.KICK_OFF && this.Ball) {		
			if (this.transform.position.x > 10f){
				this.transform.position = new Vector3(10f, this.transform.position.y, this.transform.position.z);
			}

			this.transform.position = new Vector3(this.transform.position.x, 
			                                      this.transform.position.y, 
			                                      Mathf.Clamp(this.transform.position.z, -15f, 15f));


		// The camera follows the ball's owner if there is one, otherwise the ball itself.
		if (this.Ball.owner) {					
			target = this.Ball.owner.transform;
			hasOwner = true;
		} else {										
			target = this.Ball.transform;
			hasOwner = false;
		}
			if (this.Ball.owner && this.Ball.owner.GetComponent<GoalKeeper>()){
				target = this.Ball.owner.transform;
		}

		oldPos = this.transform.position;
		
		Vector3 pos =  new Vector3( target.position.x + targetOffsetPos.x,
		                           target.position.y + targetOffsetPos.y,
		                           target.position.z + targetOffsetPos.z);

		// Each frame the camera moves 10% of the way to the target plus offset: from x 0 toward 10
		// it goes to 1.
		float goToX = Mathf.Lerp(oldPos.x, pos.x, 0.1f);
		float goToY = Mathf.Lerp(oldPos.y, pos.y, 0.1f);
		float goToZ = Mathf.Lerp(oldPos.z, pos.z, 0.1f);

		// The look point moves 3% per frame toward an owned ball's owner and 6% toward a free
		// ball, and it is stored in oldTarget for the next frame.
		float lookToX = Mathf.Lerp(oldTarget.x, target.position.x, hasOwner? 0.03f : 0.06f);
		float lookToY = Mathf.Lerp(oldTarget.y, target.position.y, hasOwner? 0.03f : 0.06f);
		float lookToZ = Mathf.Lerp(oldTarget.z, target.position.z, hasOwner? 0.03f : 0.06f);
		
		this.transform.position = new Vector3(goToX, goToY, goToZ);

		this.transform.LookAt(new Vector3(lookToX, lookToY, lookToZ));
		oldTarget = new Vector3(lookToX, lookToY, lookToZ);
		}

	}
}
