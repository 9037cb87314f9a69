// Stand-in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api): no network.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}
}
