// Stand-ins for the ad and analytics services (AdMob, Unity Ads and Google Analytics plug-ins), not the
// services themselves: each call prints one line of what it was asked and reaches no network.
using System;

public class AdmobAd
{
	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool show)
	{
		Console.WriteLine("ad: AdMob interstitial loaded");
	}

	public void ShowInterstitialAd()
	{
		Console.WriteLine("ad: AdMob interstitial shown");
	}
}

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public void LoadAd()
	{
		Console.WriteLine("ad: next ad loaded");
	}
}

public static class UnityAdsHelper
{
	public static void ShowAd()
	{
		Console.WriteLine("ad: Unity video ad shown");
	}
}

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();

	public void LogScreen(string title)
	{
		Console.WriteLine("analytics: screen " + title);
	}
}
