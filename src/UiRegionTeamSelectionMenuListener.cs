/*
 * Runs a team-picker screen. On start it hides the tagged player object and fills the shared
 * `regions` button slots with flags and names from ControllerScript's team arrays: first for each
 * unlocked league, then for the league stored in ControllerScript.myRegion. After a short Invoke
 * delay it parks the `current` marker on the slot matching ControllerScript.team1. SelectContinent
 * and SelectCountry are button callbacks: the first refills the slots for the league named by the
 * clicked object, the second saves the clicked team through GameConstants and replaces this menu
 * with the world map or the main menu. SelectCountry saves under whichever league Start or the
 * most recent SelectContinent wrote to GameConstants.selectedContinent, and OnDestroy restores the
 * player object hidden in Start.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Analytics;
using UnityEngine.Networking;
using System;

public class UiRegionTeamSelectionMenuListener : MonoBehaviour
{
	public GameObject continentParent;
	/// <summary>
	/// Marker for the selected team; it stays hidden until setCurrentTeamIndicator reparents and
	/// shows it.
	/// </summary>
	public GameObject current;
	/// <summary>
	/// Marker for the chosen league; it is reparented under that league's button and snapped to its
	/// local origin.
	/// </summary>
	public GameObject currentContinentIndicator;
	public GameObject countryList;
	public GameObject[] continents;
	/// <summary>
	/// Team button slots that every league reuses from index 0; this array must hold at least as
	/// many entries as the longest team array filled into it, or the fill loops index past its end.
	/// </summary>
	public GameObject[] regions;
	/// <summary>
	/// Indices 0 to 4 match the unlock checks in Start in this order: La Liga, EnglishPremier,
	/// Bundesliga, League One, Champions League.
	/// </summary>
	public  GameObject[]  Locks;
	public  Text		  title;
	/// <summary>
	/// Static handle set in Awake; with more than one instance alive, the last one to wake is the
	/// one held.
	/// </summary>
	public static  UiRegionTeamSelectionMenuListener share;
	int index;
	/// <summary>
	/// Scratch count reused by every fill loop.
	/// </summary>
	int limit;
	/// <summary>
	/// Holds the object tagged MyPlayer so OnDestroy can reactivate it; it stays null when Start
	/// finds no such object.
	/// </summary>
	GameObject myPlayer;
	/// <summary>
	/// Static, so it must be set before this menu's Start runs to change the title; with the
	/// default the title reads "SELECT YOUR TEAM FROM SPANISH LEAGUE TO PLAY ".
	/// </summary>
	public static String titleEdit = "SPANISH";
	void Awake ( ) {
		share = this;
	}
	void Start ( ) {
		title.text = "SELECT YOUR TEAM FROM " + titleEdit + " LEAGUE TO PLAY ";
		// Hides the player while this menu is open; OnDestroy reverses it.
		if ( GameObject.FindGameObjectWithTag ( "MyPlayer" ) != null ) {
			myPlayer = GameObject.FindGameObjectWithTag ( "MyPlayer" );
			myPlayer.SetActive ( false );
		}
		GameConstants.loadMySelectedTeam ( );

		current.SetActive ( false );
		currentContinentIndicator.SetActive ( false );
		continentParent.SetActive ( true );
		// Seeding selectedContinent from the saved region lets SelectCountry save correctly even
		// when no league button was clicked first.
		GameConstants.selectedContinent = ControllerScript.myRegion;
		Debug.Log ( ControllerScript.myRegion );

		// Each unlocked league clears its lock and writes the same slots from index 0, so when
		// several are unlocked a slot ends with whatever the last block to reach it wrote, and the
		// myRegion block below writes over them again.
		if ( GameConstants.isItemUnlocked ( "La Liga" ) ) {
			Locks [ 0 ].SetActive ( false );
			limit = ControllerScript.AmericanTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				// The sprite path is Flags/ plus the team name; Resources.Load returns null when
				// no such asset exists, leaving the image without a sprite.
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" +
													ControllerScript.AmericanTeams [ i ] );
				// Points the button's transition at the freshly set image so its press and hover
				// tinting applies to the flag.
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AmericanTeams [ i ];
			}
		}
		if ( GameConstants.isItemUnlocked ( "EnglishPremier" ) ) {
			Locks [ 1 ].SetActive ( false );
			limit = ControllerScript.AfricanTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.AfricanTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AfricanTeams [ i ];
			}
		}
		if ( GameConstants.isItemUnlocked ( "Bundesliga" ) ) {
			Locks [ 2 ].SetActive ( false );
			limit = ControllerScript.OceanicTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.OceanicTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.OceanicTeams [ i ];
			}
		}
		if ( GameConstants.isItemUnlocked ( "League One" ) ) {
			Locks [ 3 ].SetActive ( false );
			limit = ControllerScript.AsianTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.AsianTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AsianTeams [ i ];
			}
		}

		if ( GameConstants.isItemUnlocked ( "Champions League" ) ) {
			Locks [ 4 ].SetActive ( false );
			limit = ControllerScript.EuropianTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.EuropianTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.EuropianTeams [ i ];
			}
		}


		// Maps the saved region to a continents index: La Liga 0, EnglishPremier 1, Bundesliga 2,
		// League One 3, Champions League 4, League 5. The indicator call sits inside the loop, so
		// an empty team array or an unmatched region leaves the indicator hidden.
		if ( ControllerScript.myRegion.Equals ( "La Liga" ) ) {

			limit = ControllerScript.AmericanTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				setCurrentContinentIndicator ( continents [ 0 ] );
				regions [ i ].SetActive ( true );

				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" +
													ControllerScript.AmericanTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AmericanTeams [ i ];
			}
		} else if ( ControllerScript.myRegion.Equals ( "EnglishPremier" ) ) {

			limit = ControllerScript.AfricanTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				setCurrentContinentIndicator ( continents [ 1 ] );
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.AfricanTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AfricanTeams [ i ];
			}
		} else if ( ControllerScript.myRegion.Equals ( "League One" ) ) {

			limit = ControllerScript.AsianTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				setCurrentContinentIndicator ( continents [ 3 ] );
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.AsianTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AsianTeams [ i ];
			}
		} else if ( ControllerScript.myRegion.Equals ( "Bundesliga" ) ) {

			limit = ControllerScript.OceanicTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				setCurrentContinentIndicator ( continents [ 2 ] );
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.OceanicTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.OceanicTeams [ i ];
			}
		} else if ( ControllerScript.myRegion.Equals ( "Champions League" ) ) {

			limit = ControllerScript.EuropianTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				setCurrentContinentIndicator ( continents [ 4 ] );
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.EuropianTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.EuropianTeams [ i ];
			}
		} else if ( ControllerScript.myRegion.Equals ( "League" ) ) {
			limit = ControllerScript.LeagueTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				setCurrentContinentIndicator ( continents [ 5 ] );
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.LeagueTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.LeagueTeams [ i ];
			}
		}

		// Invoke looks the method up by its string name, so renaming setCurrentTeamIndicator
		// breaks this call without a compile error.
		Invoke ( "setCurrentTeamIndicator", 0.01f );
	}


	void Update ( ) {
	}


	/// <summary>
	/// Reloads the saved selection so team1 is current, then reparents the marker under
	/// regions[team1], so team1 = 3 puts it on the fourth slot. Only values 0 to 11 move it; any
	/// other value leaves it shown wherever it was last parented. Afterwards it refreshes the coin
	/// display if a Header-tagged object exists, and that object must carry a HeaderMenuListener.
	/// </summary>
	void setCurrentTeamIndicator ( ) {
		GameConstants.loadMySelectedTeam ( );
		current.SetActive ( true );
		for ( int i = 0 ; i < 12 ; i++ ) {
			if ( ControllerScript.team1 == i ) {
				current.transform.parent = regions [ i ].transform;
				current.transform.localPosition = new Vector3 ( 0 , 0 , 0 );
			}
		}

		if ( GameObject.FindGameObjectWithTag ( "Header" ) ) {
			GameObject.FindGameObjectWithTag ( "Header" ).GetComponent<HeaderMenuListener> ( ).updateCoins ( );
		}

	}

	/// <summary>
	/// Hides every slot first so slots beyond the new league's team count don't keep stale teams.
	/// continent.name must exactly equal one of the league strings (Equals is case-sensitive);
	/// otherwise every slot stays hidden while countryList shows. The team marker is hidden because
	/// the saved team may not belong to this league.
	/// </summary>
	public void SelectContinent ( GameObject continent ) {
		for ( int i = 0 ; i < regions.Length ; i++ ) {
			regions [ i ].SetActive ( false );

		}
		current.SetActive ( false );
		currentContinentIndicator.SetActive ( true );

		GameConstants.selectedContinent = continent.name;
		countryList.SetActive ( true );
		currentContinentIndicator.transform.parent = continent.transform;
		currentContinentIndicator.transform.localPosition = new Vector3 ( 0 , 0 , 0 );

		if ( GameConstants.selectedContinent.Equals ( "La Liga" ) ) {
			limit = ControllerScript.AmericanTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" +
													ControllerScript.AmericanTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AmericanTeams [ i ];
			}
		} else if ( GameConstants.selectedContinent.Equals ( "EnglishPremier" ) ) {
			limit = ControllerScript.AfricanTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.AfricanTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AfricanTeams [ i ];
			}
		} else if ( GameConstants.selectedContinent.Equals ( "League One" ) ) {
			limit = ControllerScript.AsianTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.AsianTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.AsianTeams [ i ];
			}
		} else if ( GameConstants.selectedContinent.Equals ( "Bundesliga" ) ) {
			limit = ControllerScript.OceanicTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.OceanicTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.OceanicTeams [ i ];
			}
		} else if ( GameConstants.selectedContinent.Equals ( "Champions League" ) ) {
			limit = ControllerScript.EuropianTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.EuropianTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.EuropianTeams [ i ];
			}
		} else if ( GameConstants.selectedContinent.Equals ( "League" ) ) {
			limit = ControllerScript.LeagueTeams.Length;
			for ( int i = 0 ; i < limit ; i++ ) {
				regions [ i ].SetActive ( true );
				regions [ i ].GetComponent<Image> ( ).sprite = Resources.Load<Sprite> ( "Flags/" + ControllerScript.LeagueTeams [ i ] );
				regions [ i ].GetComponent<Button> ( ).targetGraphic = regions [ i ].GetComponent<Image> ( );
				regions [ i ].GetComponentInChildren<Text> ( ).text = ControllerScript.LeagueTeams [ i ];
			}
		}
	}



	public void SelectCountry ( GameObject country ) {
		// The clicked object's name must parse as an int; otherwise int.Parse throws a
		// FormatException before anything is saved.
		int countryNumber = int.Parse ( country.name );

		ControllerScript.team2 = countryNumber; //selected team
		GameConstants.selectedCountry = countryNumber;
		// The saved index is one less than the name: an object named "4" saves index 3, while
		// team2 and selectedCountry keep 4.
		GameConstants.saveMySelectedTeam ( GameConstants.selectedContinent , GameConstants.selectedCountry - 1 ); //user selected team
		GameConstants.loadMySelectedTeam ( );

		setCurrentTeamIndicator ( );
		ControllerScript.playedFirstTime ( );
		// With no world map menu present this opens the main menu; otherwise the map is restarted
		// through Starter. Destroy takes effect at the end of the frame, so the lines after it
		// still run.
		if ( UiWorldMapMenuListener.share == null ) {
			Destroy ( transform.root.gameObject );
			Invoke ( "setCurrentTeamIndicator" , 0.1f );
			Instantiate ( InstantiateMenuManager.instance.mainMenu );
		} else {
			if ( UiWorldMapMenuListener.share != null ) {
				UiWorldMapMenuListener.share.Starter ( );
			}
			Destroy ( transform.root.gameObject );
			Debug.Log ( ".... 4 " );
		}
	}

	/// <summary>
	/// Both branches open the main menu and remove this menu's whole hierarchy; only a first-time
	/// player is also recorded through playedFirstTime.
	/// </summary>
	public void backButtonClicked ( ) {
		if ( !ControllerScript.hasPlayedBefore ( ) ) {
			Debug.Log ( "....1" );
			Instantiate ( InstantiateMenuManager.instance.mainMenu );
			ControllerScript.playedFirstTime ( );
			Destroy ( transform.root.gameObject );
		} else {
			Debug.Log ( "....2" );
			Instantiate ( InstantiateMenuManager.instance.mainMenu );
			Destroy ( transform.root.gameObject );
		}
	}
	/// <summary>
	/// The implicit bool check skips the restore when no player object was found or it has already
	/// been destroyed.
	/// </summary>
	void OnDestroy ( ) {
		if ( myPlayer ) {
			myPlayer.SetActive ( true );
		}
	}
	/// <summary>
	/// Assigning transform.parent keeps the world position, so resetting localPosition afterwards
	/// snaps the indicator onto the continent's pivot.
	/// </summary>
	public void setCurrentContinentIndicator ( GameObject continent ) {
		currentContinentIndicator.SetActive ( true );
		currentContinentIndicator.transform.parent = continent.transform;
		currentContinentIndicator.transform.localPosition = new Vector3 ( 0 , 0 , 0 );
	}
}
