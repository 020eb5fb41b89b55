/*
 * Starts an analytics session in Awake for the first instance only, starts one again each time the
 * application resumes, and ends the session on quit.
 */
using UnityEngine;

[System.Serializable]
public class FlurryOperations : MonoBehaviour
{
	public static FlurryOperations instance = null;
	
	public void Awake()
	{
	    if(instance) print("Only one instance of the FlurryOperations script in a scene is allowed");
	    else
	    {
	        instance = this;
	        print("=== Flury Initializing... ===");
	    	FlurryAndroid.onStartSession(Configuration.FLURRY_ANDROID_KEY, false, false);
	    }
	}
	
	public void OnApplicationPause( bool pause )
    {
    	// Pausing does nothing here; only resuming starts a session.
    	if( pause ) return;
    	FlurryAndroid.onStartSession(Configuration.FLURRY_ANDROID_KEY, false, false);
    }
    
    public void OnApplicationQuit()
    {
        FlurryAndroid.onEndSession();
    }
}
