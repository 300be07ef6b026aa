using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared helpers: the player's stored preferences (user defaults), localised strings, logs,
/// version compare and time stamps.
/// </summary>
public static class Common
{
	static Dictionary<string, object> _strings;
	static string _stringsLanguage;

	public const string LanguageKey = "language";

	public static void Log(object message)
	{
		Debug.Log(message);
	}

	/// <summary>
	/// Timing lines for profiling; printed only when the settings turn them on.
	/// </summary>
	public static void PropertyTestLog(string message)
	{
		if (CommonConfig.propertyTestLog)
		{
			Debug.Log(string.Format("{0:0.000} {1}", Time.realtimeSinceStartup, message));
		}
	}

	public static string StringFromUserDefaults(string key)
	{
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public static void SetStringToUserDefaults(string value, string key)
	{
		PlayerPrefs.SetString(key, value);
	}

	public static int IntegerFromUserDefaults(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public static void SetIntegerToUserDefaults(int value, string key)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static bool BoolFromUserDefaults(string key)
	{
		return PlayerPrefs.GetInt(key, 0) != 0;
	}

	public static void SetBoolToUserDefaults(bool value, string key)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static void ChangeGraphicsLayer(FairyGUI.DisplayObject displayObject, string layerName)
	{
		displayObject.sortingLayerName = layerName;
	}

	/// <summary>
	/// The player's language, "en" until one is chosen.
	/// </summary>
	public static string GetCurrentLanguage()
	{
		var language = StringFromUserDefaults(LanguageKey);
		return string.IsNullOrEmpty(language) ? "en" : language;
	}

	/// <summary>
	/// The text of the key in Resources/Localization/(language).json. A missing key gives the key
	/// itself when useKeyIfMissing, else an empty string.
	/// </summary>
	public static string LocalizedStringForKey(string key, bool useKeyIfMissing = true)
	{
		var language = GetCurrentLanguage();
		if (_strings == null || _stringsLanguage != language)
		{
			var asset = Resources.Load<TextAsset>("Localization/" + language) ?? Resources.Load<TextAsset>("Localization/en");
			_strings = asset == null ? new Dictionary<string, object>() : JsonParse.DeserializeObject<Dictionary<string, object>>(asset.text);
			_stringsLanguage = language;
		}
		object text;
		if (_strings.TryGetValue(key, out text))
		{
			return ObjectConvert.toString(text);
		}
		return useKeyIfMissing ? key : string.Empty;
	}

	/// <summary>
	/// True when version a is above version b, compared number by number ("0.10.0" is above "0.9.1").
	/// </summary>
	public static bool compareAppVersionMore(string a, string b)
	{
		var partsA = a.Split('.');
		var partsB = b.Split('.');
		for (int i = 0; i < Math.Max(partsA.Length, partsB.Length); i++)
		{
			int numberA = i < partsA.Length ? ObjectConvert.toInt(partsA[i], 0) : 0;
			int numberB = i < partsB.Length ? ObjectConvert.toInt(partsB[i], 0) : 0;
			if (numberA != numberB)
			{
				return numberA > numberB;
			}
		}
		return false;
	}

	/// <summary>
	/// Seconds from origin to time.
	/// </summary>
	public static double DateTimeToGreenwichTimestampToDouble(DateTime time, DateTime origin)
	{
		return (time - origin).TotalSeconds;
	}
}
