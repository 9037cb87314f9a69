// Stand-in for the Chartboost SDK (namespace ChartboostSDK): no network.
namespace ChartboostSDK
{
	public class Chartboost : UnityEngine.MonoBehaviour
	{
	}
}
