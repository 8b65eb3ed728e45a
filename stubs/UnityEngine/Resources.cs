// Stands in for the Unity engine: Resources.Load gives an object the host registered under that path (a prefab),
// else a TextAsset from the Resources folder beside the program (src/Resources), else a blank placeholder of the
// asked type (missing art).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object> ();

		static string Folder { get { return Path.Combine (AppContext.BaseDirectory, "Resources"); } }

		public static Object Load (string path) { return Load (path, null); }
		public static T Load<T> (string path) where T : Object { return Load (path, typeof (T)) as T; }

		public static Object Load (string path, Type type)
		{
			if (registered.TryGetValue (path, out Object found) && (type == null || type.IsInstanceOfType (found)))
				return found;
			// Any file found, image or not, comes back as a TextAsset, and an unregistered
			// Texture2D is blank even when its file exists; Unity would load the image.
			if (type == null || type == typeof (TextAsset) || type == typeof (Object)) {
				string file = FindFile (path);
				if (file != null)
					return new TextAsset (File.ReadAllText (file), File.ReadAllBytes (file)) { name = Path.GetFileName (path) };
				if (type == typeof (TextAsset))
					return null;
			}
			if (type == null || type == typeof (Object) || type == typeof (Texture))
				type = typeof (Texture2D);
			if (typeof (Component).IsAssignableFrom (type) || type == typeof (GameObject))
				return null;
			var blank = (Object)Activator.CreateInstance (type, true);
			blank.name = Path.GetFileName (path);
			return blank;
		}

		static string FindFile (string path)
		{
			string dir = Path.GetDirectoryName (Path.Combine (Folder, path));
			string name = Path.GetFileName (path);
			if (!Directory.Exists (dir))
				return null;
			return Directory.GetFiles (dir).FirstOrDefault (f => Path.GetFileNameWithoutExtension (f) == name);
		}
	}

	public class TextAsset : Object
	{
		readonly string content;
		readonly byte[] data;

		public TextAsset () : this ("", new byte [0]) { }

		internal TextAsset (string text, byte[] bytes)
		{
			content = text;
			data = bytes;
		}

		public string text { get { return content; } }
		public byte[] bytes { get { return data; } }
	}
}
