// Stands in for the IronSource ad SDK: no rewarded video is available unless a test's call makes one available;
// a shown video then plays to its end and raises the rewarded event once.
using System;
using UnityEngine;

public class IronSource
{
	public static readonly IronSource Agent = new IronSource ();

	static bool videoReady;

	/// <summary>A test's own call: the ad network has a rewarded video ready.</summary>
	public void MakeRewardedVideoAvailable () { videoReady = true; }

	public bool isRewardedVideoAvailable () { return videoReady; }

	public void showRewardedVideo ()
	{
		if (!videoReady)
			return;
		videoReady = false;
		Debug.Log ("Rewarded video shown to its end");
		IronSourceEvents.RaiseRewarded ();
	}
}

public static class IronSourceEvents
{
	public static event Action onRewardedVideoAdRewardedEvent;

	internal static void RaiseRewarded () { onRewardedVideoAdRewardedEvent?.Invoke (); }
}
