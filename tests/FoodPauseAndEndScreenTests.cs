/*
 * Checks the food level's pause menu and the GameOver end screen. FoodPauseTests opens level 3's
 * food scene through AnimatedLoading and calls FoodGamePause's methods directly. It reads back
 * Time.timeScale, audio volumes, PlayerPrefs, coin refunds and the ads shown. EndScreenTests skips
 * the food stage: End drives a level, writes the star count straight into RALVENIXGameConstants
 * and loads GameOver on top, so each test sees what the end screen pays and where its buttons
 * lead.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FoodPauseTests : GameTest
{
	static FoodGamePause OpenFoodLevel ()
	{
		DriveLevel (3);
		SceneManager.LoadScene ("AnimatedLoading");
		Engine.RunSeconds (3.7f);
		return Find<FoodGamePause> ();
	}

	[Fact]
	public void PauseSettingsVolumesAndSensitivity ()
	{
		// Saved before the level opens, so the pause menu's slider and the music source both start
		// from it.
		PlayerPrefs.SetFloat ("Volume", 0.25f);
		FoodGamePause pause = OpenFoodLevel ();
		Assert.Equal (0.25f, pause.musicVolume.value);
		Assert.Equal (0.25f, AudioManager.aud.musicSource.volume);

		// Escape pauses by setting Time.timeScale to 0 and showing the menu; Pause (false) undoes
		// both.
		Input.keysDown.Add (KeyCode.Escape);
		Engine.RunFrames (1);
		Assert.Equal (0f, Time.timeScale);
		Assert.True (pause.pauseMenu.activeSelf);
		pause.Pause (false);
		Assert.Equal (1f, Time.timeScale);

		// Settings loads its own scene, checked with isLoaded rather than as the active scene.
		pause.Settings ();
		Engine.RunFrames (1);
		Assert.True (SceneManager.GetSceneByName ("Settings").isLoaded);

		// The slider is written first and its handler called after. The new volume reaches the
		// music source and is saved under the same Volume key read at start.
		pause.musicVolume.value = 1f;
		pause.ChangeMusicVolume ();
		Assert.Equal (1f, AudioManager.aud.musicSource.volume);
		Assert.Equal (1f, PlayerPrefs.GetFloat ("Volume"));
		// Turning effects to 0 also logs an analytics event.
		pause.fxVolume.value = 0f;
		pause.ChangeFXVolume ();
		Assert.Equal (0f, AudioManager.aud.fxSource.volume);
		Assert.Contains ("SFX OFF / Tapped", GAHelper.loggedEvents);

		// maxValue goes up to 5 first so that the value 3 lies within the slider's range. The
		// handler copies it into tiltSensitivity and saves it under a key for the current car.
		pause.steeringSensitivitySlider.maxValue = 5;
		pause.steeringSensitivitySlider.value = 3;
		pause.SteeringSensitivity ();
		Assert.Equal (3, RALVENIXGameConstants.tiltSensitivity);
		Assert.Equal (3f, PlayerPrefs.GetFloat ("sensitivity" + PlayerPrefs.GetString ("CurrentCar")));

		// Retrying from a paused game puts Time.timeScale back to 1, so the loading scene does not
		// start frozen.
		pause.Pause (true);
		pause.RetryLevel ();
		Assert.Equal (1f, Time.timeScale);
		Engine.RunFrames (1);
		Assert.Equal ("AnimatedLoading", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void LeavingGivesTheInvestmentBackOnceAndChecksForAnInterstitial ()
	{
		FoodGamePause pause = OpenFoodLevel ();
		// Leave refunds the investment only after Home and only while currentGameplayActive is
		// true. The first Leave keeps 1000. The Leave after Home gives 1000 + 3250 = 4250 and
		// clears the flag. The third Leave, with the flag cleared, pays nothing again.
		RALVENIXGameConstants.TotalCoins = 1000;
		GameplayConstants.currentGameplayActive = true;
		GameplayConstants.currentLevelTotalInvestment = 3250;
		pause.Leave ();
		Assert.Equal (1000, RALVENIXGameConstants.TotalCoins);

		pause.Home ();
		pause.Leave ();
		Assert.Equal (4250, RALVENIXGameConstants.TotalCoins);
		Assert.False (GameplayConstants.currentGameplayActive);
		pause.Leave ("LevelSelect");
		Assert.Equal (4250, RALVENIXGameConstants.TotalCoins);
		// Across the three Leave calls exactly one interstitial is shown, and the named scene
		// loads on the next frame.
		Assert.Single (MoPub.shownAds, ad => ad.StartsWith ("interstitial"));
		Engine.RunFrames (1);
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void NoInterstitialOnceAdsAreBought ()
	{
		FoodGamePause pause = OpenFoodLevel ();
		// With ads bought, the same leave path shows no interstitial.
		RALVENIXGameConstants.AdsPurchased = true;
		pause.LevelSelect ();
		pause.Leave ();
		Assert.DoesNotContain (MoPub.shownAds, ad => ad.StartsWith ("interstitial"));
	}
}

public class EndScreenTests : GameTest
{
	// The driving level of level 3 ends with the given stars, and the end screen opens over it.
	static GameOverTotalEarningsCalculator End (int stars, bool marketing, int earlierPlays = 0, int level = 3)
	{
		// Each earlier play bumps the level's play count, so with earlierPlays = 1 the ending is a
		// replay and pays no first-play bonus.
		GameplayConstants.isMarketingDone = marketing;
		for (int i = 0; i < earlierPlays; i++)
			GameplayConstants.IncrementPlayCount (level);
		DriveLevel (level);
		// The star count is written after the driving level loads and before GameOver opens
		// additively over it; two frames let the end screen pay out.
		RALVENIXGameConstants.currentStarCount = stars;
		SceneManager.LoadScene ("GameOver", LoadSceneMode.Additive);
		Engine.RunFrames (2);
		return Find<GameOverTotalEarningsCalculator> ();
	}

	[Fact]
	public void TheEndScreenPaysTheLevelCountsItUpAndOpensTheNextLevel ()
	{
		GameOverTotalEarningsCalculator earnings = End (3, true);
		// Three stars with marketing is 1690 level earnings + 1235 market profits = 2925. A first
		// play adds the 260 bonus, so the balance becomes 12000 + 3185 = 15185.
		Assert.Equal ("1690", earnings.txtLevelEarnings.text);
		Assert.Equal ("1235", earnings.txtMarketProfits.text);
		Assert.Equal ("260", earnings.txtLevelBonus.text);
		Assert.True (earnings.levelBonusPopup.activeSelf);
		Assert.Equal (12000 + 2925 + 260, RALVENIXGameConstants.TotalCoins);
		// Finishing level 3 unlocks level 4, records one play and ends the active gameplay.
		Assert.True (ScoreManager.IsLevelUnlocked (4));
		Assert.Equal (1, GameplayConstants.GetPlayCount (3));
		Assert.False (GameplayConstants.currentGameplayActive);
		LevelClearedTextOptions remark = Find<LevelClearedTextOptions> ();
		// The remark comes from options3 for three stars, and the assistant sprite is option 2,
		// one below the star count.
		Assert.Equal ("A perfect day!", remark.levelText.text);
		Assert.Same (remark.assistantOptions [2], remark.assistant.sprite);

		// After 8 s the total has counted up to 1690 + 1235 + 260 = 3185, and the balance text
		// matches the stored coins.
		Engine.RunSeconds (8f);
		Assert.Equal ("3185", earnings.txtTotalEarnings.text);
		Assert.Equal (RALVENIXGameConstants.TotalCoins.ToString (), earnings.gameOver.coinBalance.text);
		ExpectClockGivenUp ();
	}

	[Theory]
	[InlineData (1, false, 1430)]
	[InlineData (2, false, 1560)]
	[InlineData (3, false, 1690)]
	[InlineData (1, true, 2340)]
	[InlineData (2, true, 2632)]
	[InlineData (3, true, 2925)]
	public void AReplayPaysByStarsAndMarketingWithoutTheBonus (int stars, bool marketing, int expected)
	{
		// One earlier play makes each row a replay, so the balance grows by exactly the expected
		// pay and the bonus popup stays hidden. With marketing, three stars pays 2925, which is
		// 1690 + 1235.
		GameOverTotalEarningsCalculator earnings = End (stars, marketing, 1);
		Assert.Equal (expected, earnings.totalCoinEarned);
		Assert.Equal (12000 + expected, RALVENIXGameConstants.TotalCoins);
		Assert.False (earnings.levelBonusPopup.activeSelf);
		ExpectClockGivenUp ();
	}

	[Fact]
	public void DoubleCoinsPaysTheEarningsOnceMoreThroughAVideo ()
	{
		GameOverTotalEarningsCalculator earnings = End (3, false);
		int afterLevel = RALVENIXGameConstants.TotalCoins;
		Engine.RunSeconds (8f);
		// Online but with no rewarded video, the button only alerts and pays nothing.
		Online ();
		earnings.DoubleCoins ();
		Assert.Equal (afterLevel, RALVENIXGameConstants.TotalCoins);
		Assert.Contains ("No Video Available.: Please Try Again Later.", Prime31.EtceteraAndroid.shownAlerts);

		IronSource.Agent.MakeRewardedVideoAvailable ();
		earnings.DoubleCoins ();
		// With a video it pays 1950 more, the same 1690 + 260 the first play earned, and hides the
		// multiplier button. 3.1 s later the balance text shows the new total.
		Assert.Equal (afterLevel + 1950, RALVENIXGameConstants.TotalCoins);
		Assert.False (earnings.multiplierBtn.gameObject.activeSelf);
		Engine.RunSeconds (3.1f);
		Assert.Equal ((afterLevel + 1950).ToString (), earnings.gameOver.coinBalance.text);
		ExpectClockGivenUp ();
	}

	[Theory]
	[InlineData ("Replay", "LevelSelect", 3)]
	[InlineData ("OpenNextLevel", "LevelSelect", 4)]
	[InlineData ("OpenLevelSelect", "LevelSelect", 0)]
	[InlineData ("OpenChapterSelect", "ChapterSelect", 0)]
	[InlineData ("Garage", "Garage", 0)]
	public void TheEndScreenButtonsLeadWhereTheyName (string button, string scene, int level)
	{
		GameOver screen = End (2, false).gameOver;
		ExpectClockGivenUp ();
		// Each button is called by its method name through reflection, so a name GameOver lacks
		// makes Invoke throw on a null method. Replay and OpenNextLevel also set the start level
		// to 3 and 4 and open LevelSelect with its stock or upgrade popup.
		typeof (GameOver).GetMethod (button).Invoke (screen, null);
		Engine.RunFrames (2);
		Assert.Equal (scene, SceneManager.GetActiveScene ().name);
		if (level > 0) {
			Assert.Equal (level, RALVENIXGameConstants.startLevelNo);
			Assert.True (Find<LevelSelect> ().stockPopup.activeSelf || Find<LevelSelect> ().upgradePopup.activeSelf);
		}
	}

	[Fact]
	public void FinishingLevel15MakesArea2TheCurrentArea ()
	{
		// Ending level 15 makes chapter select show area 2's bubble as current and sets the next
		// active level to 16.
		GameOver screen = End (2, false, 0, 15).gameOver;
		ExpectClockGivenUp ();
		screen.OpenChapterSelect ();
		Engine.RunFrames (2);
		ChapterSelect chapters = Find<ChapterSelect> ();
		Assert.Same (chapters.currentAreaBubble, chapters.area2Bubble.sprite);
		Assert.Equal (16, ActiveLevelThrobing.nextActiveLevel);
	}

	[Fact]
	public void TheRateUsPopupShowsOnTheThirdThreeStarLevelOfTheFirstDay ()
	{
		// The count is already at three, so this three-star ending opens the rate-us panel and
		// marks it shown for the day; RateUsLater closes it.
		RALVENIXGameConstants.RateUs_3_StarCountDay_1 = 3;
		GameOver screen = End (3, false).gameOver;
		Assert.True (screen.RateUsPanel.activeSelf);
		Assert.True (RALVENIXGameConstants.RateUs_3_StarPopupShownDay_1);
		screen.RateUsLater ();
		Assert.False (screen.RateUsPanel.activeSelf);

		// Online is never called here, so feedback alerts that there is no connection, while the
		// daily reward scene still loads.
		screen.FeedbackButton ();
		Assert.Contains ("NO INTERNET CONNECTION.: YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", Prime31.EtceteraAndroid.shownAlerts);
		screen.DailyRewardButton ();
		Engine.RunFrames (1);
		Assert.True (SceneManager.GetSceneByName ("DailyReward").isLoaded);
		// Without the world clock's date, the last reward's date stays.
		Assert.Equal (new System.DateTime (1985, 8, 18), RALVENIXGameConstants.RewardStoredDate);
		ExpectClockGivenUp ();
	}
}
