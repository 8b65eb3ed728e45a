// Stands in for the MoPub ad SDK: banners and interstitials are requested and "shown" into a log (shownAds).
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
	public static readonly List<string> shownAds = new List<string> ();
	static readonly HashSet<string> loadedInterstitials = new HashSet<string> ();

	public static void showBanner (string adUnitId, bool shouldShow)
	{
		if (shouldShow)
			shownAds.Add ("banner " + adUnitId);
		Debug.Log ("MoPub banner " + adUnitId + (shouldShow ? " shown" : " hidden"));
	}

	public static void destroyBanner (string adUnitId) { Debug.Log ("MoPub banner " + adUnitId + " destroyed"); }

	public static void requestInterstitialAd (string adUnitId, string keywords)
	{
		// A request counts as loaded at once here, unlike MoPub, which loads the ad over the
		// network and reports the result through its events.
		loadedInterstitials.Add (adUnitId);
		Debug.Log ("MoPub interstitial " + adUnitId + " requested");
	}

	public static void showInterstitialAd (string adUnitId)
	{
		if (!loadedInterstitials.Remove (adUnitId))
			return;
		shownAds.Add ("interstitial " + adUnitId);
		Debug.Log ("MoPub interstitial " + adUnitId + " shown");
	}
}
