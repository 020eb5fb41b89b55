/*
 * Holds the game's fixed settings as static fields and its saved player settings as static
 * accessor pairs. Each pair shares one PlayerPrefs key. The overload without a value reads the key
 * with a default and writes the result straight back, so the key exists after the first read. The
 * overload with a value only stores it. Boolean keys go through PlayerPrefsProxy, and integer and
 * string keys go through PlayerPrefs directly. Per-puzzle keys are the puzzle name, an underscore
 * and a suffix.
 */
using UnityEngine;

[System.Serializable]
public class Configuration : MonoBehaviour
{	
   	//ZoneCoefficients
   	public static float STARS_MULTIPLIER_BRONZE = 3.3f;
   	public static float STARS_MULTIPLIER_SILVER = 4.4f;
   	public static float STARS_MULTIPLIER_GOLD = 5.1f;
   		
   	public static float POINTS_COEF_1 = 116;
   	public static float POINTS_COEF_2 = 10000;
   	public static float POINTS_COEF_3 = 10;
   	
   	//GLOBAL CONSTANTS	
   	public static string APP_NAME = "Snake Walk";
   	public static string BUNDLE_INDENTIFIER = "com.velsato.snakewalk.playwhack";
   	public static string APP_VERSION = "1.1"; 
   	/// <summary>
   	/// Built from the bundle identifier once, when the static fields are initialised, so assigning
   	/// BUNDLE_INDENTIFIER later at runtime leaves this link unchanged.
   	/// </summary>
   	public static string GOOGLE_LINK = "https://play.google.com/store/apps/details?id=" + BUNDLE_INDENTIFIER;
   	public static string MEDIATION_URL_GOOGLE = "http://mobile.example/ultimate/ad-configuration/google/com.velsato.snakewalk.playwhack?version=7";
   	
   	//CHARTBLOCK 	
	public static string CHARBOOST_GOOGLE_ID = "YOUR_CHARTBOOST_APP_ID";
   	public static string CHARBOOST_GOOGLE_SIG = "YOUR_CHARTBOOST_APP_SIGNATURE";
   	   	
   	//MOPUB 
   	public static string MOPUB_PHONE_BANNER_ID = "YOUR_MOPUB_PHONE_BANNER_ID";
   	public static string MOPUB_PHONE_INTERSTIT_ID = "YOUR_MOPUB_PHONE_INTERSTITIAL_ID";
   	   	
   	public static string MOPUB_TABLET_BANNER_ID = "YOUR_MOPUB_TABLET_BANNER_ID";
   	public static string MOPUB_TABLET_INTERSTIT_ID = "YOUR_MOPUB_TABLET_INTERSTITIAL_ID";
   	
   		
   	//FLURRY
	public static string FLURRY_ANDROID_KEY = "YOUR_FLURRY_API_KEY";
	
	//TAPJOY
	public static string TAPJOY_ANDROID_ID = "YOUR_TAPJOY_APP_ID";
	public static string TAPJOY_ANDROID_SECRET = "YOUR_TAPJOY_SECRET_KEY";
	
	//LANGUAGE BLOCK (ISO language COUNTRY)
	public static string getCountryId(SystemLanguage country)
	{
		// Maps the device language to a short code. Any language without a case leaves this null,
		// while SystemLanguage.Unknown gives "none" instead.
		string xres = null;
		switch(country)
		{
			case SystemLanguage.Afrikaans:
				xres =  "af";
				break;
				
			case SystemLanguage.Arabic:
				xres =  "ar";
				break;
				
			case SystemLanguage.Basque:
				xres =  "eu";
				break;
				
			case SystemLanguage.Belarusian:
				xres = "be";
				break;
			
			case SystemLanguage.Bulgarian:
				xres = "bg";
				break;
				
			case SystemLanguage.Catalan:
				xres = "ca";
				break;
				
			case SystemLanguage.Chinese:
				xres = "zh";
				break;
				
			case SystemLanguage.Czech:
				xres = "cs";
				break;
				
			case SystemLanguage.Danish:
				xres = "da";
				break;
				
			case SystemLanguage.Dutch:
				xres = "nl";
				break;
			
			case SystemLanguage.English:
				xres = "en";
				break;
				
			case SystemLanguage.Estonian:
				xres = "et";
				break;
				
			case SystemLanguage.Faroese:
				xres = "fo";
				break;
							
			case SystemLanguage.Finnish:
				xres = "fi";
				break;
			
			case SystemLanguage.French:
				xres = "fr";
				break;
				
			case SystemLanguage.German:
				xres = "de";
				break;
				
			case SystemLanguage.Greek:
				xres = "el";
				break;
			
			case SystemLanguage.Hebrew:
				xres = "he";
				break;
			
			case SystemLanguage.Hugarian:
				xres = "hu";
				break;
				
			case SystemLanguage.Icelandic:
				xres = "is";
				break;
				
			case SystemLanguage.Indonesian:
				xres = "id";
				break;
			
			case SystemLanguage.Italian:
				xres = "it";
				break;
			
			case SystemLanguage.Japanese:
				xres = "ja";
				break;
			
			case SystemLanguage.Korean:
				xres = "ko";
				break;
			
			case SystemLanguage.Latvian:
				xres = "lv";
				break;
			
			case SystemLanguage.Lithuanian:
				xres = "lt";
				break;
				
			case SystemLanguage.Norwegian:
				xres = "no";
				break;
			
			case SystemLanguage.Polish:
				xres = "pl";
				break;
			
			case SystemLanguage.Portuguese:
				xres = "pt";
				break;
			
			case SystemLanguage.Romanian:
				xres = "ro";
				break;
			
			case SystemLanguage.Russian:
				xres = "ru";
				break;
			
			case SystemLanguage.SerboCroatian:
				xres = "sr";
				break;
			
			case SystemLanguage.Slovak:
				xres = "sk";
				break;
			
			case SystemLanguage.Slovenian:
				xres = "sl";
				break;
			
			case SystemLanguage.Spanish:
				xres = "es";
				break;
				
			case SystemLanguage.Swedish:
				xres = "sv";
				break;
			
			case SystemLanguage.Thai:
				xres = "th";
				break;
			
			case SystemLanguage.Turkish:
				xres = "tr";
				break;
			
			case SystemLanguage.Ukrainian:
				xres = "uk";
				break;
				
			case SystemLanguage.Unknown:
				xres = "none";
				break;
			
			case SystemLanguage.Vietnamese:
				xres = "vi";
				break;
				
			default:
				break;
		}
		return xres;
	}	
	
   	//SOUND BLOCK
   	public static bool soundIsOn()
	{
		// Sound counts as on when the key has never been saved.
		bool result = PlayerPrefsProxy.GetBool("soundIsOn",true);
		PlayerPrefsProxy.SetBool("soundIsOn", result);
		return result;
	}
	
	public static void soundIsOn(bool value)
	{
		PlayerPrefsProxy.SetBool("soundIsOn", value); 
	}
   	
   	//APP LAUNCH COUNTER BLOCK
   	public static int appLaunchCounter()
   	{
   		// Neither overload increments the counter. Counting a launch takes a read followed by a
   		// write of that value plus one.
   		int result = PlayerPrefs.GetInt("appLaunchCount",0);
		PlayerPrefs.SetInt("appLaunchCount", result);
		return result;
	}
	
	public static void appLaunchCounter(int value)
	{
		PlayerPrefs.SetInt("appLaunchCount", value); 
	}
   	
   	//LAST SCENE BLOCK
   	public static string lastScene()
   	{
   		// With nothing saved, a read returns Scenes.THE_FIRST and stores it as the last scene.
   		string result = PlayerPrefs.GetString("lastScene", Scenes.THE_FIRST);
		PlayerPrefs.SetString("lastScene", result);
		return result;
	}
	
	public static void lastScene(string value)
	{
		PlayerPrefs.SetString("lastScene", value); 
	}
   	
   	//POINTS FOR PUZZLE
   	public static int pointsForPuzzle(string puzzle)
	{
		// Example: puzzle "p1" reads and writes the key "p1_points", so both overloads must get
		// the same name string to share one value.
		string prefName = puzzle + "_" + "points";
   		int result = PlayerPrefs.GetInt(prefName, 0);
		PlayerPrefs.SetInt(prefName, result);
		return result;
	}
	
	public static void pointsForPuzzle(string puzzle, int value)
	{
		string prefName = puzzle + "_" + "points";
		PlayerPrefs.SetInt(prefName, value);
	}
	//END POINTS FOR PUZZLE BLOCK
	
	//RESULT OF PUZZLE
	public static int resultForPuzzle(string puzzle)
	{
		// Same key scheme with the suffix "result", e.g. "p1_result", kept apart from the points
		// key of the same puzzle.
		string prefName = puzzle + "_" + "result";
   		int result = PlayerPrefs.GetInt(prefName, 0);
		PlayerPrefs.SetInt(prefName, result);
		return result;
	}
	
	public static void resultForPuzzle(string puzzle, int value)
	{
		string prefName = puzzle + "_" + "result";
		PlayerPrefs.SetInt(prefName, value);
	}
	//END RESULT OF PUZZLE
	
	//LOCKED
   	public static bool isPuzzleLocked(string puzzle)
	{
		// A puzzle counts as locked until false is saved for it, so a puzzle name never seen
		// before reads as locked and that true is stored.
		string prefName = puzzle + "_" + "locked";
   		bool result = PlayerPrefsProxy.GetBool(prefName, true);
   		PlayerPrefsProxy.SetBool(prefName, result);
		return result;
	}
	
	public static void isPuzzleLocked(string puzzle, bool value)
	{
		string prefName = puzzle + "_" + "locked";
		PlayerPrefsProxy.SetBool(prefName, value);
	}
	//END LOCKED BLOCK
	
	//LAST PLAYED PUZZLE INDEX BLOCK
	public static int lastPlayedPuzzleIndex()
	{
	    // The index reads as 0 when it has never been saved.
	    int result = PlayerPrefs.GetInt("lastPlayedPuzzleIndex", 0);
		PlayerPrefs.SetInt("lastPlayedPuzzleIndex", result);
		return result;
	}
	
	public static void lastPlayedPuzzleIndex(int value)
	{
	    PlayerPrefs.SetInt("lastPlayedPuzzleIndex", value);
	}
	    	
   	public static int adOccurrence()
   	{
   		// Both overloads use this one fixed key, and the value reads as 0 until something is
   		// saved.
   		string prefName = "adOccurrence";
   		int result = PlayerPrefs.GetInt(prefName, 0);
		PlayerPrefs.SetInt(prefName, result);
		return result;
	}
	
	public static void adOccurrence(int value)
	{
		string prefName = "adOccurrence";
		PlayerPrefs.SetInt(prefName, value);
	}
	
   //REMOVE ADS BLOCK
   	public static bool adsRemoved()
	{
		// Ads count as not removed until true is saved, and this read writes that false so the key
		// exists.
		bool result = PlayerPrefsProxy.GetBool("adsRemoved", false);
		PlayerPrefsProxy.SetBool("adsRemoved", result);
		return result;
	}
	
	public static void adsRemoved(bool value)
	{
		PlayerPrefsProxy.SetBool("adsRemoved", value); 
	}
	//END REMOVE ADS BLOCK
}
