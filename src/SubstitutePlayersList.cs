/*
 * Fills the substitute cards and records which card was tapped. OnGameRefresh rebuilds the player
 * list through the PlayerLineUpManager on the same object, then shows entry teamLimit + i of its
 * tournament1 on card i, so with teamLimit 4 card 0 shows entry 4. selectedSubPlayer stores the
 * tapped index, opens the skill panel and has PlayerSkillsManager load that player.
 */
using UnityEngine;

public class SubstitutePlayersList : MonoBehaviour {

	public GameObject[] subPlayers;
	/// <summary>
	/// Read by PlayerSkillsManager as the index into tournament1.listPlayers and
	/// GameConstants.teamPlayerList.
	/// </summary>
	public static int subPlayerClicked;

	void Start()
	{
		OnGameRefresh();
	}


	public void OnGameRefresh()
	{
		GetComponent<PlayerLineUpManager>().teamLineUp();
		GetComponent<PlayerLineUpManager>().loadPlayerList();
		
		GameConstants.loadMySelectedTeam();
		for(int i=0;i<subPlayers.Length;i++)
		{
			
			TeamManagement player=((TeamManagement)(GetComponent<PlayerLineUpManager>().tournament1.listPlayers[i+GetComponent<PlayerLineUpManager>().teamLimit]));
			
			UILabel[] playerValues=subPlayers[i].GetComponentsInChildren<UILabel>();
			
			subPlayers[i].GetComponentInChildren<UISprite>().transform.GetChild(0).GetComponent<UISprite>().spriteName=player.ShirtNumber.ToString();
			// The fill is the stat average over 100, and the label shows the same average as a
			// whole percentage.
			subPlayers[i].transform.GetChild(7).GetComponent<UISprite>().fillAmount=(player.Aggression+player.BallControl+player.Dribling+player.Physical)/4/100;
			
			playerValues[0].text=player.ShirtNumber.ToString();
			playerValues[1].text=player.PlayerName.ToString();
			playerValues[2].text=((player.Aggression+player.BallControl+player.Dribling+player.Physical)/4).ToString("f0")+"%";
			playerValues[3].text=ControllerScript.team1Name.Substring(0,3).ToUpper();
		}
		
		
		
	}

	void Update () {

	}

	/// <summary>
	/// Card GameObject names must parse as integers. The value is used directly as a list index,
	/// not offset by teamLimit.
	/// </summary>
	public void selectedSubPlayer(GameObject playerName)
    {
		subPlayerClicked=int.Parse(playerName.name);
		GetComponent<PlayerLineUpManager>().lineUpManager.SetActive(false);
		GetComponent<PlayerLineUpManager>().PlayerSwapManager.SetActive(false);
		GetComponent<PlayerLineUpManager>().PlayerSkillManager.SetActive(true);
		
		GetComponent<PlayerSkillsManager>().SetupValues();
	}
}
