/*
 * Moves a menu camera: while the beard, hair or moustache editor is open it follows the target
 * from behind at a damped height, otherwise it eases back to the pose recorded in Start. Update
 * forces a fixed rotation every frame, and because LateUpdate runs after Update, the tracking
 * branch takes its offset direction from that fixed rotation before LookAt replaces it.
 */
using UnityEngine;

public class EnvironmentCamera : MonoBehaviour {

	public Transform target;
	public bool shouldTrack;
	/// <summary>
	/// Pose captured in Start and eased back to whenever none of the three editing menus is open.
	/// </summary>
	Vector3 initialCameraPosition;
	Vector3 initialCameraAngles;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate () {

		if(editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU ||
		   editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU)
		{
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			Vector3 currentAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z);

			float currentHeight = transform.position.y;

			// The lerp factor is heightDamping * deltaTime: with 2 and a 0.02 s frame the height
			// closes 4% of the remaining gap each frame.
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (currentAngles.x, currentAngles.y, currentAngles.z);   
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			transform.position = new Vector3 (0, currentHeight, transform.position.z);
			
			// Always look at the target
			transform.LookAt (target, Vector3.up);  
		}
		else
		{
			transform.position = Vector3.Lerp(gameObject.transform.position, initialCameraPosition ,heightDamping * Time.deltaTime);
			transform.rotation =  Quaternion.Euler (initialCameraAngles.x, initialCameraAngles.y, initialCameraAngles.z);
		}
	}
	
	void Start () {
		initialCameraPosition = gameObject.transform.position;
		initialCameraAngles =new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z);
	}

	void Update () {

		transform.rotation =  Quaternion.Euler (0, -168, -3);

	}
}
