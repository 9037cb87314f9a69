using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// The world map's analytics: the map opened, and the map level chosen.
/// </summary>
public class AnalyticConstants
{
	public static void InitalCalls ()
	{
		var param = new Dictionary<string, object> ();
		param.Add ("Coins_", GameConstants.getCoins ());
		Analytics.CustomEvent ("WorldMap", param);
	}

	public static void UpdateAnalytics ()
	{
		var param = new Dictionary<string, object> ();
		param.Add ("Level_", GameConstants.selectedContinent + "_" + GameConstants.MapLevelNo);
		Analytics.CustomEvent ("MapLevel", param);
	}
}
