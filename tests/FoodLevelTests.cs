using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FoodLevelTests : GameTest
{
	// The player leaves the driving level of level 3 for its food level, as a retry of it would.
	static GameplayUI OpenFoodLevel (bool marketing = false)
	{
		GameplayConstants.isMarketingDone = marketing;
		DriveLevel (3);
		SceneManager.LoadScene ("AnimatedLoading");
		Engine.RunSeconds (3.7f);
		Assert.Equal ("FoodGameplay", SceneManager.GetActiveScene ().name);
		return Find<GameplayUI> ();
	}

	[Fact]
	public void ServingFillsTheEarningsBarDropsCoinsAndShowsStars ()
	{
		GameplayUI ui = OpenFoodLevel ();
		Assert.Equal (10f, ui.earningGoalProgress.maxValue);
		Assert.True (GameplayConstants.isDynamicOrderDataLoaded);

		ui.IncrementEarningProgress (4f);
		Engine.RunSeconds (2.5f);
		Assert.Equal (4f, ui.earningGoalProgress.value, 3);

		ui.PlayCustomerCoins (new Vector3 (2, 1, 0), 1);
		Assert.True (ui.customerCoins.isPlaying);
		Assert.Equal (2f, ui.customerCoins.transform.position.x);
		Assert.True (ui.customerEarnings [1].isPlaying);

		// The player taps the coin the customer left.
		Input.mousePosition = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		Input.mouseUp.Add (0);
		Engine.RunFrames (1);
		Assert.Equal (250, PlayerPrefs.GetInt ("PlayerMoney"));

		ui.PlayLevelStars (2);
		Assert.Equal (2, ui.LevelStars.ea);
		Assert.True (ui.LevelStars.gameObject.activeSelf);
	}

	[Fact]
	public void MarketingRaisesTheCustomerTarget ()
	{
		GameplayUI ui = OpenFoodLevel (true);
		Assert.Equal (15f, ui.earningGoalProgress.maxValue);
	}

	[Fact]
	public void TheInventoryFollowsTheTrucksTypeAndLevel ()
	{
		GameplayConstants.currentLevelTruck = new Truck (TruckType.IceCream, 2);
		OpenFoodLevel ();
		TruckLevelInventoryManager inventory = Find<TruckLevelInventoryManager> ();
		Assert.Same (inventory.iceCreamTextures [0], inventory.mainMaterials [0].mainTexture);
		Assert.Same (inventory.iceCreamTextures [7], inventory.drinkMaterials [2].mainTexture);
		Assert.False (inventory.allFoodItems [7].GetComponent<BoxCollider> ().enabled);
		Assert.False (inventory.allFoodItems [5].GetComponent<BoxCollider> ().enabled);
		Assert.True (inventory.allFoodItems [4].GetComponent<BoxCollider> ().enabled);
		Assert.Equal (0.5f, inventory.allFoodItems [5].GetComponent<MeshRenderer> ().material.color.a);
	}

	[Fact]
	public void TheLoadingScreensShowTheirTipsAndTheTutorialCustomerEndsTheTutorial ()
	{
		Host.parkingSpots = 1;
		StartAtChapterSelect ();
		GameplayConstants.isFoodTutorial = true;
		SceneManager.LoadScene ("AnimatedLoading");
		Engine.RunFrames (3);
		Assert.StartsWith ("LOADING...", Find<LoadingTips> ().loadingPercentage.text);
		Assert.Contains (Find<LoadingScreenSuggestions> ().loadingText.text, new [] { "Serve fast.", "Stock up well." });
		Assert.Equal ("Replay completed levels to keep earning bonus coins.", Find<LoadingTips> ().signText.text);
		Engine.RunSeconds (3.6f);
		Assert.Equal ("FoodTutorial", SceneManager.GetActiveScene ().name);

		Find<TutCustomer> ().EndTut ();
		Engine.RunFrames (1);
		Assert.Equal ("FoodGameplay", SceneManager.GetActiveScene ().name);
	}
}
