/*
 * A persistent singleton keeping the current map and country choice in memory. Progress is stored
 * in PlayerPrefs: selected own team, highest unlocked map, highest unlocked country per map and
 * best stars per team code. teamsForContinent maps indexes 0 to 5 to fixed team code lists, which
 * reset and unlock-all use with the same index as the map number.
 */
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour
{
	private static LevelSelectionManager mInstance = null;
	[HideInInspector]
	public int selectedMapNumber;
	[HideInInspector]
	public int selectedCountryNumber = 0;
	[HideInInspector]
	public string selectedOponentCountry = string.Empty;
	[HideInInspector]
	public string selectedOwnCountry = string.Empty;
	[HideInInspector]
	public int totalNumberOfMaps = 5;

	public static LevelSelectionManager instance
	{
		get
		{
			return mInstance;
		}
	}

	public void Awake()
	{
		if (mInstance == null)
		{
			mInstance = this;
			DontDestroyOnLoad(base.gameObject);
		}
		else
		{
			Destroy(base.gameObject);
		}
	}

	private void Start()
	{
		selectedOwnCountry = selectedOwnTeam();
	}

	public string[] teamsForContinent(int continent)
	{
		switch (continent)
		{
		case 0:
			return new string[] { "USA", "MEX" };
		case 1:
			return new string[] { "HON", "CRC", "COL", "ECU", "BRA", "CHI", "URU", "ARG" };
		case 2:
			return new string[] { "ALG", "GHA", "NGA", "CIV", "CMR" };
		case 3:
			return new string[] { "AUS" };
		case 4:
			return new string[] { "IRN", "JPN", "KOR" };
		case 5:
			return new string[] { "RUS", "ENG", "NED", "GER", "BEL", "FRA", "SUI", "CRO", "BIH", "ESP", "POR", "ITA", "GRE" };
		default:
			// An unknown index yields two empty codes, not an empty array.
			return new string[] { string.Empty, string.Empty };
		}
	}

	public string selectedOwnTeam()
	{
		return PlayerPrefs.GetString("SELECTED_OWN_TEAM", string.Empty);
	}

	public void setSelectedOwnTeam(string teamName)
	{
		PlayerPrefs.SetString("SELECTED_OWN_TEAM", teamName);
		PlayerPrefs.Save();
	}

	public int highestUnlockedMap()
	{
		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP", 0);
	}

	public void setHighestUnlockedMap(int mapNumber)
	{
		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP", mapNumber);
		PlayerPrefs.Save();
	}

	public int highestUnlockedCountryForMap(int mapNumber)
	{
		// Missing keys read as 0, so map 0 and country 0 count as unlocked by default.
		return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, 0);
	}

	public void setHighestUnlockedCountryForMap(int mapNumber, int countryNumber)
	{
		PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, countryNumber);
		PlayerPrefs.Save();
	}

	public int getStarsForCountry(string countryName)
	{
		return PlayerPrefs.GetInt("STARS_" + countryName, 0);
	}

	public void setStarsForCountry(string countryName, int stars)
	{
		// Stars only ever rise. Unlike the other setters this skips PlayerPrefs.Save, so the value
		// is written at the next Save or on quit.
		if (stars > getStarsForCountry(countryName))
		{
			PlayerPrefs.SetInt("STARS_" + countryName, stars);
		}
	}

	public void resetLevelData()
	{
		// Clears the in-memory choice on the singleton, not on this object.
		instance.selectedOwnCountry = string.Empty;
		instance.selectedOponentCountry = string.Empty;
		PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
		PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");
		// For maps 0 to 5, deletes each map's country key and the stars of that index's teams.
		for (int i = 0; i < 6; i++)
		{
			PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + i);
			string[] teams = teamsForContinent(i);
			for (int j = 0; j < teams.Length; j++)
			{
				PlayerPrefs.DeleteKey("STARS_" + teams[j]);
			}
		}
	}

	public void unlockAllItems()
	{
		setHighestUnlockedMap(5);
		for (int i = 0; i < 6; i++)
		{
			string[] teams = teamsForContinent(i);
			// Unlocks up to the last index of each list: continent 3 has one team, giving 0, and
			// continent 5 has thirteen, giving 12.
			setHighestUnlockedCountryForMap(i, teams.Length - 1);
			for (int j = 0; j < teams.Length; j++)
			{
				setStarsForCountry(teams[j], 3);
			}
		}
	}
}
