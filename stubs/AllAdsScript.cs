// Stand-in of the game's ads manager, which drives the AdMob plug-in; not rebuilt: no ad is shown,
// it prints what it was asked to show and answers the connection from Application.internetReachability.
using UnityEngine;
using GoogleMobileAds.Api;

public class AllAdsScript : MonoBehaviour
{
	public static AllAdsScript Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowAllAdsFunc(AdPosition BannerPosition, params bool[] AdsFlags)
	{
		print("ads " + BannerPosition + " " + string.Join(" ", AdsFlags));
	}

	public bool IsInternetConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	public void NoInterConnectionShowFunc()
	{
		print("No internet connection. Please check your connection and try again.");
	}
}
