using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test begins from clean saved preferences, in a folder of its own, and a clean engine.
public abstract class GameTest : IDisposable
{
	readonly string dataDir = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("GAME_DATA_DIR", dataDir);
		Engine.Reset ();
		PlayerPrefs.Reload ();
		PlayerPrefs.DeleteAll ();
	}

	public void Dispose ()
	{
		Engine.Reset ();
		if (Directory.Exists (dataDir))
			Directory.Delete (dataDir, true);
	}
}
