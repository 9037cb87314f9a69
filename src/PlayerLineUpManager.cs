/*
 * Builds the line-up screen and keeps the shared player list in step with it. OnGameRefresh copies
 * names and shirt numbers from ControllerScript, loads the saved list, appends generated players,
 * builds a wcTournament from GameConstants.teamPlayerList and fills each card from
 * tournament1.listPlayers. It also marks weak players and stores and saves the team skill average.
 * SubstitutePlayersList and PlayerSkillsManager on the same object call into it and use its
 * tournament1 and three panels, which BackButtonClicked steps back through one at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerLineUpManager : MonoBehaviour {

	public GameObject lineUpManager;
	public GameObject PlayerSwapManager;
	public GameObject PlayerSkillManager;

	//skill Average
	public UISlider AverageTeamSkills;
	float skillAverage;

	//availabe subs
	int avalaibleSubs;

	float[] agg;
	float[] bc;
	float[] db;
	float[] phy;

	public GameObject TeamManager;
	public UILabel managerAdvice;

	//variables

	public int teamLimit=4;
	/// <summary>
	/// Total slots. The name and number arrays below hold 8 entries, so this must not exceed 8.
	/// </summary>
	public int totalPlayersLimit=8;

	/// <summary>
	/// Index of the starter chosen for swapping. selectedSubPlayer sets it and
	/// PlayerSkillsManager.substitutePlayer reads it.
	/// </summary>
	public static int playerToSubstitute;

	string[] playerListTeamArray = new string[8];
	string[] playerListTeamNumArray = new string[8];

	public GameObject[] players;

	//tournament creation purpose
	public wcTournament tournament1;

	void Awake()
	{
		
		// Overwrites the inspector value before the first refresh. teamLimit splits starters
		// (indices below it) from substitutes.
		teamLimit=GameConstants.availablePlayersInLineUp;
		OnGameRefresh();
		
		managerAdvice.text=GameConstants.managerAdvice;
		managerAdvice.GetComponent<UILocalize>().key=managerAdvice.text;
		Localization.LoadAndSelect(Localization.language);
		
	}

	public void OnGameRefresh()
	{
		// Order matters: teamLineUp fills the arrays that loadPlayerList reads, and the tournament
		// is built from the list loadPlayerList has just filled.
		teamLineUp();
		loadPlayerList();

		
		tournament1=new wcTournament();
		tournament1.initialized(GameConstants.teamPlayerList,0,(totalPlayersLimit-1));
		GameConstants.loadMySelectedTeam();

		for(int i=0;i<players.Length;i++)
		{
			TeamManagement player=((TeamManagement)(tournament1.listPlayers[i]));
			
			
			UILabel[] playerValues=players[i].GetComponentsInChildren<UILabel>();

			players[i].GetComponentInChildren<UISprite>().transform.GetChild(0).GetComponent<UISprite>().spriteName=player.ShirtNumber.ToString();
			
			// Sums the four stats and divides by availablePlayersInLineUp and by 100. With 4,
			// stats of 40, 45, 42 and 48 give 175 / 4 / 100 = 0.4375.
			players[i].GetComponentInChildren<UISlider>().value=(player.Aggression+player.BallControl+player.Dribling+player.Physical)/GameConstants.availablePlayersInLineUp/100;
			
			// Below half strength a card gets the alert icon. Only the first three such cards
			// activate child 6, since avalaibleSubs counts them across the loop.
			if(players[i].GetComponentInChildren<UISlider>().value<0.5f)
			{
				players[i].GetComponentInChildren<UISprite>().transform.GetChild(1).GetComponent<UISprite>().spriteName="alert";
				avalaibleSubs++;
				
				if(avalaibleSubs<=3)
				{
					players[i].GetComponentInChildren<UISprite>().transform.GetChild(6).gameObject.SetActive(true);
				}
				else
				{
					players[i].GetComponentInChildren<UISprite>().transform.GetChild(6).gameObject.SetActive(false);
				}
				
			}
			else
			{
				players[i].GetComponentInChildren<UISprite>().transform.GetChild(6).gameObject.SetActive(false);
				players[i].GetComponentInChildren<UISprite>().transform.GetChild(1).GetComponent<UISprite>().spriteName="battery";
			}
			
			playerValues[0].text=player.ShirtNumber.ToString();
			playerValues[1].text=player.PlayerName.ToString();
			
		}
		
		// Only the first availablePlayersInLineUp cards count toward the team average, so players
		// must hold at least that many cards.
		for(int i=0;i<GameConstants.availablePlayersInLineUp;i++)
		{
			skillAverage+=players[i].GetComponentInChildren<UISlider>().value;
		}
		skillAverage=skillAverage/GameConstants.availablePlayersInLineUp;
		AverageTeamSkills.value=skillAverage;
		GameConstants.PLAYER_PERFORMANCE_VALUE=skillAverage;
		GameConstants.setPerformance();
		
		
		// Shown as a whole percentage, for example 0.4375 becomes "44%".
		AverageTeamSkills.GetComponentInChildren<UILabel>().text=(skillAverage*100).ToString("f0")+"%";
		// Both fields accumulate during the loops, so they are reset for the next refresh.
		skillAverage=0;
		avalaibleSubs=0;
		
		PlayerListStorage.plistSave(GameConstants.teamPlayerList);
		
		
		//unlocks players based on level.
		GameConstants.unlockPlayers();
		
		// The flag is cleared right after the call. DowngradeTiredPack refreshes again through a
		// delayed coroutine, and by then the flag is false, so the stats drop only once.
		if(ControllerScript.isTeamTired)
		{
			DowngradeTiredPack();
			ControllerScript.isTeamTired=false;
		}
		
	}

	void Update () {


	}
	/// <summary>
	/// Copies the first totalPlayersLimit names and shirt numbers from ControllerScript. The source
	/// arrays need at least that many entries, or the loop throws.
	/// </summary>
	public void teamLineUp()
	{

		string[] names = new string[ControllerScript.getArrayOfPlayers.Length];
		string[] shirtNumbers = new string[ControllerScript.getNumberOfPlayers.Length];

		System.Array.Copy(ControllerScript.getArrayOfPlayers, names, ControllerScript.getArrayOfPlayers.Length);
		System.Array.Copy(ControllerScript.getNumberOfPlayers, shirtNumbers, ControllerScript.getNumberOfPlayers.Length);

		for(int i=0;i<totalPlayersLimit;i++)
		{
			
			playerListTeamArray[i]=names[i];
			playerListTeamNumArray[i]=shirtNumbers[i];
		}
	}

	/// <summary>
	/// Loads the saved list, which replaces GameConstants.teamPlayerList when the file exists, then
	/// appends one new player per slot. Integer Random.Range excludes its upper bound, so starters
	/// get aggression 30 to 49 and 40 to 49 for the other stats. Substitutes get higher ranges:
	/// aggression 55 to 69, dribbling 60 to 69, physical 55 to 64 and ball control 58 to 64.
	/// </summary>
	public void loadPlayerList()
	{
		PlayerListStorage.plistLoad();


		TeamManagement player;
		for(int i=0;i<teamLimit;i++)
		{

		player= new TeamManagement(playerListTeamNumArray[i],playerListTeamArray[i],Random.Range(30,50),
				Random.Range(40,50),
				Random.Range(40,50),
				Random.Range(40,50));
			GameConstants.teamPlayerList.Add(player);

		}
		
		for(int i=teamLimit;i<totalPlayersLimit;i++)
		{
             player= new TeamManagement(playerListTeamNumArray[i],playerListTeamArray[i],Random.Range(55,70),
				Random.Range(60,70),
				Random.Range(55,65),
				Random.Range(58,65));

		 GameConstants.teamPlayerList.Add(player);
		}
	
	}

   /// <summary>
   /// The button's GameObject name must be a plain integer. It is stored as the starter index, and
   /// the view switches from the line-up panel to the swap panel.
   /// </summary>
   public void selectedSubPlayer(GameObject playerName)
   {
		playerToSubstitute=int.Parse(playerName.name);
		lineUpManager.SetActive(false);
		PlayerSwapManager.SetActive(true);
		PlayerSkillManager.SetActive(false);
		TeamManagement lastPlayer=((TeamManagement)(tournament1.listPlayers[playerToSubstitute]));
   }

	/// <summary>
	/// Refreshes both lists first, then steps back according to which panel is active, checked in
	/// this order: line-up leaves the menu, swap returns to line-up, skills returns to swap.
	/// </summary>
	public void BackButtonClicked()
	{
		GetComponent<PlayerLineUpManager>().OnGameRefresh();
		GetComponent<SubstitutePlayersList>().OnGameRefresh();


        if(lineUpManager.activeInHierarchy)
        {
			// In the match scene, the match-end menu for the current GameModeManager.mode is
			// created. Any other mode creates nothing before this menu is destroyed.
			if(Application.loadedLevelName.Equals("Football_Match"))
			{
			   if(GameModeManager.mode==GameModeManager.GameMode.QUICK_MATCH ||GameModeManager.mode==GameModeManager.GameMode.MAP || 
			   GameModeManager.mode==GameModeManager.GameMode.DAILY_CHALLENGE)
			   {
			     
				Instantiate(Resources.Load("SubMenus/QuickMatchEndMenuManager"));
			   }
			   else if(GameModeManager.mode==GameModeManager.GameMode.SUDDEN_DEATH)
			   {
			        Instantiate(Resources.Load("SubMenus/KOMatchEndMenuManager"));
			   }
			   else if(GameModeManager.mode==GameModeManager.GameMode.WORLDCUP)
			   {
			   Instantiate(Resources.Load("SubMenus/WCMatchEndMenuManager"));
			   }
                else if (GameModeManager.mode == GameModeManager.GameMode.LEAGUE)
                {
                Instantiate(Resources.Load("SubMenus/MatchEndMenu_Leaguae"));
                }

			 Destroy(gameObject.transform.root.gameObject);
			}
			else
			{
				
			// Outside the match, a first run records play and opens the main menu. Later runs
			// destroy this menu and call SelectEnemyPlayerScript.enableMenu.
			if(!ControllerScript.hasPlayedBefore())
			{
				
				ControllerScript.playedFirstTime();
				Instantiate(InstantiateMenuManager.instance.mainMenu);
				Destroy(transform.root.gameObject);
				
			}
			else
			{
				Destroy(transform.root.gameObject);
				SelectEnemyPlayerScript.enableMenu();
			}
			}


        }
		else if(PlayerSwapManager.activeInHierarchy)
		{
			lineUpManager.SetActive(true);
			PlayerSwapManager.SetActive(false);
		}
		else if(PlayerSkillManager.activeInHierarchy)
        {
			PlayerSkillManager.SetActive(false);
			PlayerSwapManager.SetActive(true);
        }
	}
	
	public void ResponseToTeamManager()
	{
		TeamManager.SetActive(false);
	}

	
	/// <summary>
	/// For each starter, every stat at 30 or above drops by 5 (32 becomes 27, while 29 stays 29).
	/// The entry at the same index is replaced with a new TeamManagement, the list is saved and a
	/// delayed refresh is started.
	/// </summary>
	public void DowngradeTiredPack()
	{
		
		float agression=0.0f;
		float dribling=0.0f;
		float physical=0.0f;
		float ballControl=0.0f;
		float reductionNumbers=5f;
		
		for(int i=0;i<teamLimit;i++)
		{
			// Reads from tournament1.listPlayers and writes the replacement into
			// GameConstants.teamPlayerList at the same index i.
			TeamManagement downgradePack=((TeamManagement)(GetComponent<PlayerLineUpManager>().tournament1.listPlayers[i]));
			if(downgradePack.Aggression>=30)
			{
				agression=downgradePack.Aggression-reductionNumbers;
			}
			else
			{
				agression=downgradePack.Aggression;
			}
			
			if(downgradePack.Dribling>=30)
			{
				dribling=downgradePack.Dribling-reductionNumbers;
			}
			else
			{
				dribling=downgradePack.Dribling;
			}
			
			if(downgradePack.Physical>=30)
			{
				physical=downgradePack.Physical-reductionNumbers;
			}
			else
			{
				physical=downgradePack.Physical;
			}
			
			if(downgradePack.BallControl>=30)
			{
				ballControl=downgradePack.BallControl-reductionNumbers;
			}
			else
			{
				ballControl=downgradePack.BallControl;
			}
			
			downgradePack=new TeamManagement(downgradePack.ShirtNumber,downgradePack.PlayerName,agression,dribling,physical,ballControl);
			agression=0;
			dribling=0;
			physical=0;
			ballControl=0;
			
			GameConstants.teamPlayerList.RemoveAt(i);
			GameConstants.teamPlayerList.Insert(i,downgradePack);

		}
		PlayerListStorage.plistSave(GameConstants.teamPlayerList);

		StartCoroutine(upgradedPlayerValues());
		
	}

	/// <summary>
	/// Refreshes the line-up and then the substitute list after tiny delays, so both run after the
	/// current call has returned.
	/// </summary>
	IEnumerator upgradedPlayerValues()
	{
		
		yield return new WaitForSeconds(0.001f);
		GetComponent<PlayerLineUpManager>().OnGameRefresh();

		yield return new WaitForSeconds(0.021f);
		GetComponent<SubstitutePlayersList>().OnGameRefresh();
		
	}
}
