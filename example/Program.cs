// The start: plays the engine's part. It loads the first scene, "Intro", builds its objects as the scene file would,
// runs the loop, and prints each scene as it loads.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	static void Main ()
	{
		SceneManager.sceneLoaded += (scene, mode) => {
			Console.WriteLine ("Scene loaded: " + scene.name);
			if (scene.name == "Intro")
				FirstScene.Build ();
		};
		SceneManager.LoadScene ("Intro");
		do
			Engine.RunFrames (1);
		while (SceneManager.GetActiveScene ().name == "Intro" && Time.time < 10f);
		while (!LoadDynamicData.dataLoaded && Time.time < 30f)
			Engine.RunFrames (1);
		Console.WriteLine ("Ran " + Time.time.ToString ("0.00") + " s of game time; active scene: " + SceneManager.GetActiveScene ().name);
		Console.WriteLine ("Food levels loaded: " + GameplayConstants.InvestmentAmounts.Length + ", coin balance: " + RALVENIXGameConstants.TotalCoins);
		Console.WriteLine (Engine.Errors.Count + " errors");
	}
}
