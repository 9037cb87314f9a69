/*
 * Test helpers: on enable it reports an OnBecomeActive state to the ad controller on the UI
 * object, and its buttons toggle pause and spawn the feature promo canvas.
 */
using UnityEngine;

public class TESTING : MonoBehaviour {

	// Use this for initialization
	void OnEnable () 
	{
		GameObject ui = GameObject.FindGameObjectWithTag("UI");	
		if (ui != null)
		{
			AdConstants.currentState = AdConstants.States.OnBecomeActive;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
	}
	
	public void onclickpause()
	{
		// Any time scale other than exactly 1 resumes to 1.
		if(Time.timeScale == 1f)
		{
			Time.timeScale = 0f;
		}else{
			Time.timeScale = 1f;
		}
	}

	public void onclickADMAIN()
	{	
		Instantiate(Resources.Load("CrossPromoPrefab/FeatureGameBannerCanvas")as GameObject);
	}
}
