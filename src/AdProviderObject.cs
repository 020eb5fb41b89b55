/*
 * Holds one ad provider's settings and forwards state queries and show requests to that provider's
 * SDK wrapper. Only "chartboost" and "mopub" map to real calls; any other name reports
 * default(AD_STATE) and never shows an ad. processValue counts successful shows and feeds the
 * weighting in AdsManager. DuplicateObject copies every field, including that count.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class AdProviderObject
{

	private string adProviderName;
	private bool englishOnly;
	private int showRate;
	/// <summary>
	/// Changed only by setProcessValue and by a successful showAd.
	/// </summary>
	private int processValue = 0;
	private bool firstProvider;

	public AdProviderObject(string _adProviderName, int _showRate, bool _englishOnly, bool _firstProvider)
	{
		adProviderName = _adProviderName;
		englishOnly = _englishOnly;
		showRate = _showRate;
		firstProvider = _firstProvider;
	}

	public virtual string getProviderName()
	{
		return adProviderName;
	}

	public virtual bool getEnglishOnly()
	{
		return englishOnly;
	}

	public virtual int getShowRate()
	{
		return showRate;
	}

	public virtual int getProcessValue()
	{
		return processValue;
	}

	public virtual void setProcessValue(int pv)
	{
		processValue = pv;
	}

	public virtual bool getFirstProvider()
	{
		return firstProvider;
	}

	/// <summary>
	/// Unmatched names return default(AD_STATE), which is the enum's zero member.
	/// </summary>
	public virtual AD_STATE getAdState()
	{
		var cbAdState = default(AD_STATE);
		switch( adProviderName )
		{
		case "revmob":
			break;
		case "chartboost":
			cbAdState = ChartBoostOperations.instance.adState;
			break;
		case "flurry":
			break;
		case "nativex":
			break;
		case "mopub":
			cbAdState = MoPubOperations.instance.adState;
			break;
		}
		return cbAdState;
	}

	public virtual bool showAd()
	{
		bool status = false;

		Builtins.print ("SHOW AD " + adProviderName + ", englishOnly: " + englishOnly + ", Application.systemLanguage: " + Application.systemLanguage );
		// An English-only provider refuses on a device with any other system language, returning
		// false and leaving the count unchanged.
		if (englishOnly && Application.systemLanguage != SystemLanguage.English) {
			Builtins.print("this adNetwork requires English lang. of your device.");
			return status;
		}
		
		switch(adProviderName) 						{
		case ("revmob"):
			Builtins.print("REVMOB showAd()");
			break;
		case ("chartboost"):
			Builtins.print ("CHARTBOOST showAd()");
			status = ChartBoostOperations.instance.showInterstitial();
			break;
		case ("flurry"):
			Builtins.print ("FLURRY showAd()");
			break;
		case ("nativex"):
			Builtins.print ("NATIVEX showAd()");
			break;
		case ("mopub"):
			Builtins.print("MOPUB showing interstitial.");
			status = MoPubOperations.instance.showInterstitial();
			break;
		}
		
		// Only a show that the SDK reports as successful raises the count.
		if(status == true) {
			processValue++;
		}

		return status;
	}

	/// <summary>
	/// Gives AdsManager a working copy it can remove entries from without changing the shared list;
	/// the show count is carried over.
	/// </summary>
	public virtual AdProviderObject DuplicateObject()
	{
		var newObj = new AdProviderObject(adProviderName, showRate, englishOnly, firstProvider);
		newObj.setProcessValue(processValue);
		return newObj;
	}
}
