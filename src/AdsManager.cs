using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class AdsManager : MonoBehaviour
{
	[NonSerialized]
	public static bool ADS_ENABLED = false;

	[NonSerialized]
	public static int NUMBER_OF_CLICKS;

	[NonSerialized]
	public static List<AdProviderObject> AD_PROVIDERS_LIST;
	
	[NonSerialized]
	public static bool DID_SHOW_FIRST_AD;

	[NonSerialized]
	public static AdsManager instance;
	private float err;
	private float I_err;

	private float globalProcessValue = 0;

	// Use this for initialization
	public virtual void Awake()
	{
		if (!instance) { //just block something like reimplementing ads due to awake execution
			instance = this;
		} else {
			print ("Only one instance of the AdsManager script in a scene is allowed");
		}
	}

	public virtual void showAd()
	{
		showAd (false, false);
	}

	/// <summary>
	/// forceAd skips the click counter; ignoreAdsRemoved lets an ad show even after the player
	/// removed ads.
	/// </summary>
	public virtual void showAd(bool forceAd, bool ignoreAdsRemoved)
	{
		if(!ADS_ENABLED) return;
		
		//if we are not excluding ads_removed and ads are removed, do not show ad.
		if(!ignoreAdsRemoved && Configuration.adsRemoved()) return;
		
		//just like a timer. If forceAd is false, show ads after NUMBER_OF_CLICKS clicks.
		//This way puzzle level execution won't be spoiled.		
		if(!forceAd) {
			// Counter is persisted through Configuration, so the cadence carries across sessions.
			Configuration.adOccurrence(Configuration.adOccurrence() + 1);
		
			// With NUMBER_OF_CLICKS 3 an ad is tried on clicks 3, 6, 9; with 0 (or none given) on
			// every click.
			if(NUMBER_OF_CLICKS == 0 || Configuration.adOccurrence() % NUMBER_OF_CLICKS == 0) {
				chooseAdNetworkAndShowAd();
			}
		} else {
			chooseAdNetworkAndShowAd();
		}
	}

	/// <summary>
	/// First gives the firstProvider network one chance, then ranks all networks by pidValue and
	/// tries them highest first until one shows.
	/// </summary>
	private void chooseAdNetworkAndShowAd()
	{
		var firstProvider = true;
		var go = this;
		var adStateController = false;

		int index = 0;

		AdProviderObject provider = null;
		AD_STATE calledProviderState;

		//show first ad
		if(!DID_SHOW_FIRST_AD)
		{
			index = 0;
			for(; index<AD_PROVIDERS_LIST.Count; index++) {
				if((AD_PROVIDERS_LIST[index] as AdProviderObject).getFirstProvider() == firstProvider) {
					provider = (AD_PROVIDERS_LIST[index] as AdProviderObject);
					break;
				}
			}

			//if first_provider is not set in adData.xml, continue to script
			if(RuntimeServices.EqualityOperator(provider, null)) {
				DID_SHOW_FIRST_AD = true;
			} else {
				calledProviderState = provider.getAdState();
				
				//if Ad was cached		
				if(calledProviderState == AD_STATE.SUCCESS_CACHED)
				{
					adStateController = provider.showAd();
					DID_SHOW_FIRST_AD = true;
					if(adStateController)
					{
						globalProcessValue += 1;
						return;
					}
				}
				//if ad was not cached
				else 
				if(calledProviderState == AD_STATE.ERROR_CACHED) 
				{
					adStateController = false;
					DID_SHOW_FIRST_AD = true;
				}
				//if ad was not initialized 
				else 
				if(calledProviderState == AD_STATE.ERROR_INITIALIZE) 
				{
					adStateController = false;
					DID_SHOW_FIRST_AD = true;
				}
				//if ad is now being initialized
				else 
				if(calledProviderState == AD_STATE.SUCCESS_INITIALIZE) {
					adStateController = false;
					DID_SHOW_FIRST_AD = false;
					return;
				}
				//if ad is unavailable, stop here and try again next time.
				else 
				if(calledProviderState == AD_STATE.NOT_INITIALIZED) {
					adStateController = false;
					DID_SHOW_FIRST_AD = false;
					return;
				}
			}
		}

		var processValue_chart = 100000000;
		var slot = 0;

		float maxValue;
		float pidValue_new;

		var adProvidersList__dupe = new List<AdProviderObject>();
		var processValueList = new List<float> ();

		for(index=0; index<AD_PROVIDERS_LIST.Count; index++) {
			provider = (AD_PROVIDERS_LIST[index] as AdProviderObject);
			adProvidersList__dupe.Add(provider.DuplicateObject());

			// A zero showRate gets a very low score so that network is tried last.
			if(provider.getShowRate() == 0) {
				pidValue_new = -100000000;
			} else {
				// pidValue mutates err and I_err, so scores depend on the order providers are
				// evaluated.
				pidValue_new = go.pidValue(provider.getShowRate(), provider.getProcessValue());
			}
			
			processValueList.Add(pidValue_new);
			print ("\t\t" + index + ". adNetwork[" + provider.getProviderName() + "]: " + pidValue_new + ", (showRate: " + provider.getShowRate() + ", processValue: " + provider.getProcessValue() + ")");
		}

		//keep trying providers until an ad is shown or none is left
		while(adStateController == false && processValueList.Count > 0)
		{
			//select adNetwork store it on processValue_chart
			maxValue = Mathf.Max(processValueList.ToArray());
			// The first index holding the maximum wins, so ties favor earlier XML entries.
			for(index=0; index<processValueList.Count; index++) {
				if(maxValue == processValueList[index]) {
					processValue_chart = index;
					break;
				}
			}
			
			// Both lists are removed at the same index to stay aligned.
			processValueList.RemoveAt(processValue_chart);
			// Looks the network up by name in the live list so its show count is updated there,
			// not in the copy.
			adStateController = ShowAdFromNetwork(adProvidersList__dupe[processValue_chart].getProviderName());
			adProvidersList__dupe.RemoveAt(processValue_chart);

			//if showAd is successful, continue else, try to show ad.
			if(true == adStateController) {
				globalProcessValue += 1;
				break;
			} else {
				if(processValueList.Count == 0) {
					print("Tried to show ad from all available providers, but no ad is available.");
					return;
				}
			}
		}		
	}

	private bool ShowAdFromNetwork(string name)
	{
		int index = 0;
		bool status = false;

		for(; index<AD_PROVIDERS_LIST.Count; index++) {
			if((AD_PROVIDERS_LIST[index] as AdProviderObject).getProviderName() == name) {
				status = (AD_PROVIDERS_LIST[index] as AdProviderObject).showAd();
				break;
			}
		}

		return status;
	}

	private float pidValue(float showRate, float processValue)
	{
		float old_err = err;
		// Example: showRate 50, processValue 1, globalProcessValue 2 gives err 50 - 200 = -150.
		err = showRate - (processValue * globalProcessValue)* 100;
		float err_new = err;
		I_err += old_err;
		float D_err = err - old_err;
		// The integral term has weight 0, so I_err accumulates but has no effect on the score.
		float PID_err = 0.1f * err_new + 0 * I_err + 0.02f * D_err;

		return PID_err;
	}
}
