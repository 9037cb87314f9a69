/*
 * Runs the skill panel for the player whose index is SubstitutePlayersList.subPlayerClicked.
 * SetupValues reads that entry from tournament1 in the PlayerLineUpManager on the same object and
 * fills the card, sliders and buttons. It also stores the card's logo, which substitutePlayer
 * animates, so SetupValues must run first. Coins pay for unlocking at PlayerPrice or for a 20-coin
 * upgrade. Swaps and upgrades edit GameConstants.teamPlayerList, save it, then refresh the
 * line-up, substitute list and this panel through short delayed coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerSkillsManager : MonoBehaviour {

	//buttons
	public GameObject subPlayers;

	public GameObject lockButton;
	public GameObject buyButton;
	public GameObject upgradeButton;

	public GameObject pointer;
	
	public UILabel price;
	GameObject logo;

	public UISlider agression;
	public UISlider dribling;
	public UISlider physical;
	public UISlider ballControl;
	Vector3 pos;


	/// <summary>
	/// Temporary slot for SwapPlayers. It is cleared after each swap, so element 0 is always the
	/// item just saved.
	/// </summary>
	System.Collections.ArrayList swapBuffer = new System.Collections.ArrayList();


	public void SetupValues()
	{
		// Unlocked players hide the lock and show the buy button. Locked ones show the lock and
		// their price from GameConstants.PlayerPrice.
		if(GameConstants.isItemUnlocked("Players"+SubstitutePlayersList.subPlayerClicked))
		{
			lockButton.SetActive(false);
			buyButton.SetActive(true);
		}
		else
		{
			buyButton.SetActive(false);
			lockButton.SetActive(true);
			price.text=string.Empty+GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked];
		}
		
		GameConstants.loadMySelectedTeam();




		int i=SubstitutePlayersList.subPlayerClicked;
		TeamManagement player=((TeamManagement)(GetComponent<PlayerLineUpManager>().tournament1.listPlayers[i]));
		UILabel[] playerValues=subPlayers.GetComponentsInChildren<UILabel>();

		subPlayers.GetComponentInChildren<UISprite>().transform.GetChild(0).GetComponent<UISprite>().spriteName=player.ShirtNumber.ToString();
		logo=subPlayers.GetComponentInChildren<UISprite>().transform.GetChild(0).GetComponent<UISprite>().gameObject;
		// The fill is the stat average over 100. For example, 60, 65, 58 and 62 average 61.25,
		// giving a fill of 0.6125 and the label "61%".
		subPlayers.transform.GetChild(7).GetComponent<UISprite>().fillAmount=(player.Aggression+player.BallControl+player.Dribling+player.Physical)/4/100;
		
		playerValues[0].text=player.ShirtNumber.ToString();
		playerValues[1].text=player.PlayerName.ToString();
		playerValues[2].text=((player.Aggression+player.BallControl+player.Dribling+player.Physical)/4).ToString("f0")+"%";
		// The team tag is the first three letters of team1Name in upper case, so the name needs at
		// least three characters.
		playerValues[3].text=ControllerScript.team1Name.Substring(0,3).ToUpper();
		
		// The upgrade button is hidden only when all four stats are at least 90.
		if(player.Aggression>=90 && player.Dribling>=90 && player.Physical>=90 && player.BallControl>=90)
		{
			upgradeButton.SetActive(false);
		}
		else
		{
			upgradeButton.SetActive(true);
		}

		agression.value=player.Aggression/100;
		dribling.value=player.Dribling/100;
		physical.value=player.Physical/100;
		ballControl.value=player.BallControl/100;
		
		// The pointer shows for players whose average is below 60 out of 100.
		if((agression.value+dribling.value+physical.value+ballControl.value)/4<0.6f)
		{
			pointer.SetActive(true);
		}
		else
		{
			pointer.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Swaps the chosen starter and the clicked player in the shared list and saves it. It then
	/// bounces the logo captured by SetupValues before the delayed refresh.
	/// </summary>
	public void substitutePlayer()
	{
		SwapPlayers(GameConstants.teamPlayerList,PlayerLineUpManager.playerToSubstitute,SubstitutePlayersList.subPlayerClicked);
		PlayerListStorage.plistSave(GameConstants.teamPlayerList);
		
		iTween.ScaleFrom(logo.gameObject,iTween.Hash("x",0,"y",0,"z",0,"Time",0.5f,"easetype","easeinoutbounce"));
		
		StartCoroutine(callMainLineUp());
	}
	

	IEnumerator callMainLineUp()
	{
		
		// The 0.7 s wait covers the 0.5 s logo bounce before the lists rebuild. The panels then
		// switch back to the line-up and the confirmation is shown.
		yield return new WaitForSeconds(0.7f);
		GetComponent<PlayerLineUpManager>().OnGameRefresh();
		
		yield return new WaitForSeconds(0.1f);
		GetComponent<SubstitutePlayersList>().OnGameRefresh();
		GetComponent<PlayerLineUpManager>().PlayerSkillManager.SetActive(false);
		GetComponent<PlayerLineUpManager>().lineUpManager.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        showAlertBox();
    }
	
	/// <summary>
	/// Swaps in place and returns the same list. Both i and j must be valid indices.
	/// </summary>
	System.Collections.ArrayList SwapPlayers (System.Collections.ArrayList players, int i, int j)
	{
		swapBuffer.Add(players[i]);
		players[i]=players[j];
		players[j]=swapBuffer[0];
		
		swapBuffer.Clear();
		
		return players;
	}

	//unlocks via virtual currency
	public void unlockPlayerNow()
	{
		
		// On success, the item key "Players" plus the clicked index is unlocked and the coins drop
		// by that player's price.
		if(GameConstants.getCoins()>=GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked])
		{
			GameConstants.unlockItem("Players"+SubstitutePlayersList.subPlayerClicked);
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked]);
			GameObject explosion =  Instantiate(Resources.Load("Effects/CashExplode")) as GameObject;
			
			explosion.transform.position=new Vector3(0,-0.89f,-0.55f);
			
			lockButton.SetActive(false);
			buyButton.SetActive(true);
		}
		else
		{
			InsufficientAmountDialogListener.descriptionText="Not Enough Coins";
			// The dialog gets the shortfall, for example a price of 150 with 120 coins gives 30.
			GameConstants.neededCoins=GameConstants.PlayerPrice[SubstitutePlayersList.subPlayerClicked]-GameConstants.getCoins();
			InsufficientAmountDialogListener.enableCloseButton=true;
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
		}
	}

    private void showAlertBox()
    {
        // Reuses the line-up manager's advice label and shows the manager panel with the
        // confirmation.
        GetComponent<PlayerLineUpManager>().managerAdvice.text = "substitution successfull";
        GetComponent<PlayerLineUpManager>().managerAdvice.GetComponent<UILocalize>().key = GetComponent<PlayerLineUpManager>().managerAdvice.text;
        Localization.LoadAndSelect(Localization.language);
        GetComponent<PlayerLineUpManager>().TeamManager.SetActive(true);
   }
	
	//upgrades players
	public void upgradePack()
	{

		// Costs 20 coins. If any stat is at most 90, the coins are taken and each stat at most 90
		// gains 10: 85 becomes 95, 90 becomes 100 and 91 stays. With every stat above 90, nothing
		// changes and no coins are spent.
		float agression=0.0f;
		float dribling=0.0f;
		float physical=0.0f;
		float ballControl=0.0f;
		float additionNumbers=10f;
		
		TeamManagement upgradePack=((TeamManagement)(GetComponent<PlayerLineUpManager>().tournament1.listPlayers[SubstitutePlayersList.subPlayerClicked]));


		if(GameConstants.getCoins()>=20)
		{
			if(upgradePack.Aggression<=90 || upgradePack.Dribling<=90 || upgradePack.Physical<=90 || upgradePack.BallControl<=90)
			{
			GameConstants.updateCoins(GameConstants.getCoins()-20);
				
				// The header is optional; when present, its coin display is updated.
				if(GameObject.FindGameObjectWithTag("Header")!=null)
				{
					GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
				}

			if(upgradePack.Aggression<=90)
			{
				agression=upgradePack.Aggression+additionNumbers;
			}
			else
			{
				agression=upgradePack.Aggression;
			}
			
			if(upgradePack.Dribling<=90)
			{
				dribling=upgradePack.Dribling+additionNumbers;
			}
			else
			{
				dribling=upgradePack.Dribling;
			}
			
			if(upgradePack.Physical<=90)
			{
				physical=upgradePack.Physical+additionNumbers;
			}
			else
			{
				physical=upgradePack.Physical;
			}
			
			if(upgradePack.BallControl<=90)
			{
				ballControl=upgradePack.BallControl+additionNumbers;
			}
			else
			{
				ballControl=upgradePack.BallControl;
			}
			
			upgradePack=new TeamManagement(upgradePack.ShirtNumber,upgradePack.PlayerName,agression,dribling,physical,ballControl);
			agression=0;
			dribling=0;
			physical=0;
			ballControl=0;
			// Replaces the entry at the clicked index with the new object and saves, so the change
			// reaches the refreshed lists.
			GameConstants.teamPlayerList.RemoveAt(SubstitutePlayersList.subPlayerClicked);
			GameConstants.teamPlayerList.Insert(SubstitutePlayersList.subPlayerClicked,upgradePack);
			PlayerListStorage.plistSave(GameConstants.teamPlayerList);
			StartCoroutine(upgradedPlayerValues());
			// SetupValues runs at once and again after the delayed refresh in
			// upgradedPlayerValues.
			SetupValues();
			GameObject explosion =  Instantiate(Resources.Load("Effects/CashExplode")) as GameObject;
			
			explosion.transform.position=new Vector3(0,-0.89f,-0.55f);
			}

		}
		else
		{
			
			InsufficientAmountDialogListener.descriptionText="Not Enough Coins";
			GameConstants.neededCoins=20-GameConstants.getCoins();
			InsufficientAmountDialogListener.enableCloseButton=true;
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
		}
		
	}
	
	/// <summary>
	/// Refreshes the line-up, the substitute list and this panel in that order, 0.1 s apart.
	/// </summary>
	IEnumerator upgradedPlayerValues()
	{
		
		yield return new WaitForSeconds(0.1f);
		GetComponent<PlayerLineUpManager>().OnGameRefresh();
		
		yield return new WaitForSeconds(0.1f);
		GetComponent<SubstitutePlayersList>().OnGameRefresh();
		
		yield return new WaitForSeconds(0.1f);
		SetupValues();
		
	}
}
