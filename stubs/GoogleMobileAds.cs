// Stand-in of the AdMob plug-in (GoogleMobileAds): only the banner positions the scripts name.
namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
}
