// Stand-in for UnityEngine.Networking. The game imports the namespace but calls nothing in it (requests go through
// WWW), so it holds only its request class, with nothing to do.
namespace UnityEngine.Networking
{
	public class UnityWebRequest
	{
	}
}
