/*
 * Repeats a test shot in a loop: it resets the ball and keeper, plays the kick animation and
 * sound, then launches the ball toward positionTarget with optional random aim and spin.
 */
using System.Collections;
using UnityEngine;

public class ShootTest : MonoBehaviour
{
	public Transform positionTarget;

	public Ball Ball;

	public GoalKeeper goalKeeper;

	public Vector3 offset;

	public GameObject player;

	public float scaleTime = 1f;

	public bool random = true;

	private void Start()
	{
		StartCoroutine(FlowShoot());
	}

	/// <summary>
	/// The coroutine starts itself again at the end, about every 6.3 seconds of scaled time.
	/// </summary>
	private IEnumerator FlowShoot()
	{
		Time.timeScale = 1f;
		player.GetComponent<Animation>().Play("rest");
		Ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Ball.GetComponent<Rigidbody>().Sleep();
		Ball.transform.position = base.transform.position;
		if (random)
		{
			// With random set, the offset varies aim by -0.3 to 0.3 horizontally and 0 to 0.4
			// upward before it is added to the unit direction.
			offset = new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(0f, 0.4f), 0f);
		}
		Vector3 directionShoot = (positionTarget.position - base.transform.position).normalized;
		Ball.owner = null;
		yield return new WaitForSeconds(2f);
		player.GetComponent<Animation>().Play("shoot");
		yield return new WaitForSeconds(0.3f);
		player.GetComponent<AudioSource>().Play();
		goalKeeper.gameObject.transform.position = goalKeeper.initial_Position;
		// Speed scales with the offset: a zero offset gives exactly 20 units per second.
		Ball.GetComponent<Rigidbody>().velocity = (directionShoot + offset) * 20f;
		Ball.GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(-1000f, 1000f), Random.Range(-1000f, 1000f), Random.Range(-1000f, 1000f)));
		Time.timeScale = 1f;
		yield return new WaitForSeconds(4f);
		Ball.GetComponent<Rigidbody>().isKinematic = false;
		StartCoroutine(FlowShoot());
	}

	private void Update()
	{
		// Runs every frame, so the coroutine's settings of 1 only last until the next Update.
		Time.timeScale = this.scaleTime;
	}
}
