// Stand-in for the ad network: no ad is fetched or shown; each call prints what it was asked to do.
using System;

public static class AdNetwork
{
	public static void RequestBanner()
	{
		Console.WriteLine("ad: request banner");
	}

	public static void ShowBanner()
	{
		Console.WriteLine("ad: show banner");
	}

	public static void RequestInterstitial()
	{
		Console.WriteLine("ad: request interstitial");
	}

	public static void ShowInterstitial()
	{
		Console.WriteLine("ad: show interstitial");
	}

	public static void RequestRewardedVideo()
	{
		Console.WriteLine("ad: request rewarded video");
	}

	public static void ShowRewardedVideo()
	{
		Console.WriteLine("ad: show rewarded video");
	}
}
