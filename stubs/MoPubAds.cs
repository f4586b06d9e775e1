// Stand-in for the MoPub ad service, which can't be had here: each call logs the ad it would show.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnGpEndId = "interstitial-on-game-end";

	public static void loadAd(string adUnitId) { Debug.Log("MoPub: load ad " + adUnitId); }
	public static void showAd(string adUnitId) { Debug.Log("MoPub: show ad " + adUnitId); }
	public static void showBanner() { Debug.Log("MoPub: show banner"); }
	public static void hideBanner() { Debug.Log("MoPub: hide banner"); }
}
