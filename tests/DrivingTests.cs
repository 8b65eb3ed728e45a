/*
 * These tests start a driving level through DriveLevel and, where needed, Tap, which moves the
 * game from WAITING to INGAME. They then play it by hand: they send OnTriggerEnter and
 * OnCollisionEnter messages in place of physics, press keys through Input.keysDown, and advance
 * engine time with RunFrames or RunSeconds. The checks read GameManager state and damage,
 * UIManager popups, PlayerPrefs and the loaded scenes. A restart builds a new GameManager, so code
 * after a restart reaches it through GameManager.gameManager, not the local variable.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DrivingTests : GameTest
{
	[Fact]
	public void StartingALevelPlacesTheTruckWithItsHealthAndStartsTheTimer ()
	{
		// With HotDogTruckLevel set to 2 before the level starts, the truck is Burger_Truck, and
		// its damage starts full at 4.
		GameplayConstants.HotDogTruckLevel = 2;
		GameManager game = DriveLevel (3);
		Assert.Equal ("Burger_Truck", game.curCar.carName);
		Assert.Equal (4, game.maxDamage);
		Assert.Equal (4, game.currentDamage);
		Assert.NotNull (game.myCar);
		Assert.True (AudioManager.aud.musicSource.isPlaying);
		Assert.Equal (GameManager.AllGameStates.WAITING, game.currentGameState);
		Tap ();
		Assert.Equal (GameManager.AllGameStates.INGAME, game.currentGameState);
		// The timer is checked only within a range, so the exact frame on which whole seconds tick
		// over does not matter.
		Engine.RunSeconds (3f);
		Assert.True (game.GetComponent<AudioSource> ().enabled);
		Assert.InRange (game.timeRemaining, 114, 118);

		// The truck drives through the level's key.
		Collider truck = game.myCar.gameObject.AddComponent<BoxCollider> ();
		truck.tag = "Car";
		// The trigger is sent by hand rather than through physics, and the new collider tagged Car
		// stands for the truck.
		Find<Key> ().SendMessage ("OnTriggerEnter", truck);
		Engine.RunFrames (1);
		// One frame later, key3 is saved as 1 and the Key object no longer exists.
		Assert.Equal (1, PlayerPrefs.GetInt ("key3"));
		Assert.Null (Find<Key> ());

		// A traffic car held upright keeps its heading.
		SWS.AiBehave traffic = Find<SWS.AiBehave> ();
		traffic.fixedRotation = true;
		// The 10 degrees of tilt on z are set by hand; after one frame, fixedRotation has removed
		// them while the yaw of 90 stays, checked to 3 decimals.
		traffic.transform.localEulerAngles = new Vector3 (0, 90, 10);
		Engine.RunFrames (1);
		Assert.Equal (90f, traffic.transform.localEulerAngles.y, 3);
		Assert.Equal (0f, traffic.transform.localEulerAngles.z, 3);

		// On a rainy level the rain goes with the truck.
		SceneManager.sceneLoaded += (scene, mode) => {
			if (scene.name == "Level_1_3") {
				Find<GameManager> ().isRaining = true;
				new GameObject ("Rain");
			}
		};
		LevelDataManager.instance.RestartLevel ("3");
		Engine.RunFrames (3);
		// The check goes through GameManager.gameManager, because the restart replaced the manager
		// held in game.
		Assert.Same (GameManager.gameManager.myCar.transform, GameObject.Find ("Rain").transform.parent);
	}

	[Fact]
	public void TheStartDialogueAndControlsChoiceTakeEffect ()
	{
		GameManager game = DriveLevel (3);
		InGameHUD hud = game.gameHUD;
		hud.SelectRHC ();
		Assert.Equal (GameManager.allDrives.RIGHT_HAND, game.currentDrive);
		// The choice is saved under drive as its enum number, the same key that
		// ChapterSelectControlsSelecter writes.
		Assert.Equal ((int)GameManager.allDrives.RIGHT_HAND, PlayerPrefs.GetInt ("drive"));
		Assert.True (UIManager.ui.rightHandControls.activeSelf);
		Assert.False (UIManager.ui.leftHandControls.activeSelf);
		hud.SelectLHC ();
		Assert.True (UIManager.ui.leftHandControls.activeSelf);
		Assert.True (hud.okButton.interactable);
		hud.MaultransmissionBtn ();
		Assert.True (RALVENIXGameConstants.IsManualTransmission);
		Assert.True (hud.Manual_on.activeSelf);
		// StartGame marks the tutorial done, and one frame later the HUD object is gone.
		hud.StartGame ();
		Engine.RunFrames (1);
		Assert.True (InGameHUD.tutorialCompleted);
		Assert.Null (Find<InGameHUD> ());
	}
}

public class DrivingWinAndLossTests : GameTest
{
	/// <summary>
	/// spots is passed on to DriveLevel; the tests that pass 2 use allParkings [0] and [1], and the
	/// game is already INGAME when this returns.
	/// </summary>
	static GameManager Play (int level, int spots = 1)
	{
		GameManager game = DriveLevel (level, spots);
		Tap ();
		return game;
	}

	// The truck's reverse pointer, as its prefab holds it.
	class ReversePointer : MonoBehaviour
	{
		public Transform shownAt;

		/// <summary>
		/// EnablePointer is private and never called by the test, so shownAt can only be set by a
		/// message the game sends to the truck.
		/// </summary>
		void EnablePointer (Transform at) { shownAt = at; }
	}

	[Fact]
	public void ParkingInEachSpotInTurnWinsRecordsStarsAndOpensTheEndScreen ()
	{
		GameManager game = Play (3, 2);
		ReversePointer pointer = game.myCar.gameObject.AddComponent<ReversePointer> ();
		game.allParkings [1].showReversePointer = true;
		// The four seconds run here appear as 00:04 in UIManager.timeString when the level is won.
		Engine.RunSeconds (4f);
		// Parking in the first spot disables it, activates the second and moves the arrow to it;
		// the game stays INGAME until the last spot.
		ParkIn (game.allParkings [0]);
		Assert.False (game.allParkings [0].enabled);
		Assert.True (game.allParkings [1].gameObject.activeSelf);
		Assert.Equal (game.allParkings [1].transform.position.z, game.arrow.position.z);
		Assert.Same (game.allParkings [1].refrence_for_compass.transform, pointer.shownAt);
		Assert.Equal (GameManager.AllGameStates.INGAME, game.currentGameState);

		ParkIn (game.allParkings [1]);
		Assert.True (GameData.levelWon);
		Assert.True (UIManager.ui.parkedPopup.activeSelf);
		Assert.Equal ("00:04", UIManager.timeString);
		// The win shows the parked popup in the level itself and does not load the GameOver scene.
		Assert.False (SceneManager.GetSceneByName ("GameOver").isLoaded);
	}

	[Fact]
	public void ATruckThatLeavesTheSpotBeforeStoppingDoesNotPark ()
	{
		GameManager game = Play (3);
		// Passing true makes the truck leave before it stops; a second later the spot is still
		// enabled and the game is still running.
		ParkIn (game.allParkings [0], true);
		Engine.RunSeconds (1f);
		Assert.True (game.allParkings [0].enabled);
		Assert.Equal (GameManager.AllGameStates.INGAME, game.currentGameState);
	}

	[Fact]
	public void ASpotTakenOutOfOrderDoesNotCount ()
	{
		GameManager game = Play (3, 2);
		// Spot 1 is activated by hand before spot 0 is taken; parking there is ignored, and the
		// spot stays enabled.
		game.allParkings [1].gameObject.SetActive (true);
		Engine.RunFrames (1);
		ParkIn (game.allParkings [1]);
		Assert.True (game.allParkings [1].enabled);
		Assert.Equal (GameManager.AllGameStates.INGAME, game.currentGameState);
		Assert.False (SceneManager.GetSceneByName ("GameOver").isLoaded);
	}

	// The truck hits a pedestrian the given number of times.
	static void HitPedestrian (GameManager game, int hits)
	{
		GameObject pedestrian = new GameObject ("Pedestrian");
		pedestrian.AddComponent<Rigidbody> ();
		pedestrian.AddComponent<Animator> ();
		pedestrian.AddComponent<TSTrafficAI> ();
		pedestrian.AddComponent<PedestrianController> ();
		pedestrian.transform.SetParent (new GameObject ("Path").transform);
		// One frame lets the new components start before the first collision message arrives.
		Engine.RunFrames (1);
		GameObject truck = game.myCar.gameObject;
		truck.tag = "Car";
		for (int hit = 0; hit < hits; hit++)
			pedestrian.SendMessage ("OnCollisionEnter", new Collision (truck));
		Engine.RunFrames (2);
	}

	[Fact]
	public void DamageUpToTheTrucksHealthLosesAfterTheReviveOffer ()
	{
		GameManager game = Play (3);
		// Two hits leave currentDamage at 1 with the game running; a third hit brings up the
		// revive panel instead of losing at once.
		HitPedestrian (game, 2);
		Assert.Equal (1, game.currentDamage);
		Assert.Equal (GameManager.AllGameStates.INGAME, game.currentGameState);

		HitPedestrian (game, 1);
		Assert.Equal (GameManager.AllGameStates.REVIVE, game.currentGameState);
		Assert.True (UIManager.ui.revivePanel.activeSelf);

		// Left unanswered for 3.5 seconds, the offer runs out and the level is lost: one loss is
		// counted and Level_win_lose is false.
		Engine.RunSeconds (3.5f);
		Assert.Equal (GameManager.AllGameStates.OTHER, game.currentGameState);
		Assert.True (UIManager.ui.levelLostPopup.activeSelf);
		Assert.Equal (1, Profile.LoseCount);
		Assert.False (RALVENIXGameConstants.Level_win_lose);
	}

	[Fact]
	public void AReviveVideoGivesTheTruckItsHealthBackAndTheLevelGoesOn ()
	{
		GameManager game = Play (3);
		HitPedestrian (game, 3);
		Online ();
		// Being online is not enough: with no rewarded video ready, an alert shows and the game
		// stays in REVIVE.
		UIManager.ui.ReviveWithVideo ();
		Assert.Contains ("No Video Available.: Please Try Again Later.", Prime31.EtceteraAndroid.shownAlerts);
		Assert.Equal (GameManager.AllGameStates.REVIVE, game.currentGameState);

		IronSource.Agent.MakeRewardedVideoAvailable ();
		// Once IronSource has a video, reviving restores full health, hides the panel and counts
		// one revive.
		UIManager.ui.ReviveWithVideo ();
		Assert.Equal (GameManager.AllGameStates.INGAME, game.currentGameState);
		Assert.Equal (game.maxDamage, game.currentDamage);
		Assert.False (UIManager.ui.revivePanel.activeSelf);
		Assert.Equal (1, RALVENIXGameConstants.reviveCounter);
		// Waiting past the 3.5 seconds that ended the unanswered offer shows that the revived game
		// keeps running, with no drag left on the truck's body.
		Engine.RunSeconds (3.5f);
		Assert.Equal (GameManager.AllGameStates.INGAME, game.currentGameState);
		Assert.Equal (0f, game.myCarRigidbody.drag);
	}

	[Fact]
	public void TheTimerRunningOutLoses ()
	{
		GameManager game = Play (3);
		// TimeUp is called directly instead of waiting out the clock.
		game.TimeUp ();
		Assert.Equal ("Time Up", GameData.reasonToLose);
		Assert.True (UIManager.ui.levelLostPopup.activeSelf);
		Assert.True (GameManager.levelEnd);
	}
}

public class DrivingCameraAndPauseTests : GameTest
{
	static GameManager Play ()
	{
		GameManager game = DriveLevel (3);
		Tap ();
		return game;
	}

	[Fact]
	public void CamerasSwitchViewsAndFollowTheTruck ()
	{
		GameManager game = Play ();
		CarCameras cam = Camera.main.GetComponent<CarCameras> ();
		Assert.Same (game.myCar.transform, cam.target);
		game.myCar.transform.position = new Vector3 (40, 0, 10);
		Engine.RunSeconds (1f);
		// The truck is moved by hand; after one second the camera must be between 1 and 20 units
		// from it, close behind but not inside it.
		Assert.InRange (Vector3.Distance (cam.transform.position, game.myCar.transform.position), 1f, 20f);

		// NormalCam toggles: the first call gives a yaw of 180 and the front view, and the second
		// gives a yaw of 0 and the back view.
		cam.NormalCam ();
		Assert.Equal (180f, cam.yawAngle);
		Assert.False (cam.isBackCam);
		cam.NormalCam ();
		Assert.True (cam.isBackCam);
		Assert.Equal (0f, cam.yawAngle);

		// Behind a wall the view from behind eases in.
		cam.distance = 9.5f;
		cam.stopCameraUpdate = true;
		// With camera updates stopped, two seconds ease the distance from 9.5 into the range 5 to
		// 6.
		Engine.RunSeconds (2f);
		Assert.InRange (cam.distance, 5f, 6f);
		cam.stopCameraUpdate = false;

		// Out of one obstacle and straight into another, the camera ducks again.
		CameraDuck duck = cam.GetComponent<CameraDuck> ();
		Collider wall = new GameObject ("Wall", typeof (BoxCollider)) { tag = "Obstacle" }.GetComponent<BoxCollider> ();
		duck.SendMessage ("OnTriggerEnter", wall);
		duck.SendMessage ("OnTriggerExit", wall);
		duck.SendMessage ("OnTriggerEnter", wall);
		// The distance is already 6 right after the three messages, with no frame run in between.
		Assert.Equal (6f, cam.distance);

		cam.InteriorCam ();
		// InteriorCam parents the camera to the truck, and BackCam returns it to SmoothLookAt.
		Assert.Same (game.myCar.transform, cam.transform.parent);
		Assert.Equal (CarCameras.Cameras.Interior, cam.mycamera);
		cam.BackCam ();
		Assert.Equal (CarCameras.Cameras.SmoothLookAt, cam.mycamera);
	}

	[Fact]
	public void PauseRetryAndChapterSelectFromTheHud ()
	{
		GameManager game = Play ();
		// Escape in keysDown counts as a press during the next frame: it pauses at once with
		// timeScale 0, and the Pause scene is loaded only one frame later.
		Input.keysDown.Add (KeyCode.Escape);
		Engine.RunFrames (1);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (UIManager.IsEscapePause);
		Engine.RunFrames (1);
		Assert.True (SceneManager.GetSceneByName ("Pause").isLoaded);

		// A second back press resumes, and so does the pause screen's button.
		int timeLeft = game.timeRemaining;
		Input.keysDown.Add (KeyCode.Escape);
		Engine.RunFrames (2);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (UIManager.IsEscapePause);
		Assert.False (SceneManager.GetSceneByName ("Pause").isLoaded);
		Input.keysDown.Add (KeyCode.Escape);
		Engine.RunFrames (1);
		// Pausing again and then pressing the Resume button must also unpause: over the next two
		// seconds, the timer drops by 1 to 3.
		UIManager.ui.Resume ();
		Engine.RunSeconds (2f);
		Assert.False (SceneManager.GetSceneByName ("Pause").isLoaded);
		Assert.InRange (game.timeRemaining, timeLeft - 3, timeLeft - 1);
		Input.keysDown.Add (KeyCode.Escape);
		Engine.RunFrames (1);

		// The level is left paused here, so the restart itself must set timeScale back to 1 and
		// leave the Pause scene unloaded.
		LevelDataManager.instance.RestartLevel ("3");
		Engine.RunFrames (3);
		Assert.Equal (1f, Time.timeScale);
		Assert.False (SceneManager.GetSceneByName ("Pause").isLoaded);
		Assert.NotSame (game, GameManager.gameManager);

		// Leaving a level for chapter select lands on LevelSelect and sets isNotDrivingTutorial.
		GameManager.gameManager.ChapterSelect ();
		Engine.RunFrames (1);
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
		Assert.True (GameplayConstants.isNotDrivingTutorial);
	}
}
