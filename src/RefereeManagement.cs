/*
 * Moves a referee toward a target object until it enters that target's trigger, then faces the
 * ball and stands still, resuming when it leaves the trigger. Start caches the ball, animator and
 * camera-side game components, and Update performs the walk while shouldRun is true.
 */
using System;
using UnityEngine;

//outdated referee manager
public class RefereeManagement : MonoBehaviour
{
	public GameObject ball;
	public GameObject target;
	Ball sphere;
	Animator anim;
	CoreGame core;
	Vector3 actualVelocityPlayer;
	Rigidbody rigidBall;
	bool shouldRun=true;
	void OnEnable()
	{
		// Re-enabling always resumes walking.
		shouldRun = true;
	}
	// Use this for initialization
	void Start ()
	{
		rigidBall = ball.GetComponent<Rigidbody>();
		anim = GetComponent<Animator>();
		sphere = ball.GetComponent<Ball>();
		core = Camera.main.GetComponent<CoreGame>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (shouldRun == true)
		{		
			// 3 × 2 per second gives six units per second along the facing direction.
			actualVelocityPlayer = transform.forward * 3 * Time.deltaTime * 2;
			transform.position+=actualVelocityPlayer;
			transform.LookAt(target.transform.position);
			anim.SetFloat("BlendVal", 1);
			anim.SetBool("moving", true);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Targets are matched by name, so any collider whose object shares that name stops the
		// referee.
		if (col.gameObject.name.Equals(target.name))
		{
			transform.LookAt(sphere.transform.position);
			anim.SetBool("moving", false);
			shouldRun = false;
			// Keeps only the yaw so the referee stays upright after looking at the ball.
			transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.name.Equals(target.name))
		{
			shouldRun = true;
		}
	}
}
