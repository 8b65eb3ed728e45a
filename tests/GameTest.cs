using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test begins as a fresh start of the game: clean saved preferences in a folder of its own, a clean engine,
// and every static field of the game and the stand-ins back at its first value.
public abstract class GameTest : IDisposable
{
	const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
	static List<(FieldInfo field, object value)> firstValues;

	readonly string dataDir = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("GAME_DATA_DIR", dataDir);
		Environment.SetEnvironmentVariable ("GAME_INTERNET_REACHABILITY", "NotReachable");
		// No test reaches the network: the servers the code names are refused on this machine.
		Environment.SetEnvironmentVariable ("GAME_HOST_MAP", "worldclockapi.com=127.0.0.1:9,s01.truckgames.example=127.0.0.1:9,www.truckgames.example=127.0.0.1:9,androidpns.example=127.0.0.1:9");
		firstValues ??= Snapshot ();
		Engine.Reset ();
		Restore ();
		PlayerPrefs.Reload ();
	}

	public void Dispose ()
	{
		string[] errors = Engine.Errors.ToArray ();
		Engine.Reset ();
		if (Directory.Exists (dataDir))
			Directory.Delete (dataDir, true);
		// What the engine's console showed as errors while the game ran.
		Assert.Empty (errors);
	}

	/// <summary>Loads the first scene, "Intro", with the objects its scene file holds.</summary>
	protected static void StartGame ()
	{
		SceneManager.sceneLoaded += Host.Build;
		SceneManager.LoadScene ("Intro");
	}

	/// <summary>The game is closed, which saves the preferences as the engine does at quitting, and opened afresh offline.</summary>
	protected static void Restart ()
	{
		PlayerPrefs.Save ();
		Engine.Reset ();
		Restore ();
		PlayerPrefs.Reload ();
		Environment.SetEnvironmentVariable ("GAME_INTERNET_REACHABILITY", "NotReachable");
		StartAtChapterSelect ();
	}

	/// <summary>Starts the game and plays until the intro has handed over to chapter select.</summary>
	protected static void StartAtChapterSelect ()
	{
		StartGame ();
		Engine.RunSeconds (2.1f);
		Assert.Equal ("ChapterSelect", SceneManager.GetActiveScene ().name);
	}

	/// <summary>A returning player, past the tutorials (the food tutorial too unless told), starts driving level N with the
	/// given spots, as a restart of it loads it.</summary>
	protected static GameManager DriveLevel (int level, int spots = 1, bool pastFoodTutorial = true)
	{
		Host.parkingSpots = spots;
		StartAtChapterSelect ();
		GameplayConstants.isNotFirstGameplay = true;
		GameplayConstants.isNotDrivingTutorial = true;
		GameplayConstants.isFoodTutorial = !pastFoodTutorial;
		RALVENIXGameConstants.gameModePF = GameModePF.CITY_DRIVING;
		RALVENIXGameConstants.startLevelNo = level;
		new GameObject ("LevelDataManager").AddComponent<LevelDataManager> ().RestartLevel (level.ToString ());
		Engine.RunFrames (3);
		return GameManager.gameManager;
	}

	// The truck rolls onto the spot, each of its wheels entering the spot's sensors, and stops there unless one
	// leaves first.
	protected static void ParkIn (MainParker spot, bool leaving = false)
	{
		Rigidbody truck = GameManager.gameManager.myCarRigidbody;
		SphereCollider[] wheels = truck.GetComponentsInChildren<SphereCollider> ();
		truck.velocity = new Vector3 (0, 0, 3);
		foreach (SphereCollider wheel in wheels)
			spot.gameObject.SendMessage ("OnTriggerEnter", wheel);
		Engine.RunFrames (1);
		if (leaving)
			spot.gameObject.SendMessage ("OnTriggerExit", wheels [0]);
		truck.velocity = Vector3.zero;
		Engine.RunFrames (2);
	}

	/// <summary>The device reports a network.</summary>
	protected static void Online ()
	{
		Environment.SetEnvironmentVariable ("GAME_INTERNET_REACHABILITY", "ReachableViaLocalAreaNetwork");
	}

	/// <summary>The player taps the screen.</summary>
	protected static void Tap ()
	{
		Input.mouseDown.Add (0);
		Engine.RunFrames (1);
	}

	/// <summary>Loads a scene as the game would and plays the frame that builds it and the one that starts it.</summary>
	protected static void Open (string scene)
	{
		SceneManager.LoadScene (scene);
		Engine.RunFrames (2);
	}

	protected static T Find<T> () where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T> (); }

	/// <summary>What the engine's console shows when the world clock can't be reached: three retries, then giving up.</summary>
	protected static void ExpectClockGivenUp ()
	{
		RunUntil (() => Engine.Errors.Exists (e => e.StartsWith ("Error Loading World Clock:")));
		Assert.Equal (4, Engine.Errors.Count);
		Assert.Equal ("Error Loading World Clock. Retrying connection 3", Engine.Errors [2]);
		Engine.Errors.Clear ();
	}

	/// <summary>Plays frames until done, giving downloads real time to arrive.</summary>
	protected static void RunUntil (Func<bool> done, int maxFrames = 10000)
	{
		for (int i = 0; i < maxFrames && !done (); i++) {
			Engine.RunFrames (1);
			System.Threading.Thread.Sleep (1);
		}
		Assert.True (done (), "the awaited state was not reached");
	}

	// Delegates (events) are left alone: the engine's reset ends the objects that subscribed.
	static List<(FieldInfo, object)> Snapshot ()
	{
		var values = new List<(FieldInfo, object)> ();
		foreach (Assembly assembly in new [] { typeof (GameplayConstants).Assembly, typeof (Engine).Assembly })
			foreach (Type type in assembly.GetTypes ().Where (t => !t.IsGenericTypeDefinition && !t.IsDefined (typeof (System.Runtime.CompilerServices.CompilerGeneratedAttribute))))
				foreach (FieldInfo field in type.GetFields (Statics))
					if (!field.IsLiteral && !typeof (Delegate).IsAssignableFrom (field.FieldType) && !field.IsDefined (typeof (System.Runtime.CompilerServices.CompilerGeneratedAttribute)))
						values.Add ((field, Copy (field.GetValue (null))));
		return values;
	}

	static object Copy (object value) { return value is Array array ? array.Clone () : value; }

	static void Restore ()
	{
		foreach (var (field, value) in firstValues) {
			if (!field.IsInitOnly)
				field.SetValue (null, Copy (value));
			else if (value is IEnumerable && !(value is string) && !(value is Array))
				value.GetType ().GetMethod ("Clear", Type.EmptyTypes)?.Invoke (value, null);
		}
	}
}
