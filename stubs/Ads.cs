// Stand-in for the ad networks: no ad is shown, each request is logged.
using UnityEngine;

public static class AdSettings
{
	public static void ShowBanner()
	{
		Debug.Log("Ad asked for: banner");
	}
}

public static class MyChartboost
{
	public static void ShowRewardedVideo()
	{
		Debug.Log("Ad asked for: rewarded video");
	}
}
