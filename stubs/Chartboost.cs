// Stand-in for the Chartboost ad network's Android plug-in: no ads are fetched or shown. A cache request
// is answered on a later frame through ChartboostAndroidManager's events, as the SDK answers.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ChartboostAndroid
{
	/// <summary>When set (by a test), cache requests fail as if the network had no ad to give.</summary>
	public static bool noFill;
	static readonly HashSet<string> cached = new HashSet<string>();

	/// <summary>A new session starts with nothing cached.</summary>
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
	{
		Debug.Log("Chartboost init " + appId);
		cached.Clear();
	}

	public static void cacheInterstitial(string location)
	{
		Engine.Later(() =>
		{
			if (!noFill) cached.Add(location);
			ChartboostAndroidManager.cacheAnswered(location, !noFill);
		});
	}

	public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

	/// <summary>Uses up the cached ad; the show and its end are reported on a later frame.</summary>
	public static void showInterstitial(string location)
	{
		if (!cached.Remove(location)) return;
		Engine.Later(() => ChartboostAndroidManager.shown(location));
	}
}

public static class ChartboostAndroidManager
{
	public static event Action<string> didCacheInterstitialEvent;
	public static event Action<string> didFailToCacheInterstitialEvent;
	public static event Action<string> didShowInterstitialEvent;
	public static event Action<string> didFinishInterstitialEvent;

	internal static void cacheAnswered(string location, bool cachedAd)
	{
		(cachedAd ? didCacheInterstitialEvent : didFailToCacheInterstitialEvent)?.Invoke(location);
	}

	internal static void shown(string location)
	{
		didShowInterstitialEvent?.Invoke(location);
		didFinishInterstitialEvent?.Invoke("closed");
	}
}
