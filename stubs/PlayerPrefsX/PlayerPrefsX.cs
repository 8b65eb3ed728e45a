// Stands in for the PlayerPrefsX script: bools and arrays kept in PlayerPrefs (a bool as 1 or 0, an array as JSON text).
using System.Linq;
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool (string name, bool value) { PlayerPrefs.SetInt (name, value ? 1 : 0); }
	public static bool GetBool (string name) { return PlayerPrefs.GetInt (name) == 1; }
	public static bool GetBool (string name, bool defaultValue) { return PlayerPrefs.HasKey (name) ? GetBool (name) : defaultValue; }

	/// <summary>
	/// Returns nothing here, whereas PlayerPrefsX's array setters return whether the save
	/// succeeded.
	/// </summary>
	public static void SetIntArray (string key, int[] intArray) { Set (key, intArray); }
	public static int[] GetIntArray (string key) { return Get (key, new int [0]); }

	public static void SetStringArray (string key, string[] stringArray) { Set (key, stringArray); }
	public static string[] GetStringArray (string key) { return Get (key, new string [0]); }

	public static void SetBoolArray (string key, bool[] boolArray) { Set (key, boolArray); }

	public static bool[] GetBoolArray (string key, bool defaultValue, int defaultSize)
	{
		return Get (key, Enumerable.Repeat (defaultValue, defaultSize).ToArray ());
	}

	static void Set<T> (string key, T[] values) { PlayerPrefs.SetString (key, JsonSerializer.Serialize (values)); }

	static T[] Get<T> (string key, T[] missing)
	{
		string text = PlayerPrefs.GetString (key);
		return string.IsNullOrEmpty (text) ? missing : JsonSerializer.Deserialize<T[]> (text);
	}
}
