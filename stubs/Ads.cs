// Stand-ins for the two ad services, AdMob (AdManager) and HeyZap (HeyZapAdscCall): no ad is shown,
// each request prints an [ad] line.
using System;

public class AdManager
{
	static AdManager instance;

	public static AdManager Instance { get { return instance ?? (instance = new AdManager ()); } }

	public void ShowAdMobInterstitial ()
	{
		Console.WriteLine ("[ad] AdMob interstitial");
	}
}

public class HeyZapAdscCall
{
	static HeyZapAdscCall instance;

	public static HeyZapAdscCall Instance { get { return instance ?? (instance = new HeyZapAdscCall ()); } }

	public void ShowHeyzapInterstitialAd ()
	{
		Console.WriteLine ("[ad] HeyZap interstitial");
	}
}
