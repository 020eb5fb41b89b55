/*
 * Drives interstitial ads through MoPubAndroid. initializeAds subscribes to the load callbacks and
 * requests an ad, the callbacks record in adState whether an ad is ready, and showInterstitial
 * shows an ad only in the cached state. OnDestroy removes the handlers. A second instance stays in
 * the scene but is not stored in instance.
 */
using UnityEngine;

[System.Serializable]
public class MoPubOperations : MonoBehaviour
{
	static public MoPubOperations instance;
	public AD_STATE adState = AD_STATE.NOT_INITIALIZED;

	public void Awake()
	{
	    if(instance) print("Only one instance of the MoPubOperations script in a scene is allowed");
	    else  instance = this;
	}

	public void initializeAds()
	{
		print("MOPUB initialize!");
		MoPubAndroid.onInterstitialLoadedEvent += onInterstitialLoaded;
		MoPubAndroid.onInterstitialFailedEvent += onInterstitialFailed;
		MoPubAndroid.requestInterstitialAd(Configuration.MOPUB_PHONE_INTERSTIT_ID);
		// A later load callback replaces it with SUCCESS_CACHED or ERROR_CACHED.
		adState = AD_STATE.SUCCESS_INITIALIZE;
	}

	/// <summary>
	/// Returns true only when a loaded ad was shown; either way another ad is requested.
	/// </summary>
	public bool showInterstitial()
	{
		// Until the first load answer arrives, adState is SUCCESS_INITIALIZE, so a call made then
		// shows nothing and returns false.
		bool adShownSuccess = adState == AD_STATE.SUCCESS_CACHED;
		if(adShownSuccess)
			MoPubAndroid.showInterstitialAd(Configuration.MOPUB_PHONE_INTERSTIT_ID);
		MoPubAndroid.requestInterstitialAd(Configuration.MOPUB_PHONE_INTERSTIT_ID);
		return adShownSuccess;
	}

	public void onInterstitialLoaded(string adUnitId)
	{
		adState = AD_STATE.SUCCESS_CACHED;
		print("MoPub ================================== interstitial loaded: " + adUnitId);
	}

	public void onInterstitialFailed(string adUnitId)
	{
		adState = AD_STATE.ERROR_CACHED;
		print("MoPub ================================== interstitial failed: " + adUnitId);
	}

	public void OnDestroy()
	{
		MoPubAndroid.onInterstitialLoadedEvent -= onInterstitialLoaded;
		MoPubAndroid.onInterstitialFailedEvent -= onInterstitialFailed;
	}
}
