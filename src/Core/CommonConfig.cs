/*
 * Holds settings shared across the whole process. The static constructor fills GetServerUrl and
 * the five switches once, before the first member is used. The other URL fields are left null
 * here.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Addresses and switches. The first address and the switches come from Resources/settings.json;
/// the server addresses come from the server at loading.
/// </summary>
public static class CommonConfig
{
	public static string GetServerUrl;
	public static string ServerUrl;
	public static string WebSocketUrl;
	public static string AvatarUrl;
	public static string CdnUrl;
	public static string BackupCdnUrl;
	public static string ShareDownloadUrl;
	public static bool canSkipGuide;
	public static bool supportHotUpdater;
	public static bool testInputUserId;
	public static bool propertyTestLog;
	public static bool supportAutoLine;

	/// <summary>
	/// Runs once, on first access to the class. If the settings asset is missing or parses to null,
	/// an empty dictionary is used instead, so each value falls back to the default passed below.
	/// </summary>
	static CommonConfig()
	{
		var asset = Resources.Load<TextAsset>("settings");
		var settings = asset == null ? null : JsonParse.DeserializeObject<Dictionary<string, object>>(asset.text);
		settings = settings ?? new Dictionary<string, object>();
		GetServerUrl = settings.stringValue("GetServerUrl", string.Empty);
		canSkipGuide = settings.boolValue("canSkipGuide", false);
		supportHotUpdater = settings.boolValue("supportHotUpdater", false);
		testInputUserId = settings.boolValue("testInputUserId", false);
		propertyTestLog = settings.boolValue("propertyTestLog", false);
		supportAutoLine = settings.boolValue("supportAutoLine", false);
	}
}
