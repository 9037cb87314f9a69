// Stand-in for UnityEngine.WWW: there is no network here, so a request ends at once with an error and the caller's
// local fallback runs.
namespace UnityEngine
{
	public class WWW : YieldInstruction
	{
		public WWW (string url) { this.url = url; }

		public string url { get; private set; }
		public bool isDone { get { return true; } }
		public string error { get { return "no network: " + url; } }
		public string text { get { return string.Empty; } }
	}
}
