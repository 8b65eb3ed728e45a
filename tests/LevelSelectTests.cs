/*
 * Drives the level-select screen from chapter select through one level's popups and checks the
 * coins each choice takes or returns. OpenLevel is the shared entry: it opens city drive chapter
 * 1, waits two frames for the screen, and starts the named level, so each test begins on that
 * level's first popup. The figures come from a starting balance of 12000 coins and the level
 * tables. The checks read static state on RALVENIXGameConstants and GameplayConstants, which the
 * screen writes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSelectTests : GameTest
{
	static LevelSelect OpenLevel (string level)
	{
		StartAtChapterSelect ();
		Find<ChapterSelect> ().OpenCityDrive (1);
		Engine.RunFrames (2);
		LevelSelect screen = Find<LevelSelect> ();
		screen.StartLevel (level);
		return screen;
	}

	[Fact]
	public void ALevelShowsItsBriefInvestmentStockAndMarketing ()
	{
		LevelSelect screen = OpenLevel ("Level_1_3");
		Assert.True (screen.stockPopup.activeSelf);
		Assert.Equal ("Level 3", screen.levelNoText.text);
		Assert.Equal ("1300", screen.textStockUpCost.text);
		Assert.Equal ("1300", screen.textInvestmentCost.text);
		Assert.Equal ("650", screen.textMarketingCost.text);
		// The total is stock plus investment, 1300 + 1300 = 2600, and the 650 for marketing is not
		// part of it.
		Assert.Equal ("2600", screen.totalInvest.text);
		Assert.Equal ("Day 3: serve every customer you can.", screen.levelBrief.levelIntroText.text);
		Assert.Equal ("INVEST", screen.levelBrief.investmentButtonText.text);
		Assert.Same (screen.parking, screen.investmentIcon.sprite);
	}

	[Fact]
	public void BeginningWithMarketingSpendsEveryCostAndStartsTheLevel ()
	{
		LevelSelect screen = OpenLevel ("Level_1_3");
		screen.ShowInvestmentPopup ();
		Assert.True (screen.marketingPopup.activeSelf);
		screen.BeginGameplay (true);
		// With marketing, all three costs leave the balance: 12000 - 3250 = 8750. The same 3250 is
		// recorded as the level's total investment.
		Assert.Equal (12000 - 1300 - 1300 - 650, RALVENIXGameConstants.TotalCoins);
		Assert.Equal (3250, GameplayConstants.currentLevelTotalInvestment);
		Assert.True (GameplayConstants.currentGameplayActive);
		Assert.True (GameplayConstants.isMarketingDone);
		Assert.Equal (TruckType.HotDog, GameplayConstants.currentLevelTruck.truckType);

		// After 0.2 seconds roadsigns is the active scene, Level_1_3 is loaded beside it, and the
		// Loading scene has been passed through.
		Engine.RunSeconds (0.2f);
		Assert.Equal ("roadsigns", SceneManager.GetActiveScene ().name);
		Assert.True (SceneManager.GetSceneByName ("Level_1_3").isLoaded);
		Assert.Contains ("Loading", Host.loadedScenes);

		// Left without finishing: the investment comes back once.
		Open ("LevelSelect");
		// The refund restores 8750 + 3250 = 12000, and a second visit adds nothing more.
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);
		Open ("LevelSelect");
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);
	}

	[Fact]
	public void BeginningWithoutMarketingSpendsStockAndInvestmentOnly ()
	{
		LevelSelect screen = OpenLevel ("Level_1_3");
		screen.ShowInvestmentPopup ();
		screen.BeginGameplay (false);
		// Without marketing only 1300 + 1300 is taken, which leaves 9700.
		Assert.Equal (12000 - 1300 - 1300, RALVENIXGameConstants.TotalCoins);
		Assert.False (GameplayConstants.isMarketingDone);
	}

	[Fact]
	public void AReplayAndARegularLevelSpendOnlyWhatTheyShow ()
	{
		// A replay spends neither stock nor investment, and leaving it refunds nothing.
		GameplayConstants.IncrementPlayCount (3);
		LevelSelect screen = OpenLevel ("Level_1_3");
		RALVENIXGameConstants.TotalCoins = 1000;
		screen.ShowInvestmentPopup ();
		screen.BeginGameplay (false);
		Assert.Equal (1000, RALVENIXGameConstants.TotalCoins);
		Open ("LevelSelect");
		Assert.Equal (1000, RALVENIXGameConstants.TotalCoins);

		// A regular level's first play spends its stock only, as its total shows.
		int[] investments = GameplayConstants.InvestmentAmounts;
		// Level 2's investment is raised to 500 and the array is assigned back. The total still
		// reads 1200, so only stock is counted, and 5000 - 1200 = 3800 remains.
		investments [1] = 500;
		GameplayConstants.InvestmentAmounts = investments;
		RALVENIXGameConstants.TotalCoins = 5000;
		screen = Find<LevelSelect> ();
		screen.StartLevel ("Level_1_2");
		Assert.Equal ("1200", screen.totalInvest.text);
		screen.ShowInvestmentPopup ();
		screen.BeginGameplay (false);
		Assert.Equal (5000 - 1200, RALVENIXGameConstants.TotalCoins);
	}

	[Fact]
	public void APlayerShortOfCoinsGetsTheVideoOfferAndSpendsNothing ()
	{
		LevelSelect screen = OpenLevel ("Level_1_3");
		RALVENIXGameConstants.TotalCoins = 1000;
		screen.ShowInvestmentPopup ();
		// With 1000 coins against 2600, the video offer appears instead of the marketing popup and
		// nothing is spent.
		Assert.True (screen.watchVideoPopup.activeSelf);
		Assert.False (screen.marketingPopup.activeSelf);
		Assert.Equal (1000, RALVENIXGameConstants.TotalCoins);
		screen.OpenStore ();
		Engine.RunFrames (1);
		Assert.True (SceneManager.GetSceneByName ("Store").isLoaded);
	}

	[Fact]
	public void UpgradeTruckSpendsCoinsAndRaisesTheTruckLevel ()
	{
		LevelSelect screen = OpenLevel ("Level_1_5");
		Assert.True (screen.upgradePopup.activeSelf);
		// Level 5 first asks for a truck upgrade. Paying 6000 of 12000 raises the hot dog truck to
		// level 2 with health 4, and the stock popup follows.
		Assert.Equal ("6000", screen.textUpgradeCost.text);
		screen.UpgradeTruck ();
		Assert.Equal (6000, RALVENIXGameConstants.TotalCoins);
		Assert.Equal (2, GameplayConstants.HotDogTruckLevel);
		Assert.Equal (4, GameplayConstants.HotDogTruckHealth);
		Assert.True (screen.stockPopup.activeSelf);

		// With only 100 coins the upgrade is refused, nothing changes, and the video offer opens.
		RALVENIXGameConstants.TotalCoins = 100;
		screen.UpgradeTruck ();
		Assert.Equal (100, RALVENIXGameConstants.TotalCoins);
		Assert.Equal (2, GameplayConstants.HotDogTruckLevel);
		Assert.True (screen.watchVideoPopup.activeSelf);
	}

	[Fact]
	public void ALockedTrucksLevelOffersItAndPurchaseTruckOpensTheGarage ()
	{
		LevelSelect screen = OpenLevel ("Level_1_15");
		Assert.True (screen.truckPurchasePopup.activeSelf);
		Assert.Equal ("The Kream Kart", screen.levelBrief.newTruckName.text);
		screen.PurchaseTruck ();
		Engine.RunFrames (1);
		Assert.Equal ("Garage", SceneManager.GetActiveScene ().name);
		Assert.Equal (TruckType.IceCream, LevelSelect.changedTruck);
	}

	[Fact]
	public void RestartAndNextLevelLoadTheRightLevel ()
	{
		// The unlocked-truck panel's button starts the level chosen.
		OpenLevel ("Level_1_3").LevelCarUnlockedPanelPopup ();
		Engine.RunSeconds (0.2f);
		Assert.True (SceneManager.GetSceneByName ("Level_1_3").isLoaded);

		// RestartLevel takes the level number as a string, while LoadNextLevel and StartNextLevel
		// take ints.
		LevelDataManager.instance.RestartLevel ("3");
		Engine.RunFrames (1);
		Assert.Equal ("roadsigns", SceneManager.GetActiveScene ().name);
		Assert.True (SceneManager.GetSceneByName ("Level_1_3").isLoaded);

		LevelDataManager.instance.LoadNextLevel (4);
		Engine.RunSeconds (0.2f);
		Assert.True (SceneManager.GetSceneByName ("Level_1_4").isLoaded);

		// StartNextLevel loads no level here: it records MODE_SELECT as the current scene and
		// Intro becomes active.
		LevelDataManager.instance.StartNextLevel (5);
		Engine.RunFrames (1);
		Assert.Equal (GameConstants.Scenes.MODE_SELECT, GameConstants.constants.currentScene);
		Assert.Equal ("Intro", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void BackButtonClosesOnePopupAtATimeThenReturnsToChapterSelect ()
	{
		LevelSelect screen = OpenLevel ("Level_1_3");
		// The first press only hides the stock popup. The second returns to ChapterSelect and
		// resets the game mode to GAME_MODE_NONE.
		screen.BackButton ();
		Assert.False (screen.stockPopup.activeSelf);
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
		screen.BackButton ();
		Engine.RunFrames (1);
		Assert.Equal ("ChapterSelect", SceneManager.GetActiveScene ().name);
		Assert.Equal (GameModePF.GAME_MODE_NONE, RALVENIXGameConstants.gameModePF);
	}
}
