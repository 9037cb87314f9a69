using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's progress events; the event's name carries its values, parts joined by ':'.
/// </summary>
public class GameAnalyticsManager
{
	public static void SendCustomEvent (string eventName)
	{
		Analytics.CustomEvent (eventName, new Dictionary<string, object> ());
	}
}
