/*
 * Wraps the Android interstitial ad SDK in one scene instance: Awake keeps the first instance in
 * the static field, initializeAds starts the SDK, hooks the manager's static events and asks for
 * an ad to be cached, and showInterstitial shows a cached ad. The cache callbacks then move
 * adState from SUCCESS_INITIALIZE to SUCCESS_CACHED or ERROR_CACHED.
 */
using UnityEngine;

[System.Serializable]
public class ChartBoostOperations : MonoBehaviour
{
	static public ChartBoostOperations instance;
	public AD_STATE adState;
	private bool initShown;
	/// <summary>
	/// Placement name used by every cache, check and show call; the constructor sets it to
	/// "Default".
	/// </summary>
	private string adLocation;
	
	public ChartBoostOperations() {
		adState = AD_STATE.NOT_INITIALIZED;
		adLocation = "Default";
	}
	
	public void Awake()
	{
	    if(instance) print("Only one instance of the ChartboostOperations script in a scene is allowed");
	    else  instance = this;
	}
	
	public void initializeAds()
	{
		print("CHARBOOST initialize!");
		ChartboostAndroid.init(Configuration.CHARBOOST_GOOGLE_ID, Configuration.CHARBOOST_GOOGLE_SIG, true);
        
    	// The handlers are attached before the first cache request so that its result reaches
    	// adState.
    	ChartboostAndroidManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
        ChartboostAndroidManager.didFailToCacheInterstitialEvent += didFailToCacheInterstitialEvent;
		ChartboostAndroidManager.didFinishInterstitialEvent += onAndroidDidFinishInterstitialEvent;
		ChartboostAndroidManager.didShowInterstitialEvent += onAndroidDidShowInterstitialEvent;
		
		ChartboostAndroid.cacheInterstitial(adLocation);
    	
    	// Set as soon as these calls return, before any cache callback; a later callback replaces
    	// it.
    	adState = AD_STATE.SUCCESS_INITIALIZE;
	}
	
	/// <summary>
	/// Returns true only when an ad was already cached and has been shown. Both branches request a
	/// new cache so that a later call can find an ad ready.
	/// </summary>
	public bool showInterstitial()
    {
    	print("Chartboost ================================== showInterstitial: ");
		bool adShownSuccess = false;
    	
    	if(ChartboostAndroid.hasCachedInterstitial(adLocation)) {
    		adShownSuccess = true;
    		ChartboostAndroid.showInterstitial(adLocation);
    		ChartboostAndroid.cacheInterstitial(adLocation);
    	} else {
    		ChartboostAndroid.cacheInterstitial(adLocation);
    	}
    	
    	return adShownSuccess;
    }
    
    public void didCacheInterstitialEvent(string location)
    {
    	adState = AD_STATE.SUCCESS_CACHED;
		print("Chartboost ================================== CHARTBOOST cached: " + location);
    }
    
    public void didFailToCacheInterstitialEvent(string location)
    {
		print("Chartboost ================================== didFailToCacheInterstitialEvent(" + location + ")");
		adState = AD_STATE.ERROR_CACHED;
    }
	
	public void onAndroidDidFinishInterstitialEvent(string reason)
	{
	}
	
	public void onAndroidDidShowInterstitialEvent(string param)
	{
	}
	
	public void OnDestroy()
    {
        // The manager events are static, so the handlers stay attached to them until they are
        // removed here.
        ChartboostAndroidManager.didCacheInterstitialEvent -= didCacheInterstitialEvent;
        ChartboostAndroidManager.didFailToCacheInterstitialEvent -= didFailToCacheInterstitialEvent;
		ChartboostAndroidManager.didFinishInterstitialEvent -= onAndroidDidFinishInterstitialEvent;
		ChartboostAndroidManager.didShowInterstitialEvent -= onAndroidDidShowInterstitialEvent;
    }
}
