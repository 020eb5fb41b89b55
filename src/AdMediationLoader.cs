/*
 * Loads the ad-provider configuration as XML and copies it into AdsManager's static settings. When
 * USING_LOCAL_XML is false, loadPuzzleDataXML downloads the XML and falls back to the bundled
 * xmlData if the request reports an error. When the flag is true, it reads xmlData directly. Both
 * paths end in parseData, which rebuilds the provider list, shares it with AdsManager and reads
 * the optional options. parseData then calls setupAdProviders, so provider SDKs are only
 * initialized after ADS_ENABLED has been read. loadPuzzleDataXML is a coroutine, so it must be
 * started with StartCoroutine for the download to be awaited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class AdMediationLoader : MonoBehaviour
{

	/// <summary>
	/// Static, so one setting applies to every loader instance.
	/// </summary>
	[NonSerialized]
	public static bool USING_LOCAL_XML = false;

	/// <summary>
	/// Must be assigned, because loadLocalXml reads its text with no null check.
	/// </summary>
	public TextAsset xmlData;
	public List<AdProviderObject> adProvidersList;

	public virtual IEnumerator loadPuzzleDataXML()
	{
		if(USING_LOCAL_XML) {
			loadLocalXml();
		} else {
			var url = string.Empty;
			// The culture parameter is joined with "&", so it extends whatever query string the
			// base URL already carries.
			url = Configuration.MEDIATION_URL_GOOGLE + "&" + "culture=" + Configuration.getCountryId (AndroidJavaUtils.GetApplicationSystemLanguage ());

			WWW www = new WWW(url);
			yield return (object)www;

			// Only a request error falls back to the local XML; a response that is not valid XML
			// makes LoadXml throw instead.
			if (www.error == null) {
				XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(www.text); // load the file.
				parseData(xmlDoc);
			}
			else {
				Debug.Log("ERROR: " + www.error);
				loadLocalXml();
			}
		}
	}

	private void loadLocalXml()
	{
		var go = this;
		var xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(this.xmlData.text); // load the file.
		go.parseData(xmlDoc);
	}

	private void parseData(XmlDocument xmlDoc)
	{
		var go = this;
		// A new list is built on every parse, so loading again replaces the providers rather than
		// adding to them.
		go.adProvidersList = new List<AdProviderObject>();
		
		string providerName = null;
		int showRate = 0;
		bool englishOnly = false;
		bool firstProvider = false;
		
		var adProviders = ((XmlNode)xmlDoc).SelectSingleNode("config/adProviders");
		
		XmlNode adProvider;
		IEnumerator providerEnumerator = UnityRuntimeServices.GetEnumerator(adProviders);
		while (providerEnumerator.MoveNext())
		{
			adProvider = (providerEnumerator.Current as XmlNode);
			// Each provider needs name and percent nodes; without them, or with a non-numeric
			// percent, this loop throws. Names are lowercased to match the lowercase switch cases.
			providerName = adProvider.SelectSingleNode("name").InnerText.ToLower();
			showRate = int.Parse(adProvider.SelectSingleNode("percent").InnerText);
			
			// englishOnly and firstProvider are optional and default to false; bool.Parse accepts
			// "true" in any letter case.
			if(RuntimeServices.EqualityOperator(adProvider.SelectSingleNode("englishOnly"), null) == false) {
				englishOnly = bool.Parse(adProvider.SelectSingleNode("englishOnly").InnerText);			
			} else {
				englishOnly = false;
			}
			
			if(RuntimeServices.EqualityOperator(adProvider.SelectSingleNode("firstProvider"), null) == false) {
				firstProvider = bool.Parse(adProvider.SelectSingleNode("firstProvider").InnerText);			
			} else {
				firstProvider = false;
			}
			
			go.adProvidersList.Add(new AdProviderObject(providerName, showRate, englishOnly, firstProvider));
		}
		
		// AdsManager receives this same list object, so show counts kept in each AdProviderObject
		// are visible to AdsManager.
		AdsManager.AD_PROVIDERS_LIST = go.adProvidersList;
		
	
		var options = ((XmlNode)xmlDoc).SelectSingleNode("config/options");
	
		// A missing enableAds or numberOfClicks node leaves AdsManager's current value unchanged,
		// but the options node itself must exist.
		if(RuntimeServices.EqualityOperator(options.SelectSingleNode("enableAds"), null) == false) {
			AdsManager.ADS_ENABLED = bool.Parse(options.SelectSingleNode("enableAds").InnerText);			
		}
	
		if(RuntimeServices.EqualityOperator(options.SelectSingleNode("numberOfClicks"), null) == false) {
			AdsManager.NUMBER_OF_CLICKS = int.Parse(options.SelectSingleNode("numberOfClicks").InnerText);			
		}
		
		go.setupAdProviders();
	}

	private void setupAdProviders()
	{
		if (AdsManager.ADS_ENABLED)
		{
			AdProviderObject provider = null;
			for(int i=0; i<AdsManager.AD_PROVIDERS_LIST.Count; i++) {
				provider = (AdsManager.AD_PROVIDERS_LIST[i] as AdProviderObject);
				
				// Only chartboost and mopub run an initialization call; the other names are
				// accepted and do nothing here.
				switch(provider.getProviderName()) 						{
				case ("revmob"):
					break;
				case ("chartboost"):
					ChartBoostOperations.instance.initializeAds();
					break;
				case ("flurry"):
					break;
				case ("nativex"):
					break;
				case ("mopub"):
					MoPubOperations.instance.initializeAds();
					break;
				default:
					break;
				}
			}
		}
	}
}
