/*
 * Checks that the Intro scene, given an Introduction when it loads, stays active at 1.9 seconds,
 * hands over to ChapterSelect by 2.1 seconds, and sets the frame rate to 30.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class IntroTests : GameTest
{
	[Fact]
	public void IntroHandsOverToChaptersAfterTwoSecondsAndNotBefore ()
	{
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "Intro")
				SceneFiller.Create<Introduction> ();
		};
		SceneManager.LoadScene ("Intro");
		Engine.RunSeconds (1.9f);
		Assert.Equal ("Intro", SceneManager.GetActiveScene ().name);
		Engine.RunSeconds (0.2f);
		Assert.Equal ("ChapterSelect", SceneManager.GetActiveScene ().name);
		Assert.Equal (30, Application.targetFrameRate);
	}
}
