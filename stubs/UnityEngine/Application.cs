// Stands in for the Unity engine: Application, Time, Debug, Screen and Input, as the device would answer them.
// Settings (environment variables): GAME_DATA_DIR is the persistent data folder (PlayerPrefs are saved there too);
// GAME_INTERNET_REACHABILITY is NotReachable, ReachableViaCarrierDataNetwork or ReachableViaLocalAreaNetwork (the default).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { English, Unknown }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool runInBackground;

		/// <summary>The addresses the game opened, in order.</summary>
		public static readonly List<string> openedURLs = new List<string> ();

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return true; } }
		public static string version { get { return "1.0"; } }
		public static string identifier { get { return "com.game.app"; } }
		public static string bundleIdentifier { get { return identifier; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		public static string persistentDataPath {
			get {
				string dir = Environment.GetEnvironmentVariable ("GAME_DATA_DIR");
				if (string.IsNullOrEmpty (dir))
					dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "Game");
				Directory.CreateDirectory (dir);
				return dir;
			}
		}

		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string temporaryCachePath { get { return Path.GetTempPath (); } }

		public static NetworkReachability internetReachability {
			get {
				string value = Environment.GetEnvironmentVariable ("GAME_INTERNET_REACHABILITY");
				return Enum.TryParse (value, out NetworkReachability r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}

		public static void OpenURL (string url)
		{
			openedURLs.Add (url);
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit () { Debug.Log ("Application.Quit"); }

		public static string loadedLevelName { get { return SceneManager.GetActiveScene ().name; } }
		public static int loadedLevel { get { return SceneManager.GetActiveScene ().buildIndex; } }

		public static void LoadLevel (string name) { SceneManager.LoadScene (name); }
		public static void LoadLevel (int index) { SceneManager.LoadScene (index); }
		public static void LoadLevelAdditive (string name) { SceneManager.LoadScene (name, LoadSceneMode.Additive); }
		public static void LoadLevelAdditive (int index) { SceneManager.LoadScene (SceneManager.NameOf (index), LoadSceneMode.Additive); }
		public static AsyncOperation LoadLevelAsync (string name) { return SceneManager.LoadSceneAsync (name); }
		public static AsyncOperation LoadLevelAdditiveAsync (string name) { return SceneManager.LoadSceneAsync (name, LoadSceneMode.Additive); }
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
		public static float unscaledDeltaTime { get { return Engine.FrameStep; } }
		public static float fixedDeltaTime { get { return Engine.FrameStep; } set { } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)Engine.time; } }
		public static float unscaledTime { get { return (float)Engine.unscaledTime; } }
		public static float realtimeSinceStartup { get { return (float)Engine.unscaledTime; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void Log (object message, Object context) { Log (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }

		public static void LogError (object message)
		{
			Engine.Errors.Add (message + "");
			Console.WriteLine ("Error: " + message);
		}

		public static void LogException (Exception exception) { LogError (exception); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static float dpi = 420f;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape, Space, Return, LeftShift, RightShift, Alpha1, Alpha2, A, D, M, P, S, W, UpArrow, DownArrow, LeftArrow, RightArrow }

	/// <summary>The device's input: the host sets what is pressed, touched or tilted during a frame.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode> ();
		public static readonly HashSet<int> mouseDown = new HashSet<int> ();
		public static readonly HashSet<int> mouseUp = new HashSet<int> ();
		public static readonly HashSet<int> mouseHeld = new HashSet<int> ();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch [0];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static int touchCount { get { return touches.Length; } }
		public static bool anyKey { get { return keysHeld.Count > 0; } }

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
			keysHeld.Clear ();
			mouseDown.Clear ();
			mouseUp.Clear ();
			mouseHeld.Clear ();
			axes.Clear ();
			touches = new Touch [0];
			mousePosition = acceleration = Vector3.zero;
		}

		public static Touch GetTouch (int index) { return touches [index]; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKey (KeyCode key) { return keysHeld.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return false; }
		public static bool GetMouseButtonDown (int button) { return mouseDown.Contains (button); }
		public static bool GetMouseButtonUp (int button) { return mouseUp.Contains (button); }
		public static bool GetMouseButton (int button) { return mouseHeld.Contains (button); }
		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float v) ? v : 0f; }
		public static bool GetButton (string buttonName) { return false; }
		public static bool GetButtonDown (string buttonName) { return false; }
	}
}
