// Stand-in for the ad manager, an ad service that is not rebuilt here: no ad is shown, and each
// call prints one line that says what was asked.
using UnityEngine;

public static class TsAdsManager
{
	public static void InitializeAdmobInterstitial ()
	{
		Debug.Log ("Ads: initialize the AdMob interstitial");
	}

	public static void ShowAdmobInterstitial ()
	{
		Debug.Log ("Ads: show the AdMob interstitial");
	}

	public static void ShowChartboost ()
	{
		Debug.Log ("Ads: show the Chartboost ad");
	}

	public static void ShowUnityAd ()
	{
		Debug.Log ("Ads: show the Unity video ad");
	}

	public static void RateUs ()
	{
		Debug.Log ("Ads: rate us (would open the store page)");
	}
}
