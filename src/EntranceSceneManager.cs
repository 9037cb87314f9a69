/*
 * Builds the pre-match entrance scene: loads flag and uniform textures from Resources into shared
 * materials, activates either the female or male opponent group, optionally shows a banner ad,
 * then replaces the skip menu with the versus menu. Either the scheduled VersusMenu call or
 * continueToMatch performs that final swap.
 */
using UnityEngine;

public class EntranceSceneManager : MonoBehaviour {
	public Material ownFlag;
	public Material opponentFlag;
	public Material playerMat;
	public Material opponentMat;
	public GameObject maleOpponents, femaleOpponents;
	public GameObject skipMenu;

	public static int RandomOpponentShirt;

	void Start () 
	{
		ownFlag.mainTexture = Resources.Load("Flags/"+ControllerScript.team1Name) as Texture2D;
		// team2 is used one-based here, so team2 - 1 is the index.
		opponentFlag.mainTexture = Resources.Load("Flags/"+ControllerScript.getTeamNameInt(ControllerScript.team2-1)) as Texture2D;
		// Instantiate makes a copy of the loaded texture before it is assigned to the material.
		playerMat.mainTexture = Instantiate(Resources.Load("Uniforms/Uniform_"+GameConstants.getUniformNumber()))as Texture2D;

		opponentMat.mainTexture = Instantiate(Resources.Load("Uniforms/Uniform_"+PLayerListController.RandomOpponentShirt))as Texture2D;
		
		if(GameModeManager.mode == GameModeManager.GameMode.WORLDMAP && CoreLevels.levelsArray[ControllerScript.team2-1].challengeType.Equals("WOMEN"))
		{
			femaleOpponents.SetActive(true);
		}
		else
		{
			maleOpponents.SetActive(true);
		}
		if(AdConstants.shouldBannerShowInMatch == 1)
		{
			Debug.Log("showing banner ad now....");
			if(GameObject.FindGameObjectWithTag("UI"))
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
			}
		}

		// A zero delay still defers the call, leaving continueToMatch a chance to cancel it.
		Invoke("VersusMenu",0f);
	}
	void Update () {
		
	}
	public void continueToMatch()
	{
		CancelInvoke("VersusMenu");
		Instantiate(InstantiateMenuManager.instance.versusMenu);
		Destroy(skipMenu.gameObject);
	}
	
	public void VersusMenu()
	{		
		Destroy(skipMenu.gameObject);
		Debug.Log("Versus Menu");
		Instantiate(InstantiateMenuManager.instance.versusMenu);
	}
}
