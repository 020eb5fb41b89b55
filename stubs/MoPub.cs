// Stand-in for the MoPub ad network's Android plug-in: no ads are fetched or shown. An interstitial
// request is answered loaded or failed on a later frame.
using System;
using UnityEngine;

public static class MoPubAndroid
{
	/// <summary>When set (by a test), requests fail as if the network had no ad to give.</summary>
	public static bool noFill;
	public static event Action<string> onInterstitialLoadedEvent;
	public static event Action<string> onInterstitialFailedEvent;
	/// <summary>How many interstitials were shown.</summary>
	public static int shown;

	public static void requestInterstitialAd(string adUnitId)
	{
		Engine.Later(() => (noFill ? onInterstitialFailedEvent : onInterstitialLoadedEvent)?.Invoke(adUnitId));
	}

	public static void showInterstitialAd(string adUnitId)
	{
		Debug.Log("MoPub shows " + adUnitId);
		shown++;
	}
}
