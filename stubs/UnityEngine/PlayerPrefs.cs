// Stands in for the Unity engine: PlayerPrefs, kept in memory and written by Save to playerprefs.json in
// Application.persistentDataPath (the GAME_DATA_DIR setting), read back at the next start.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "playerprefs.json"); } }

		// Each value is kept with its type's letter in front (i, f or s), so a key read as another type gives the default.
		static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists (FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (FilePath)) : new Dictionary<string, string> ();
				return values;
			}
		}

		static string Get (string key, char type)
		{
			return Values.TryGetValue (key, out string v) && v [0] == type ? v.Substring (1) : null;
		}

		public static void SetInt (string key, int value) { Values [key] = "i" + value.ToString (CultureInfo.InvariantCulture); }
		public static void SetFloat (string key, float value) { Values [key] = "f" + value.ToString ("R", CultureInfo.InvariantCulture); }
		public static void SetString (string key, string value) { Values [key] = "s" + value; }

		public static int GetInt (string key, int defaultValue = 0)
		{
			string v = Get (key, 'i');
			return v == null ? defaultValue : int.Parse (v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			string v = Get (key, 'f');
			return v == null ? defaultValue : float.Parse (v, CultureInfo.InvariantCulture);
		}

		public static string GetString (string key, string defaultValue = "") { return Get (key, 's') ?? defaultValue; }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteAll () { Values.Clear (); }

		public static void Save () { File.WriteAllText (FilePath, JsonSerializer.Serialize (Values)); }

		/// <summary>Forgets what is in memory, so the next read comes from the saved file, as at a new start.</summary>
		public static void Reload () { values = null; }
	}
}
