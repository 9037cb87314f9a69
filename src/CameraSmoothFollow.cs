/*
 * Eases the camera each LateUpdate toward the target offset by valX and valZ, keeping its own
 * height plus valY, and sets the shared Camera_Script state to FAR at start and every frame.
 */
using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour {

	public Transform target;
	public float valX = -20f;
	public float valY = 0f;
	public float valZ = 0f;
	Camera_Script cs;
	// Use this for initialization
	void Start () {
		cs = GetComponent<Camera_Script> ();
		Camera_Script.state = Camera_Script.Camera_State.FAR;
	}
	
	// Update is called once per frame
	public void LateUpdate () {
		Camera_Script.state = Camera_Script.Camera_State.FAR;
		if (Camera_Script.state == Camera_Script.Camera_State.FAR) {
			// Lerp fraction is Time.deltaTime*2, so at 60 fps it closes about 3.3 percent of the
			// gap per frame.
			Vector3 pos = new Vector3 ((target.position.x + valX), (transform.position.y + valY), (target.position.z + valZ));
			transform.position = Vector3.Lerp (transform.position, pos, Time.deltaTime * 2);
		}
	}
}
