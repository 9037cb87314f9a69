/*
 * Pushes the ball away when it touches this object.
 */
using UnityEngine;

public class SpringCollider : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "Ball")
		{
			// Applies an impulse of 25 opposite the object's forward axis. It acts only on objects
			// tagged Ball.
			coll.rigidbody.AddForce(base.transform.forward * -25f, ForceMode.Impulse);
		}
	}

	private void OnCollisionExit(Collision coll)
	{
	}
}
