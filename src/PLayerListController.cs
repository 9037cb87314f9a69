/*
 * Runs the pre-match team sheet: Awake fills both flags and team names from ControllerScript's
 * static team data and starts the highlighter coroutine, and Start builds both lineups and sets
 * the two uniform textures. Every lineup is produced by checkTeamMembers overwriting the shared
 * tempList array, so each roster has to be copied into a string before the next call. Team 2 is
 * always looked up as ControllerScript.team2 - 1. KickOff decrements team2 before loading
 * gameplay, so the game sees the index this screen displayed. The button handlers swap this menu's
 * root object for another menu.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PLayerListController : MonoBehaviour
{
	private void Awake()
	{
		// Team 1 is found by name. Team 2 is found by index through getTeamNameInt with team2 - 1,
		// so team2 is kept one above the index used here.
		team1Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.team1Name);
		team2Flag.sprite = Resources.Load<Sprite>("Flags/" + ControllerScript.getTeamNameInt(ControllerScript.team2 - 1));
		Team1Name.text = ControllerScript.team1Name;
		Team2Name.text = ControllerScript.getTeamNameInt(ControllerScript.team2 - 1);
		Debug.Log("....... team 2 name " + Team2Name.text);
		// The reveal animation starts in Awake, so it runs alongside the lineup text that Start
		// fills in.
		StartCoroutine(playerSetup());
	}

	private void Start()
	{
		string lineUp = string.Empty;
		Team1LineUp.GetComponent<Text>();
		// This refills tempList in place. The loop below copies all its entries into text now,
		// before the team 2 call overwrites them. For example, 11 entries give 11 lines, each
		// ending in a newline.
		checkTeamMembers(ControllerScript.team1);
		Debug.Log("....... team 1 number " + ControllerScript.team1);
		for (int i = 0; i < tempList.Length; i++)
		{
			lineUp = lineUp + tempList[i] + "\n";
		}
		Team1LineUp.text = lineUp;
		lineUp = string.Empty;
		// This uses the same team2 - 1 offset as Awake, so the lineup matches the displayed flag
		// and name.
		checkTeamMembers(ControllerScript.team2 - 1);
		for (int i = 0; i < tempList.Length; i++)
		{
			lineUp = lineUp + tempList[i] + " \n";
		}
		Team2LineUp.text = lineUp;
		// The loaded uniform is instantiated as a copy. The 'as' cast yields null if the resource
		// is not a Texture2D.
		playerMat.mainTexture = (Instantiate(Resources.Load("Uniforms/Uniform_" + GameConstants.getUniformNumber())) as Texture2D);
		int opponentUniform;
		// Random.Range with int arguments excludes the maximum, so draws are 1 to 12. A draw equal
		// to the player's uniform is redrawn: with uniform 5, a 5 loops again, while a 7 is kept.
		do
		{
			opponentUniform = UnityEngine.Random.Range(1, 13);
		}
		while (opponentUniform == GameConstants.getUniformNumber());
		checkTeamMembers(opponentUniform);
		// The chosen opponent uniform is kept in a static field, so it can be read after this menu
		// is destroyed.
		PLayerListController.RandomOpponentShirt = opponentUniform;
		opponentMat.mainTexture = (Instantiate(Resources.Load("Uniforms/Uniform_" + opponentUniform)) as Texture2D);
	}

	/// <summary>
	/// Writes indices 0 to 10 of tempList, so the array must hold at least 11 slots or an
	/// IndexOutOfRangeException is thrown. Values 0 to 7 pick fixed rosters, and every other value,
	/// including negatives, falls through to the last roster.
	/// </summary>
	private void checkTeamMembers(int country)
	{
		if (country == 0)
		{
			tempList[0] = "          1  Hike";
			tempList[1] = "          2  Wood";
			tempList[2] = "          3  Bekha";
			tempList[3] = "          4  Raldo";
			tempList[4] = "          5  Casillaso";
			tempList[5] = "          6  Runy";
			tempList[6] = "          7  Roberto";
			tempList[7] = "          8  BoB";
			tempList[8] = "          9  Bail";
			tempList[9] = "         10  Delly";
			tempList[10] = "        11  Ozi (C)";
			return;
		}
		if (country == 1)
		{
			tempList[0] = "         1  Kiddo";
			tempList[1] = "         2  Den";
			tempList[2] = "         3  Abdullah";
			tempList[3] = "         4  Al-Karim";
			tempList[4] = "         5  Benzem";
			tempList[5] = "         6  JoJo";
			tempList[6] = "         7  Eden";
			tempList[7] = "         8  Hazard";
			tempList[8] = "         9  Jese";
			tempList[9] = "       10  Collins";
			tempList[10] = "        11  Fins (C)";
			return;
		}
		if (country == 2)
		{
			tempList[0] = "         1  Daad";
			tempList[1] = "         2  Mohamedi";
			tempList[2] = "         3  Reda ";
			tempList[3] = "         4  Hakimi";
			tempList[4] = "         5  Mendyl";
			tempList[5] = "         6  Diar";
			tempList[6] = "         7  Sobi";
			tempList[7] = "         8  Harit";
			tempList[8] = "         9  Frank";
			tempList[9] = "        10  Bouh";
			tempList[10] = "       11  Kaabi (C)";
			return;
		}
		if (country == 3)
		{
			tempList[0] = "         1  Somr";
			tempList[1] = "         2  Yvon";
			tempList[2] = "         3  Roman";
			tempList[3] = "         4  Stephan ";
			tempList[4] = "         5  Nico";
			tempList[5] = "         6  Mike";
			tempList[6] = "         7  John";
			tempList[7] = "         8  Schär";
			tempList[8] = "         9  Freg";
			tempList[9] = "        10  Embolo";
			tempList[10] = "       11  Gavranovic (C)";
			return;
		}
		if (country == 4)
		{
			tempList[0] = "         1  Wech ";
			tempList[1] = "         2  Bartoz ";
			tempList[2] = "         3  Pablo";
			tempList[3] = "         4  Thiago";
			tempList[4] = "         5  Jan";
			tempList[5] = "         6  Kamil";
			tempList[6] = "         7  Karol";
			tempList[7] = "         8  Kamili";
			tempList[8] = "         9  Jakub ";
			tempList[9] = "         10  Robert ";
			tempList[10] = "        11  Dawid (C)";
			return;
		}
		if (country == 5)
		{
			tempList[0] = "         1  Kim";
			tempList[1] = "         2  Hyeon";
			tempList[2] = "         3  Yong";
			tempList[3] = "         4  Kim";
			tempList[4] = "         5  Hong";
			tempList[5] = "         6  Go";
			tempList[6] = "         7  Ju";
			tempList[7] = "         8  Koo";
			tempList[8] = "         9  Lee";
			tempList[9] = "        10  Kim";
			tempList[10] = "       11  Hwang (C)";
			return;
		}
		if (country == 6)
		{
			tempList[0] = "        1  Eiji";
			tempList[1] = "        2  Masi";
			tempList[2] = "        3  Yuto";
			tempList[3] = "        4  Wati";
			tempList[4] = "        5  Hiroki";
			tempList[5] = "        6  Tomoaki";
			tempList[6] = "        7  Maya";
			tempList[7] = "        8  ShinJi";
			tempList[8] = "        9  Takashi";
			tempList[9] = "       10  Chez";
			tempList[10] = "      11  Yuya (C)";
			return;
		}
		if (country == 7)
		{
			tempList[0] = "        1  Kaper ";
			tempList[1] = "        2  Jonas";
			tempList[2] = "        3  Janik ";
			tempList[3] = "        4  Simon";
			tempList[4] = "        5  Jona";
			tempList[5] = "        6  Somu ";
			tempList[6] = "        7  Thomas ";
			tempList[7] = "        8  Vikr";
			tempList[8] = "        9  Martin";
			tempList[9] = "       10  Kart ";
			tempList[10] = "      11  Nija (C)";
			return;
		}
		// This is the fallback for any country outside 0 to 7.
		tempList[0] = "      1  Bob";
		tempList[1] = "      2  Jones";
		tempList[2] = "      3  Pablo";
		tempList[3] = "      4  Mdri";
		tempList[4] = "      5  Behich";
		tempList[5] = "      6  Risdon";
		tempList[6] = "      7  Sabury";
		tempList[7] = "      8  Mooy";
		tempList[8] = "      9  Arzani";
		tempList[9] = "      10 Juric";
		tempList[10] = "     11 Frnki (C)";
	}

	private void Update()
	{
	}

	/// <summary>
	/// Each pass shows both models for 2 seconds and then bumps highlighterMoves. While the count
	/// is at most 10, it hides the models, slides the highlighter 22 local units down, pops the
	/// models back in and starts a fresh pass. Traced from 0: passes 1 to 10 move the highlighter,
	/// 220 units in total. Pass 11 hides it.
	/// </summary>
	private IEnumerator playerSetup()
	{
		Player.SetActive(true);
		Opponent.SetActive(true);
		yield return new WaitForSeconds(2f);
		highlighterMoves++;
		if (highlighterMoves <= 10)
		{
			Player.SetActive(false);
			Opponent.SetActive(false);
			yield return new WaitForSeconds(0.5f);
			// The target y is read when the hash is built. The previous 0.5 s move has finished
			// during the 2 s wait, so each step lands 22 below the last. With ignoretimescale the
			// motion continues even at timeScale 0.
			iTween.MoveTo(highlighter, iTween.Hash(new object[]
			{
				"y",
				highlighter.transform.localPosition.y - 22f,
				"Time",
				0.5f,
				"ignoretimescale",
				true,
				"EaseType",
				"easeOutBounce",
				"islocal",
				true
			}));
			// ScaleFrom starts at zero and grows the object back to its current scale.
			iTween.ScaleFrom(Player, iTween.Hash(new object[]
			{
				"x",
				0,
				"y",
				0,
				"z",
				0,
				"Time",
				0.5f,
				"ignoretimescale",
				true,
				"EaseType",
				"easeOutBounce"
			}));
			iTween.ScaleFrom(Opponent, iTween.Hash(new object[]
			{
				"x",
				0,
				"y",
				0,
				"z",
				0,
				"Time",
				0.5f,
				"ignoretimescale",
				true,
				"EaseType",
				"easeOutBounce"
			}));
			// The next pass is a new coroutine instance, and this one ends right after.
			StartCoroutine(playerSetup());
		}
		else
		{
			highlighter.SetActive(false);
		}
		yield break;
	}

	public void StadiumSelected()
	{
		Instantiate<GameObject>(InstantiateMenuManager.instance.StadiumSelectionMenu);
		// Destroying transform.root removes the whole menu hierarchy, not just this component's
		// object.
		Destroy(transform.root.gameObject);
	}

	public void SettingButtonClicked()
	{
		// Settings open on top, and this menu is left in place.
		Instantiate<GameObject>(InstantiateMenuManager.instance.settingMenu);
	}

	public void BackButtonClicked()
	{
		Instantiate<GameObject>(InstantiateMenuManager.instance.worldMap);
		Destroy(transform.root.gameObject);
	}

	public void NextButtonClicked()
	{
		Instantiate<GameObject>(InstantiateMenuManager.instance.StadiumSelectionMenu);
		Destroy(transform.root.gameObject);
	}

	/// <summary>
	/// Hides the banner when the match flag is 1 and switches the ad state to OnPlaying when a UI
	/// object exists. It then lowers team2 by one and loads gameplay. Each call lowers team2 again.
	/// </summary>
	public void KickOff()
	{
		if (AdConstants.shouldBannerShowInMatch == 1)
		{
			// FindGameObjectWithTag returns null when nothing active has the tag, and the implicit
			// bool test skips the call.
			if (GameObject.FindGameObjectWithTag("UI"))
			{
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
			}
			Debug.Log("....... hide banner ad ");
		}
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			AdConstants.currentState = AdConstants.States.OnPlaying;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
		ControllerScript.team2--;
		ControllerScript.LoadGamePlayScene();
		Destroy(transform.root.gameObject);
	}

	public Image team1Flag;

	public Image team2Flag;

	public Text Team1Name;

	public Text Team2Name;

	public Text Team1LineUp;

	public Text Team2LineUp;

	public GameObject Player;

	public GameObject Opponent;

	public Material playerMat;

	public Material opponentMat;

	public GameObject highlighter;

	/// <summary>
	/// Counts highlighter passes and bounds the playerSetup recursion at 10 moves.
	/// </summary>
	private int highlighterMoves;

	/// <summary>
	/// A shared scratch buffer that checkTeamMembers refills for each roster.
	/// </summary>
	public string[] tempList;

	public static int RandomOpponentShirt;
}
