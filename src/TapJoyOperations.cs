/*
 * The first Awake stores the static instance, turns plugin logging off, subscribes to the connect
 * success and failure events, and requests a connection with values from Configuration. OnDestroy
 * removes the same handlers.
 */
using System;
using UnityEngine;
using UnityAndroid;

[Serializable]
public class TapJoyOperations : MonoBehaviour
{
    [NonSerialized]
    public static TapJoyOperations instance;

	public virtual void Awake()
	{
		if(instance)
			print ("Only one instance of the TapJoyOperations script in a scene is allowed");
		else
		{
			instance = this;
			TapjoyPlugin.EnableLogging(false);
			TapjoyPlugin.connectCallSucceeded += TapjoyConnectSuccess;
			TapjoyPlugin.connectCallFailed += TapjoyConnectFail;

			// The JVM thread attach runs on device only, before the connect request.
			if(!Application.isEditor)
				JavaVM.AttachCurrentThread();
			TapjoyPlugin.RequestTapjoyConnect(Configuration.TAPJOY_ANDROID_ID, Configuration.TAPJOY_ANDROID_SECRET);
		}
	}

    void destroyMessagePopupTapJoy()
    {
		PopupManager.instance.clearMessages();
    }

	public virtual void TapjoyConnectSuccess()
	{
		print ("TapjoyConnectSuccess");
	}

	public virtual void TapjoyConnectFail() 
	{
		print ("TapjoyConnectFail");
	}

	public virtual void OnDestroy() 
	{
		TapjoyPlugin.connectCallSucceeded -= TapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= TapjoyConnectFail;
	}
}
