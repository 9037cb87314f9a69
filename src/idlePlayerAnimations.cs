using UnityEngine;

public class idlePlayerAnimations : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		playRestAnimation();
	}

	/// <summary>
	/// Starts a random rest clip only when none of the eight is already playing.
	/// </summary>
	void playRestAnimation(){
		if (GetComponent<Animation>().IsPlaying("rest1")
		    || GetComponent<Animation>().IsPlaying("rest2")
		    || GetComponent<Animation>().IsPlaying("rest3")
		    || GetComponent<Animation>().IsPlaying("rest4")
		    || GetComponent<Animation>().IsPlaying("rest5")
		    || GetComponent<Animation>().IsPlaying("rest6")
		    || GetComponent<Animation>().IsPlaying("rest7")
		    || GetComponent<Animation>().IsPlaying("rest8"))
			return;
		// The upper bound is exclusive for integers, so this gives 1 to 8, one value for each rest
		// clip.
		int rest = UnityEngine.Random.Range(1,9);
		GetComponent<Animation>().CrossFade("rest" + rest);
	}
}
