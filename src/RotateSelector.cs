/*
 * Turns the selector marker toward the current input direction.
 */
using UnityEngine;

public class RotateSelector : MonoBehaviour {

	public Player player;
	public float speedRotation = 90f;
	CoreGame coreGame;
	// Use this for initialization
	void Start () {
		coreGame = FindObjectOfType(typeof(CoreGame)) as CoreGame;
	}
	
	// Update is called once per frame
	void Update () {
		// When there is no input, the last direction is kept.
		if (coreGame.Ball.fHorizontal != 0 || coreGame.Ball.fVertical != 0){
			Vector3 h = coreGame.transform.right;
			Vector3 v = coreGame.transform.forward;
	
			h *= coreGame.Ball.fHorizontal;
			v *= coreGame.Ball.fVertical;
	
			// The input axes are taken along the CoreGame object's right and forward. The target
			// is kept at the marker's height so it turns only around the vertical axis.
			Vector3 direction = ((this.transform.position + h + v));
			direction.y = this.transform.position.y;
			this.transform.LookAt(direction, Vector3.up);
			this.transform.Rotate(new Vector3(90,180f,0f));
		}
	}
}
