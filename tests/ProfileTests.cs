/*
 * Checks the player profile's counters and its screen, and adds device tests for aspect ratio,
 * phone size and AdjustPosition. OpenProfile reaches the screen from chapter select and waits two
 * frames before finding ProfileUIManager. Distance and time played are read back through Profile's
 * static properties, including after PlayerPrefs is saved and reloaded, which shows they are
 * persisted. The screen tests follow the profile's buttons to sign-in, achievements, Settings,
 * Store, Back and Home.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProfileTests : GameTest
{
	static ProfileUIManager OpenProfile ()
	{
		StartAtChapterSelect ();
		Find<ChapterSelect> ().OpenProfile ();
		Engine.RunFrames (2);
		return Find<ProfileUIManager> ();
	}

	[Fact]
	public void DistanceAndTimePlayedAccumulateAndAreKept ()
	{
		StartAtChapterSelect ();
		Profile profile = Profile.profile;
		// Each call adds to the total: 120 + 30 = 150.
		profile.UpdateDistance (120);
		profile.UpdateDistance (30);
		Assert.Equal (150, Profile.DistanceTravelled);

		// Time played is reported every 20 seconds.
		Engine.RunSeconds (60.5f);
		// Because time is reported every 20 seconds, 60.5 seconds of play can show anywhere from
		// 58 to 60.
		Assert.InRange (Profile.TimeSpent, 58, 60);
		PlayerPrefs.Save ();
		PlayerPrefs.Reload ();
		Assert.Equal (150, Profile.DistanceTravelled);
		Assert.InRange (Profile.TimeSpent, 58, 60);
	}

	[Fact]
	public void ADrivenLevelReportsItsDistance ()
	{
		DriveLevel (3);
		// Moving the car 75 units along z and calling UpdateDistance adds exactly those 75 units.
		GameManager.gameManager.myCar.transform.position += new Vector3 (0, 0, 75);
		Engine.RunFrames (1);
		GameManager.gameManager.myCar.UpdateDistance ();
		Assert.Equal (75, Profile.DistanceTravelled);
	}

	[Fact]
	public void TheScreenShowsProgressTrucksAndCoins ()
	{
		PlayerPrefs.SetInt (RALVENIXGameConstants.KEY_LEVELSTARS + 1, 3);
		PlayerPrefs.SetInt (RALVENIXGameConstants.KEY_LEVELSTARS + 2, 1);
		Profile.CarsOwned = 2;
		ProfileUIManager screen = OpenProfile ();
		Assert.Equal ("2.7%", screen.progressPercent.text);
		Assert.Equal ("2", screen.trucksOwned.text);
		Assert.Equal ("12000", screen.totalCoins.text);
		Assert.Equal ("Player", screen.userName.text);
	}

	[Fact]
	public void EditingTheNameSavesItAndAnEmptyNameIsKeptEmpty ()
	{
		ProfileUIManager screen = OpenProfile ();
		// The input starts out non-interactive, so the assert shows that EditName is what enables
		// it.
		screen.nameInput.interactable = false;
		screen.EditName ();
		Assert.True (screen.nameInput.interactable);
		screen.nameInput.text = "Ana";
		screen.SaveEditedName ();
		Assert.Equal ("Ana", RALVENIXGameConstants.playerName);
		Assert.Equal ("Ana", screen.nameInputPlaceHolder.text);

		// An empty name is saved as empty, and the reopened screen shows it as "" rather than the
		// default "Player".
		screen.nameInput.text = "";
		screen.SaveEditedName ();
		Assert.Equal ("", RALVENIXGameConstants.playerName);
		screen.Back ();
		Find<ChapterSelect> ().OpenProfile ();
		Engine.RunFrames (2);
		Assert.Equal ("", Find<ProfileUIManager> ().userName.text);
	}

	[Fact]
	public void SignInThenAchievementsAndTheButtonsLeadWhereTheyName ()
	{
		ProfileUIManager screen = OpenProfile ();
		// Offline, sign-in only shows the no-internet alert. Online, it stays unauthenticated
		// until the sign-in is answered.
		screen.GPG ();
		Assert.Contains ("NO INTERNET CONNECTION.: YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", Prime31.EtceteraAndroid.shownAlerts);
		Online ();
		screen.GPG ();
		Assert.False (GameServicesHelper.isAuthenticated ());
		GameServicesHelper.AnswerSignIn ();
		screen.GPG ();
		screen.GPG ();
		// Of the two presses after the answered sign-in, exactly one shows achievements.
		Assert.Equal (1, GameServicesHelper.achievementsShown);

		screen.Settings ();
		screen.Store ();
		Engine.RunFrames (1);
		Assert.True (SceneManager.GetSceneByName ("Settings").isLoaded);
		Assert.True (SceneManager.GetSceneByName ("Store").isLoaded);
		screen.Back ();
		// Back unloads the Profile scene and clears isProfileOn.
		Assert.False (SceneManager.GetSceneByName ("Profile").isLoaded);
		Assert.False (ProfileUIManager.isProfileOn);
		ExpectClockGivenUp ();

		Find<ChapterSelect> ().OpenProfile ();
		Engine.RunFrames (2);
		Find<ProfileUIManager> ().Home ();
		Engine.RunFrames (1);
		Assert.Equal ("ChapterSelect", SceneManager.GetActiveScene ().name);
	}
}

public class DeviceTests : GameTest
{
	[Theory]
	[InlineData (1920, 1080, DeviceSize.ScreenAspect.ASPECT_427_240)]
	[InlineData (2048, 1536, DeviceSize.ScreenAspect.ASPECT_4_3)]
	[InlineData (1280, 800, DeviceSize.ScreenAspect.ASPECT_16_10)]
	[InlineData (960, 640, DeviceSize.ScreenAspect.ASPECT_3_2)]
	[InlineData (800, 480, DeviceSize.ScreenAspect.ASPECT_5_3)]
	public void TheAspectRatioIsDetectedFromTheScreen (int width, int height, DeviceSize.ScreenAspect aspect)
	{
		Screen.width = width;
		Screen.height = height;
		StartGame ();
		Engine.RunFrames (2);
		// 1920 by 1080 gives a ratio of 1.778, which the detector files as ASPECT_427_240, the
		// same as 427 / 240.
		Assert.Equal (aspect, DeviceSize.m_curAspectRatio);
	}

	[Fact]
	public void APhoneIsToldFromATabletByTheScreensInches ()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		Screen.dpi = 420;
		// Its diagonal is about 2203 pixels, which at 420 dpi is about 5.2 inches.
		Assert.True (DeviceSize.isPhone ());
		Screen.width = 2048;
		Screen.height = 1536;
		Screen.dpi = 264;
		Assert.False (DeviceSize.isPhone ());
		// The tablet's diagonal is 2560 pixels, which at 264 dpi is about 9.7 inches.
		Assert.InRange (DeviceSize.devSize, 9.6, 9.8);
	}

	[Fact]
	public void AdjustPositionRaisesItsObjectOnce ()
	{
		AdjustPosition adjust = SceneFiller.Create<AdjustPosition> ();
		adjust.transform.position = new Vector3 (1, 2, 3);
		Engine.RunFrames (3);
		// y goes from 2 to 2.15 over three frames, so the object is raised by 0.15 only once.
		Assert.Equal (2.15f, adjust.transform.position.y, 4);
	}
}
