/*
 * Stores booleans in PlayerPrefs as 1 or 0, and one overload returns a caller-given default for
 * absent keys.
 */
using System;
using UnityEngine;
using UnityAndroid;

[Serializable]
public class PlayerPrefsProxy : MonoBehaviour
{
	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, (value) ? 1 : 0);
	}
	
	public static bool GetBool(string key)
	{
		// Only a stored 1 counts as true, so an absent key reads as false.
		if (PlayerPrefs.GetInt(key) == 1)
			return true;
		
		return false;
	}
	
	public static bool GetBool(string key, bool defaultValue)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return defaultValue;
		}
		
		return GetBool(key);
	}
}
