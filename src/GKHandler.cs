/*
 * Drives the goalkeeper Animator from the keyboard: A raises "throw", S raises "shoot", and both
 * flags are cleared once the current layer-0 state passes 90% of its normalized time.
 */
using UnityEngine;

public class GKHandler : MonoBehaviour {

	public Animator animator;
	public AnimatorStateInfo animationState ;
	public string currentAnimation;

	float finishTime;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

		animationState = animator.GetCurrentAnimatorStateInfo(0);


		if (animationState.normalizedTime > 0.9f)
		{
			animator.SetBool("throw", false);
			animator.SetBool("shoot", false);

		}
		
		if(Input.GetKeyUp(KeyCode.A))
		{
			Debug.Log("throw");
			animator.SetBool("throw", true);

		}
		
		if(Input.GetKeyUp(KeyCode.S))
		{
			animator.SetBool("shoot", true);
		}
		
	}
}
