/*
 * Drives level 3's food stage end to end through the game's own scenes. The helpers move a player
 * from the driving level into FoodGameplay, turn world positions into taps for the orthographic
 * camera, and serve customers until the GameOver scene loads. Each test sets the GameplayConstants
 * flags it needs before loading any scene. It then checks the scores, coins and scene names the
 * game leaves behind.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FoodLevelTests : GameTest
{
	// The player leaves the driving level of level 3 for its food level, as a retry of it would.
	static GameplayUI OpenFoodLevel (bool marketing = false)
	{
		// Set before any scene loads, so the food level already has it when it opens and its
		// customer target rises, as MarketingRaisesTheCustomerTarget checks.
		GameplayConstants.isMarketingDone = marketing;
		DriveLevel (3);
		SceneManager.LoadScene ("AnimatedLoading");
		// These tests let AnimatedLoading run for 3.7 s before the food scene is active, and the
		// assertion below catches a scene that is still loading.
		Engine.RunSeconds (3.7f);
		Assert.Equal ("FoodGameplay", SceneManager.GetActiveScene ().name);
		return Find<GameplayUI> ();
	}

	// The player taps a point of the food level, as its camera shows it.
	static void TapAt (Vector3 world)
	{
		Camera cam = Camera.main;
		// Maps world to screen for an orthographic camera centred on x = y = 0, as the food
		// scene's camera at (0, 0, -10) is. The view is 2 × orthographicSize high and that times
		// aspect wide, so world x = 0 lands at Screen.width / 2 and x = orthographicSize × aspect
		// at the right edge.
		Input.mousePosition = new Vector3 ((world.x / (2f * cam.orthographicSize * cam.aspect) + 0.5f) * Screen.width, (world.y / (2f * cam.orthographicSize) + 0.5f) * Screen.height, 0);
		// A release of button 0, then one frame so the game handles it.
		Input.mouseUp.Add (0);
		Engine.RunFrames (1);
	}

	// The player keeps tapping the truck's three open items in turn until the end screen opens.
	static void ServeEveryone ()
	{
		TruckLevelInventoryManager inventory = Find<TruckLevelInventoryManager> ();
		// Each pass taps items 0, 1 and 2, one frame each, then checks whether GameOver has
		// loaded; 2000 is the limit handed to RunUntil.
		RunUntil (() => {
			for (int item = 0; item < 3; item++)
				TapAt (inventory.allFoodItems [item].transform.position);
			return SceneManager.GetSceneByName ("GameOver").isLoaded;
		}, 2000);
	}

	[Fact]
	public void AReturningPlayersLevelGoesFromBeginThroughParkingAndServingToTheEndScreen ()
	{
		StartAtChapterSelect ();
		// A returning player past both tutorials, so the food level that follows is FoodGameplay
		// and not FoodTutorial.
		GameplayConstants.isNotFirstGameplay = true;
		GameplayConstants.isNotDrivingTutorial = true;
		GameplayConstants.isFoodTutorial = false;
		Find<ChapterSelect> ().OpenCityDrive (1);
		Engine.RunFrames (2);
		LevelSelect screen = Find<LevelSelect> ();
		screen.StartLevel ("Level_1_3");
		screen.ShowInvestmentPopup ();
		screen.BeginGameplay (false);
		Engine.RunSeconds (0.5f);
		// The player drives off and parks in spot 0, the only spot the driving level starts
		// active; the parked popup must show before ContinueToFood.
		Tap ();
		ParkIn (GameManager.gameManager.allParkings [0]);
		Assert.True (UIManager.ui.parkedPopup.activeSelf);
		UIManager.ui.ContinueToFood ();
		Engine.RunSeconds (3.7f);
		Assert.Equal ("FoodGameplay", SceneManager.GetActiveScene ().name);

		// The first customer waits out its patience (30 + 25 × 0.6 + 20 × 0.3 s) and leaves; the other nine are served.
		Engine.RunSeconds (51.5f);
		// The patience works out to 30 + 15 + 6 = 51 s, so 51.5 s is just past it. By then five
		// customers have arrived and none is served, so the goal bar is still 0.
		GameplayUI ui = Find<GameplayUI> ();
		Assert.Equal ("5", ui.customersArrived.text);
		Assert.Equal (0f, ui.earningGoalProgress.value);
		ServeEveryone ();
		Assert.Equal ("10", ui.customersArrived.text);
		// Ten arrived and nine served is 90 %, the ratio the star count below rests on.
		Assert.Equal (9, RALVENIXGameConstants.TotalCustomerCount);
		Assert.True (ui.customerEarnings [1].isPlaying);
		Assert.True (MainGameController.gameIsFinished);

		// 90 % served is three stars, and the end screen pays the level's three-star earnings and its first-play bonus.
		Assert.Equal (3, RALVENIXGameConstants.currentStarCount);
		Assert.Equal (3, ui.LevelStars.ea);
		Assert.Equal (3, ScoreManager.GetStarsFor (3));
		Engine.RunFrames (2);
		// 1690 is the level's three-star earnings and 260 the first-play bonus. The balance takes
		// 1300 off twice and adds those 1950.
		Assert.Equal (1690 + 260, Find<GameOverTotalEarningsCalculator> ().totalCoinEarned);
		Assert.Equal (12000 - 1300 - 1300 + 1950, RALVENIXGameConstants.TotalCoins);
		Assert.Equal ("00:00", Find<GameOver> ().Timer.text);
		Engine.RunSeconds (2f);
		// Two seconds on, the goal bar reads the nine served, compared to three decimal places.
		Assert.Equal (9f, ui.earningGoalProgress.value, 3);
		ExpectClockGivenUp ();
	}

	[Fact]
	public void CustomersWhoAllLeaveUnservedGiveOneStar ()
	{
		OpenFoodLevel ();
		// 160 s outlasts every customer's patience, so the level ends with nobody served.
		Engine.RunSeconds (160f);
		Assert.True (SceneManager.GetSceneByName ("GameOver").isLoaded);
		Assert.Equal (1, RALVENIXGameConstants.currentStarCount);
		Assert.Equal (0, RALVENIXGameConstants.TotalCustomerCount);
		// 1430 is the one-star earnings, the same figure as the one-star replay row of
		// EndScreenTests, plus the 260 first-play bonus.
		Assert.Equal (1430 + 260, Find<GameOverTotalEarningsCalculator> ().totalCoinEarned);
		ExpectClockGivenUp ();
	}

	[Fact]
	public void AutoServeWithAVideoServesWithoutTaps ()
	{
		// Starts one short of the three that the rate-us popup waits for; a three-star ending adds
		// one.
		RALVENIXGameConstants.RateUs_3_StarCountDay_1 = 2;
		GameplayUI ui = OpenFoodLevel ();
		Online ();
		// Without a rewarded video the call only alerts. Once IronSource has one, auto-serve runs
		// and all ten customers are served without a tap.
		ui.GetAutoServeWithVideo ();
		Assert.Contains ("No Video Available.: Please Try Again Later.", Prime31.EtceteraAndroid.shownAlerts);
		IronSource.Agent.MakeRewardedVideoAvailable ();
		ui.GetAutoServeWithVideo ();
		RunUntil (() => SceneManager.GetSceneByName ("GameOver").isLoaded);
		Assert.Equal (10, RALVENIXGameConstants.TotalCustomerCount);
		Assert.Equal (3, RALVENIXGameConstants.currentStarCount);

		// A three-star level counts for the day's rate-us popup.
		Assert.Equal (3, RALVENIXGameConstants.RateUs_3_StarCountDay_1);
		Engine.RunFrames (2);
		ExpectClockGivenUp ();
	}

	[Fact]
	public void TappingTheCoinACustomerLeftPaysIt ()
	{
		OpenFoodLevel ();
		// Screen centre is world (0, 0), where the food scene places the coinPack-1 collider.
		Input.mousePosition = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		Input.mouseUp.Add (0);
		Engine.RunFrames (1);
		Assert.Equal (250, PlayerPrefs.GetInt ("PlayerMoney"));
	}

	[Fact]
	public void MarketingRaisesTheCustomerTarget ()
	{
		GameplayUI ui = OpenFoodLevel (true);
		// With marketing done the target is 15, and the bar's maxValue holds it from the moment
		// the level opens.
		Assert.Equal (15f, ui.earningGoalProgress.maxValue);
	}

	[Fact]
	public void TheInventoryFollowsTheTrucksTypeAndLevel ()
	{
		GameplayConstants.currentLevelTruck = new Truck (TruckType.IceCream, 2);
		OpenFoodLevel ();
		TruckLevelInventoryManager inventory = Find<TruckLevelInventoryManager> ();
		// Ice cream textures go to the materials by index: texture 0 to main material 0 and
		// texture 7 to drink material 2.
		Assert.Same (inventory.iceCreamTextures [0], inventory.mainMaterials [0].mainTexture);
		Assert.Same (inventory.iceCreamTextures [7], inventory.drinkMaterials [2].mainTexture);
		// At truck level 2, items 5 and 7 are locked: their colliders are off so taps miss them,
		// and item 5 is drawn at half alpha. Item 4 is open.
		Assert.False (inventory.allFoodItems [7].GetComponent<BoxCollider> ().enabled);
		Assert.False (inventory.allFoodItems [5].GetComponent<BoxCollider> ().enabled);
		Assert.True (inventory.allFoodItems [4].GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0.5f, inventory.allFoodItems [5].GetComponent<MeshRenderer> ().material.color.a);

		// At level 3 only the last item is locked, with its tray.
		GameplayConstants.currentLevelTruck = new Truck (TruckType.IceCream, 3);
		// The retry reloads through AnimatedLoading, so the inventory is looked up again in the
		// new scene.
		Find<FoodGamePause> ().RetryLevel ();
		Engine.RunSeconds (3.7f);
		inventory = Find<TruckLevelInventoryManager> ();
		Assert.False (inventory.allFoodItems [7].GetComponent<BoxCollider> ().enabled);
		Assert.True (inventory.allFoodItems [5].GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0.5f, inventory.allTrays [7].GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void ANewPlayersFirstFoodLevelIsTheTutorialAndTheNextIsNot ()
	{
		// No tutorial flags are set here, unlike the returning player's setup.
		DriveLevel (3, 1, false);
		Tap ();
		ParkIn (GameManager.gameManager.allParkings [0]);
		UIManager.ui.ContinueToFood ();
		Engine.RunFrames (3);
		// Three frames into AnimatedLoading the tips and one of the scene's two suggestions show;
		// another 3.6 s brings the total near the 3.7 s used elsewhere.
		Assert.StartsWith ("LOADING...", Find<LoadingTips> ().loadingPercentage.text);
		Assert.Contains (Find<LoadingScreenSuggestions> ().loadingText.text, new [] { "Serve fast.", "Stock up well." });
		Assert.Equal ("Replay completed levels to keep earning bonus coins.", Find<LoadingTips> ().signText.text);
		Engine.RunSeconds (3.6f);
		Assert.Equal ("FoodTutorial", SceneManager.GetActiveScene ().name);

		// Ending the tutorial goes straight to FoodGameplay, and a retry after it no longer
		// returns to the tutorial.
		Find<TutCustomer> ().EndTut ();
		Engine.RunFrames (2);
		Assert.Equal ("FoodGameplay", SceneManager.GetActiveScene ().name);
		Find<FoodGamePause> ().RetryLevel ();
		Engine.RunSeconds (3.7f);
		Assert.Equal ("FoodGameplay", SceneManager.GetActiveScene ().name);
	}
}
