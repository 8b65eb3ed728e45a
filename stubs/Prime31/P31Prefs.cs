// Stands in for the Prime31 P31Prefs plugin: its keys are kept in PlayerPrefs, so both read the same values.
using UnityEngine;

namespace Prime31
{
	public static class P31Prefs
	{
		public static bool hasKey (string key) { return PlayerPrefs.HasKey (key); }
		public static int getInt (string key, int defaultValue = 0) { return PlayerPrefs.GetInt (key, defaultValue); }
		public static void setInt (string key, int value) { PlayerPrefs.SetInt (key, value); }
		public static string getString (string key) { return PlayerPrefs.GetString (key); }
		public static void setString (string key, string value) { PlayerPrefs.SetString (key, value); }
		public static bool getBool (string key) { return PlayerPrefs.GetInt (key) == 1; }
		public static void setBool (string key, bool value) { PlayerPrefs.SetInt (key, value ? 1 : 0); }
	}
}
