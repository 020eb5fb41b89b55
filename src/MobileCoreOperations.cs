/*
 * Keeps one scene-wide wrapper around a plugin object and forwards offerwall, widget and
 * slider-menu calls to it. The first Awake stores itself in the static field and builds the plugin
 * object. Later copies only print a message, so the forwarding methods rely on InitializeAds
 * having run on that instance. ShowAd counts calls through Configuration and tries the offerwall
 * on every fourth call. OnConfirmation clears adDisplayed whatever string it receives.
 */
using System;
using UnityEngine;
using UnityAndroid;

[Serializable]
public class MobileCoreOperations : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake in the scene and never cleared here, so a later copy finds it set and
    /// skips initialization.
    /// </summary>
    [NonSerialized]
    public static MobileCoreOperations instance;

    /// <summary>
    /// True only after ShowAd opened the offerwall; a skipped ShowAd or any OnConfirmation call
    /// sets it back to false.
    /// </summary>
    public bool adDisplayed = false;
    /// <summary>
    /// ShowAd goes on to the offerwall only when the stored counter is a multiple of this value.
    /// </summary>
    int NUMBER_OF_CLICKS = 4;

    /// <summary>
    /// Created in InitializeAds; every forwarding method below calls through it.
    /// </summary>
    MobilecoreAndroid mCore;

    public virtual void Awake()
    {
        if(instance)
            print ("Only one instance of the MoPubOperations script in a scene is allowed");
        else{
            instance = this;
            InitializeAds();
        }
    }

    public virtual void InitializeAds()
    {
        print ("=== MobileCore Initializing");
        mCore = new MobilecoreAndroid(gameObject);
        mCore.AddOnOfferwallReadyListener(false);
        mCore.ShowOfferwallOnExit(true);
    }

    public virtual void ShowAd()
    {
        // The counter is kept by Configuration, not by a field here, and is incremented before the
        // check, so with a stored 7 it becomes 8, 8 % 4 == 0, and the offerwall is tried.
        Configuration.adOccurrence(Configuration.adOccurrence() + 1);
        if(Configuration.adOccurrence() % NUMBER_OF_CLICKS != 0){
            adDisplayed = false;
            return;
        }
        
        // On a counted call with no offerwall ready, adDisplayed keeps whatever value it had and
        // nothing is shown.
        if(mCore.isOfferwallReady()) {
            mCore.ShowOfferwall();
            adDisplayed = true;
        } else {
            print("=== MobileCore : No Offerwall Available! ===");
        }
    }

    public virtual void CustomizeWidgetText(string widgetId, string textField, string text)
    {
        mCore.setWidgetTextProperty(widgetId, textField, text);
    }

    public virtual string GetWidgetText(string widgetId, string textField)
    {
        return mCore.getWidgetTextProperty(widgetId, textField);
    }

    public virtual void SetWidgetIcon(string widgetId , string iconName)
    { 
        mCore.setWidgetIconResource(widgetId, iconName);
    }

    public virtual void OpenSliderMenu(bool shouldAnimate)
    { 
        mCore.openSliderMenu(shouldAnimate);
    }

    public virtual void CloseSliderMenu(bool shouldAnimate)
    { 
        mCore.closeSliderMenu(shouldAnimate);
    }

    public virtual void ToggleSliderMenu(bool shouldAnimate)
    { 
        mCore.toggleSliderMenu(shouldAnimate);
    }

    public virtual void ShowWidget(string widgetId)
    { 
        mCore.showWidget(widgetId);
    }

    public virtual void HideWidget(string widgetId)
    { 
        mCore.hideWidget(widgetId);
    }

    public virtual void SetEmphasizedWidget(string widgetId)
    {
        mCore.setEmphasizedWidget(widgetId);
    }

    public virtual void OnConfirmation(string responseString)
    {
        switch(responseString)
        {
        	case "OFFERWALL_BACK":    print("===OFFERWALL BACK PRESSED===");break;
        	case "OFFERWALL_NO_CONNECTION": print("===OFFERWALL NO CONNECTION===");break;
        	case "OFFERWALL_QUIT": print("===OFFERWALL QUIT===");break;
        }
        // Runs for any response string, including ones with no case above.
        adDisplayed = false;
    }

    public virtual void OnOfferWallReady()
    {
        print ("===OFFERWALL READY===");
    }

    public virtual void OnWidgetClick(string callbackId)
    {
        print("=== Slider Widget Click ===" + callbackId);
    }

    public virtual void OnApplicationPause(bool isPaused)
    {
        // The null check covers a copy whose Awake skipped InitializeAds; offers refresh only on
        // resume, not on pause.
        if(!isPaused && mCore != null)
        {
            mCore.RefreshOffers();
        }
    }
}
