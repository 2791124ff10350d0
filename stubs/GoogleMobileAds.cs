// Stand-in for the mobile ads plug-in's component on the object "GoogleMobileAdsObj": prints the message it answers and shows no ad.
using UnityEngine;

public class GoogleMobileAds : MonoBehaviour
{
	void ShowInterstitial() { print("[ads] Google Mobile Ads interstitial"); }
}
