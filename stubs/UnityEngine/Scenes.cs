// Stands in for the Unity engine: scenes by name. A load asked for during a frame happens at its end: a single load
// ends every object that DontDestroyOnLoad does not keep, tells the survivors (OnLevelWasLoaded) and raises
// sceneLoaded, where the host builds that scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly string sceneName;

		internal Scene (string name) { sceneName = name; }

		public string name { get { return sceneName; } }
		public bool isLoaded { get { return sceneName != null && SceneManager.loaded.Contains (sceneName); } }

		public GameObject[] GetRootGameObjects ()
		{
			string n = sceneName;
			return Engine.LiveObjects ().Where (go => go.sceneName == n && go.transform.parent == null).ToArray ();
		}
	}

	public static class SceneManager
	{
		internal static readonly List<string> loaded = new List<string> ();
		static readonly List<string> indices = new List<string> ();
		static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> requests = new List<(string, LoadSceneMode, AsyncOperation)> ();

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static int sceneCount { get { return loaded.Count; } }

		internal static int IndexOf (string name)
		{
			if (name == null)
				return -1;
			if (!indices.Contains (name))
				indices.Add (name);
			return indices.IndexOf (name);
		}

		// Scenes have no build settings here: an index names the scene first loaded under it, else the number itself.
		internal static string NameOf (int index) { return index >= 0 && index < indices.Count ? indices [index] : index.ToString (); }

		internal static void Reset ()
		{
			loaded.Clear ();
			requests.Clear ();
			sceneLoaded = null;
		}


		public static Scene GetActiveScene () { return new Scene (loaded.FirstOrDefault () ?? ""); }
		public static Scene GetSceneAt (int index) { return new Scene (loaded [index]); }
		public static Scene GetSceneByName (string name) { return new Scene (loaded.Contains (name) ? name : null); }

		public static void LoadScene (string sceneName) { LoadScene (sceneName, LoadSceneMode.Single); }
		public static void LoadScene (int sceneBuildIndex) { LoadScene (NameOf (sceneBuildIndex)); }
		public static void LoadScene (string sceneName, LoadSceneMode mode) { requests.Add ((sceneName, mode, null)); }

		public static AsyncOperation LoadSceneAsync (string sceneName) { return LoadSceneAsync (sceneName, LoadSceneMode.Single); }

		public static AsyncOperation LoadSceneAsync (string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation ();
			requests.Add ((sceneName, mode, op));
			return op;
		}

		public static Scene CreateScene (string sceneName)
		{
			loaded.Add (sceneName);
			return new Scene (sceneName);
		}

		/// <summary>
		/// Any object is moved, child or not, and its children keep their old scene; Unity accepts
		/// only root objects and moves the whole hierarchy.
		/// </summary>
		public static void MoveGameObjectToScene (GameObject go, Scene scene) { go.sceneName = scene.name; }

		public static bool UnloadScene (string sceneName)
		{
			if (!loaded.Contains (sceneName))
				return false;
			foreach (GameObject go in new Scene (sceneName).GetRootGameObjects ())
				Engine.DestroyNow (go);
			loaded.Remove (sceneName);
			return true;
		}

		public static bool UnloadScene (Scene scene) { return UnloadScene (scene.name); }

		/// <summary>
		/// The unload is already finished when the operation is returned, unlike Unity, which
		/// unloads over later frames.
		/// </summary>
		public static AsyncOperation UnloadSceneAsync (string sceneName)
		{
			var op = new AsyncOperation ();
			op.done = UnloadScene (sceneName);
			return op;
		}

		public static AsyncOperation UnloadSceneAsync (Scene scene) { return UnloadSceneAsync (scene.name); }

		internal static void ProcessLoads ()
		{
			while (requests.Count > 0) {
				var r = requests [0];
				requests.RemoveAt (0);
				Load (r.name, r.mode);
				if (r.op != null)
					r.op.done = true;
			}
		}

		static void Load (string sceneName, LoadSceneMode mode)
		{
			IndexOf (sceneName);
			if (mode == LoadSceneMode.Single) {
				foreach (GameObject go in Engine.LiveObjects ())
					if (go.transform.parent == null && !go.keptOnLoad)
						Engine.DestroyNow (go);
				loaded.Clear ();
				Engine.levelLoadTime = Engine.time;
			}
			loaded.Add (sceneName);
			string before = Engine.SceneForNewObjects;
			Engine.SceneForNewObjects = sceneName;
			try {
				sceneLoaded?.Invoke (new Scene (sceneName), mode);
			} finally {
				Engine.SceneForNewObjects = mode == LoadSceneMode.Single ? sceneName : before;
			}
			if (mode == LoadSceneMode.Single)
				Engine.SendToAll ("OnLevelWasLoaded", IndexOf (sceneName));
		}
	}
}
