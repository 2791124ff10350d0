// Stand-in for the ad network's Unity plug-in (HeyzapAds, HZInterstitialAd): prints what it is asked and shows no ad.
using UnityEngine;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) { Debug.Log("[ads] start " + publisherId); }
}

public class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("[ads] interstitial " + tag); }
}
