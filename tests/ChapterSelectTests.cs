/*
 * These tests drive the chapter-select screen from StartAtChapterSelect and check it against
 * shared static state such as RALVENIXGameConstants, ScoreManager, GameplayConstants and
 * PlayerPrefs. State is changed between steps, and Open reopens the scene so the screen reads it
 * again; the test then looks at the coins, the unlocked areas and the popups. Scene loads are
 * queued until the end of a frame, so Engine.RunFrames or RunSeconds must run before the active or
 * loaded scenes are checked.
 */
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ChapterSelectTests : GameTest
{
	[Fact]
	public void NewPlayerGetsStartingCoinsOnceAndSeesTheBalance ()
	{
		StartAtChapterSelect ();
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);
		Assert.Equal ("12000", Find<ChapterSelect> ().coinBalance.text);

		// The starting 12000 coins are given only once: after the balance is set to 500 and the
		// screen is reopened, both the total and the label stay at 500.
		RALVENIXGameConstants.TotalCoins = 500;
		Open ("ChapterSelect");
		Assert.Equal (500, RALVENIXGameConstants.TotalCoins);
		Assert.Equal ("500", Find<ChapterSelect> ().coinBalance.text);
	}

	[Fact]
	public void AreasOpenAtLevels15And35And53AndALockedAreaShowsItsPopup ()
	{
		StartAtChapterSelect ();
		ChapterSelect screen = Find<ChapterSelect> ();
		// On a fresh start, areas 1 to 3 are all locked, and opening the locked area 3 shows
		// areaLockedPopups [1].
		Assert.Equal (new [] { false, false, false }, new [] { screen.bAreasUnlocked [1], screen.bAreasUnlocked [2], screen.bAreasUnlocked [3] });
		screen.OpenCityDrive (3);
		Assert.True (screen.areaLockedPopups [1].activeSelf);

		// Unlocking chapters 2 and 3 opens areas 1 and 2 but not 3, and only after the screen is
		// rebuilt by reopening it.
		ScoreManager.UnlockChapters (2);
		ScoreManager.UnlockChapters (3);
		Open ("ChapterSelect");
		screen = Find<ChapterSelect> ();
		Assert.True (screen.bAreasUnlocked [1]);
		Assert.True (screen.bAreasUnlocked [2]);
		Assert.False (screen.bAreasUnlocked [3]);
		screen.OpenCityDrive (3);
		// The load asked for by OpenCityDrive happens at the end of a frame, so one frame must run
		// before LevelSelect is the active scene.
		Engine.RunFrames (1);
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
		Assert.Equal (3, LevelSelect.areaSelected);
		Assert.Equal (GameModePF.CITY_DRIVING, RALVENIXGameConstants.gameModePF);
	}

	[Fact]
	public void ChallengeIsUnlockedWithCoinsThenOpens ()
	{
		StartAtChapterSelect ();
		ChapterSelect screen = Find<ChapterSelect> ();
		RALVENIXGameConstants.TotalCoins = 4000;
		screen.OpenChallenge ();
		Assert.True (screen.ChallengeLockedPopUp.activeSelf);
		Assert.Equal ("You only have 4000 coins.", screen.totalCoinsChallenge.text);

		// Traced: 4000 coins are not enough, 5000 are, and the unlock leaves 800, so it costs
		// 4200; opening the challenge afterwards spends nothing more.
		RALVENIXGameConstants.TotalCoins = 5000;
		screen.OpenChallenge ();
		Assert.True (screen.ChallengeUnLockedPopUp.activeSelf);
		screen.ChallengeUnlockNowUnlocked ();
		Assert.Equal (800, RALVENIXGameConstants.TotalCoins);
		Assert.True (screen.ChallengeCongratsPopUp.activeSelf);

		screen.OpenChallenge ();
		Engine.RunFrames (1);
		Assert.Equal ("LevelSelect_Challenge", SceneManager.GetActiveScene ().name);
		Assert.Equal (800, RALVENIXGameConstants.TotalCoins);
	}

	[Fact]
	public void MenuButtonsReachTheScenesAndServicesTheyName ()
	{
		StartAtChapterSelect ();
		ChapterSelect screen = Find<ChapterSelect> ();
		screen.OpenStore ();
		screen.OpenProfile ();
		screen.OpenSettings ();
		Engine.RunFrames (1);
		// All three scenes are still loaded after one frame, so the Profile and Settings loads
		// cannot be single loads, because a single load clears the loaded list.
		Assert.True (SceneManager.GetSceneByName ("Store").isLoaded);
		Assert.True (SceneManager.GetSceneByName ("Profile").isLoaded);
		Assert.True (SceneManager.GetSceneByName ("Settings").isLoaded);
		Assert.True (ProfileUIManager.isProfileOn);
		ExpectClockGivenUp ();

		screen.OpenAchievement ();
		// With no connection, the achievements button only shows an alert; after Online and an
		// answered sign-in, two presses count as one showing.
		Assert.Contains ("NO INTERNET CONNECTION.: YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", EtceteraAndroid.shownAlerts);
		Online ();
		GameServicesHelper.AnswerSignIn ();
		screen.OpenAchievement ();
		screen.OpenAchievement ();
		Assert.Equal (1, GameServicesHelper.achievementsShown);

		screen.StartFreeModeScene ("Level_free_Roadsigns");
		Engine.RunSeconds (0.2f);
		// The active scene is the first in the loaded list, so roadsigns was loaded ahead of
		// Level_free_Roadsigns, which joined it additively.
		Assert.Equal ("roadsigns", SceneManager.GetActiveScene ().name);
		Assert.True (SceneManager.GetSceneByName ("Level_free_Roadsigns").isLoaded);

		Open ("ChapterSelect");
		Find<ChapterSelect> ().Garage ();
		Engine.RunFrames (1);
		Assert.Equal ("Garage", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void ControlsChoiceIsSaved ()
	{
		StartAtChapterSelect ();
		ChapterSelectControlsSelecter controls = Find<ChapterSelectControlsSelecter> ();
		controls.SelectRHS ();
		Assert.Equal (1, PlayerPrefs.GetInt ("drive"));
		Assert.True (RALVENIXGameConstants.ControlsFlipped);
		controls.SelectLHS ();
		Assert.Equal (2, PlayerPrefs.GetInt ("drive"));
		Assert.False (RALVENIXGameConstants.ControlsFlipped);
	}

	[Fact]
	public void CoinsLeftInAnAbandonedLevelComeBackOnce ()
	{
		StartAtChapterSelect ();
		RALVENIXGameConstants.TotalCoins = 1000;
		GameplayConstants.currentGameplayActive = true;
		GameplayConstants.currentLevelTotalInvestment = 2500;
		// Traced: 1000 coins plus the 2500 invested in an abandoned level gives 3500 on reopening;
		// a second reopening adds nothing, so the refund happens only once.
		Open ("ChapterSelect");
		Assert.Equal (3500, RALVENIXGameConstants.TotalCoins);
		Open ("ChapterSelect");
		Assert.Equal (3500, RALVENIXGameConstants.TotalCoins);
	}
}
