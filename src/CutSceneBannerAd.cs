using UnityEngine;

public class CutSceneBannerAd :MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if(AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI"))
		{		
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
		}
	}	
	// Update is called once per frame
	void Update () {	
	}
}
