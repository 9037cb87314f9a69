// Stand-in for UnityEngine.Advertisements (Unity Ads): no network.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
	}
}
