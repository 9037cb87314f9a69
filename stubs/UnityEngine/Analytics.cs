// Stand-in for UnityEngine.Analytics: a custom event is written to the log; nothing is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent (string name, IDictionary<string, object> data)
		{
			Engine.Write ("[analytics] " + name + (data == null ? "" : " " + string.Join (", ", data.Select (p => p.Key + "=" + p.Value))));
			return AnalyticsResult.Ok;
		}
	}
}
