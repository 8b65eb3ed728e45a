// Stands in for the Unity engine: Application, Time, Debug, Screen and Input, as the device would answer them.
// Settings (environment variables): GAME_DATA_DIR is the persistent data folder (PlayerPrefs are saved there too);
// GAME_INTERNET_REACHABILITY is NotReachable, ReachableViaCarrierDataNetwork or ReachableViaLocalAreaNetwork (the default).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>The addresses the game opened, in order.</summary>
		public static readonly List<string> openedURLs = new List<string> ();

		/// <summary>
		/// Always Android here, whatever the machine; Unity reports the platform the game actually
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath {
			get {
				string dir = Environment.GetEnvironmentVariable ("GAME_DATA_DIR");
				if (string.IsNullOrEmpty (dir))
					dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "Game");
				Directory.CreateDirectory (dir);
				return dir;
			}
		}


		public static NetworkReachability internetReachability {
			get {
				string value = Environment.GetEnvironmentVariable ("GAME_INTERNET_REACHABILITY");
				return Enum.TryParse (value, out NetworkReachability r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		/// <summary>
		/// Only records the address here, unlike Unity, which opens it in the browser or a matching
		/// app.
		/// </summary>
		public static void OpenURL (string url)
		{
			openedURLs.Add (url);
			Debug.Log ("OpenURL " + url);
		}

		public static string loadedLevelName { get { return SceneManager.GetActiveScene ().name; } }

		public static void LoadLevel (string name) { SceneManager.LoadScene (name); }
		public static void LoadLevel (int index) { SceneManager.LoadScene (index); }
		public static void LoadLevelAdditive (string name) { SceneManager.LoadScene (name, LoadSceneMode.Additive); }
		public static void LoadLevelAdditive (int index) { SceneManager.LoadScene (SceneManager.NameOf (index), LoadSceneMode.Additive); }
		public static AsyncOperation LoadLevelAsync (string name) { return SceneManager.LoadSceneAsync (name); }
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// Every frame lasts exactly FrameStep here, so deltaTime is fixed, unlike Unity, where it
		/// is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
		public static float realtimeSinceStartup { get { return (float)Engine.unscaledTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void Log (object message, Object context) { Log (message); }

		public static void LogError (object message)
		{
			Engine.Errors.Add (message + "");
			Console.WriteLine ("Error: " + message);
		}

		public static void LogException (Exception exception) { LogError (exception); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed numbers that the host may change, whereas Unity reports the actual display's size
		/// and density.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
		public static float dpi = 420f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape, LeftShift, M, P }

	/// <summary>The device's input: the host sets what is pressed, touched or tilted during a frame.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static readonly HashSet<int> mouseDown = new HashSet<int> ();
		public static readonly HashSet<int> mouseUp = new HashSet<int> ();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch [0];

		public static int touchCount { get { return touches.Length; } }

		// A key or button press lasts the frame it happens in.
		internal static void EndFrame ()
		{
			keysDown.Clear ();
			mouseDown.Clear ();
			mouseUp.Clear ();
		}

		internal static void Reset ()
		{
			keysDown.Clear ();
			mouseDown.Clear ();
			mouseUp.Clear ();
			touches = new Touch [0];
			mousePosition = acceleration = Vector3.zero;
		}

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return mouseDown.Contains (button); }
		public static bool GetMouseButtonUp (int button) { return mouseUp.Contains (button); }
	}
}
