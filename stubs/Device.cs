// Stand-ins for the Android device helpers: the share sheet (NativeShareAndroid) and the system language
// (AndroidJavaUtils), which is the engine stand-in's Application.systemLanguage.
using UnityEngine;

public static class NativeShareAndroid
{
	public static string lastTitle, lastText;

	public static void ShareText(string title, string text)
	{
		Debug.Log("Share: " + title + ": " + text);
		lastTitle = title;
		lastText = text;
	}
}

public static class AndroidJavaUtils
{
	public static SystemLanguage GetApplicationSystemLanguage() { return Application.systemLanguage; }
}
