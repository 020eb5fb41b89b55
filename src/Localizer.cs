/*
 * Parses the XML once, in the Awake of the first instance, into a static table keyed by language
 * code and then by key, which getString reads from anywhere. A second instance only prints a
 * warning and loads nothing.
 */
using System.Collections;
using System.Xml;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Localizer : MonoBehaviour
{
	[System.NonSerialized]
	public static Localizer instance;
	/// <summary>
	/// Strings by language code, then by key.
	/// </summary>
	private static Hashtable STRINGS = new Hash();
	public TextAsset xmlData;

	public virtual void Awake()
	{
		if(instance) print("Only one instance of the Localizer script in a scene is allowed");
		else {
			instance = this;
			loadLocalXml();
		}
	}

	private void loadLocalXml()
	{
		var doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(xmlData.text);
		var strings = new Hashtable();
		foreach (XmlNode language in doc.SelectNodes("strings/language"))
		{
			var texts = new Hashtable();
			foreach (XmlNode text in language.SelectNodes("string"))
				texts[text.Attributes["key"].Value] = text.InnerText;
			strings[language.Attributes["code"].Value] = texts;
		}
		STRINGS = strings;
	}

	/// <summary>
	/// The string in the device language, else in English, with {0}, {1}… replaced by args in order.
	/// </summary>
	public static string getString(string key, Array args)
	{
		var texts = STRINGS[Configuration.getCountryId(Application.systemLanguage)] as Hashtable;
		var result = (texts != null && texts.ContainsKey(key) ? texts[key] : (STRINGS["en"] as Hashtable)[key]) as string;
		// For the text "{0} of {1}" and args [3, 10], the result is "3 of 10".
		for(int i = 0; i < args.Count; i++)
			result = result.Replace("{" + i + "}", "" + args[i]);
		return result;
	}
}
