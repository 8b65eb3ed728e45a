/*
 * Build takes each loaded Scene and its LoadSceneMode, logs the name in loadedScenes and creates
 * that scene's objects through SceneFiller. The tests' scene loads then find the components, child
 * objects and field values the game's scripts use. The helpers set positions, fixed lists and
 * hidden popups that the tests depend on. The food camera sits at the origin for TapAt, the coin
 * at the screen centre, eight food slots in a row, and popups start inactive until game code shows
 * them. parkingSpots is static state that the next driving level reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: builds each scene's objects as its scene file holds them, when the game loads that scene.
public static class Host
{
	/// <summary>
	/// Every load is appended in order, repeats included, and never cleared here.
	/// </summary>
	public static readonly List<string> loadedScenes = new List<string> ();

	public static void Build (Scene scene, LoadSceneMode mode)
	{
		loadedScenes.Add (scene.name);
		// The default label sits among the cases but is taken only when no case matches; unmatched
		// names without the Level_1_ prefix build nothing.
		switch (scene.name) {
		case "Intro":
			// Intro also registers the truck prefabs, whose paths the garage loads later.
			FirstScene.Build ();
			TruckPrefabs ();
			break;
		case "Garage":
			Garage ();
			break;
		case "Store":
			Store ();
			break;
		case "GameOver":
			GameOver ();
			break;
		case "AnimatedLoading":
			AnimatedLoading ();
			break;
		case "FoodGameplay":
			FoodGameplay ();
			break;
		case "Profile":
			SceneFiller.Create<ProfileUIManager> ();
			break;
		case "Loading":
			SceneFiller.Create<LoadingScene> ();
			break;
		case "DailyReward":
			SceneFiller.Create<DailyRewardsInterface> ();
			break;
		case "FoodTutorial":
			SceneFiller.Create<TutCustomer> ();
			break;
		default:
			// Substring (8) drops the eight characters of Level_1_, so Level_1_3 builds driving
			// level 3; a rest that is not a number makes int.Parse throw.
			if (scene.name.StartsWith ("Level_1_"))
				DrivingLevel (int.Parse (scene.name.Substring (8)));
			break;
		case "ChapterSelect":
			ChapterSelect ();
			break;
		case "LevelSelect":
			LevelSelect ();
			break;
		}
	}

	/// <summary>
	/// Indexes here match GarageManager.allCars and the browsing order tested in the garage.
	/// </summary>
	public static readonly string[] trucks = { "Burger_Truck", "IceCream_Truck", "Chinese_Truck", "Mexican_Truck" };

	// The trucks as the project's prefabs hold them, under CarsPrefab/<name>.
	static void TruckPrefabs ()
	{
		foreach (string name in trucks) {
			// Each prefab gets its name as carName, a health of 3, vehicle parts and four wheel
			// colliders named Wheel 0 to Wheel 3.
			Cars truck = SceneFiller.Prefab<Cars> ("CarsPrefab/" + name, 2);
			truck.carName = name;
			truck.health = 3;
			SceneFiller.Add<VehicleControl> (truck.gameObject);
			truck.gameObject.AddComponent<Rigidbody> ();
			truck.gameObject.AddComponent<AudioSource> ();
			for (int wheel = 0; wheel < 4; wheel++)
				SceneFiller.Child<SphereCollider> (truck, "Wheel " + wheel);
		}
	}

	/// <summary>
	/// Adds an Image and hands back the same object; the callers here ignore the return.
	/// </summary>
	static GameObject WithImage (GameObject go)
	{
		go.AddComponent<UnityEngine.UI.Image> ();
		return go;
	}

	static void Garage ()
	{
		BaseGarage garage = SceneFiller.Create<BaseGarage> ("BaseGarage", 5);
		// The health bars get images, the select button a Text child and upgrade a Button;
		// CoinButtonText starts at 0 until the garage writes a price.
		foreach (GameObject bar in garage.healthBars)
			WithImage (bar);
		new GameObject ("Text", typeof (UnityEngine.UI.Text)).transform.SetParent (garage.SelectCurrentCar.transform);
		garage.upgradeButton.AddComponent<UnityEngine.UI.Button> ();
		garage.CoinButtonText.text = "0";
		// These popups start hidden, so a test sees one active only after the garage shows it, as
		// with CarLockedPopUp.
		foreach (GameObject popup in new [] { garage.CarLockedPopUp, garage.watchVideoPopup, garage.tutorialPopup, garage.noCoinsPopupTutorial })
			popup.SetActive (false);
		GarageManager manager = SceneFiller.Create<GarageManager> ("GarageManager", 4);
		for (int i = 0; i < trucks.Length; i++)
			manager.allCars [i] = (GameObject)Resources.Load ("CarsPrefab/" + trucks [i]);
		GarageColors colors = SceneFiller.Create<GarageColors> ("GarageColors", 3);
		colors.gameObject.AddComponent<AudioSource> ();
		foreach (GameObject building in new [] { colors.garage1, colors.garage2, colors.garage3, colors.garage4 })
			building.AddComponent<MeshRenderer> ().materials = new Material [1];
		GameObject garageButton = new GameObject ("GarageButton", typeof (UnityEngine.UI.Button));
		// The blip sits under a GarageButton object that carries a Button.
		GarageButtons blip = SceneFiller.Create<GarageButtons> ();
		blip.gameObject.AddComponent<UnityEngine.UI.Button> ();
		blip.transform.SetParent (garageButton.transform);
		CarChanger changer = SceneFiller.Create<CarChanger> ("CarChanger", 4);
		foreach (GameObject car in changer.cars)
			car.SetActive (false);
	}

	static void Store ()
	{
		Store store = SceneFiller.Create<Store> ();
		store.rewardNotification.SetActive (false);
		CoinpackProperties pack = SceneFiller.Create<CoinpackProperties> ();
		pack.nameGo.AddComponent<TextMesh> ();
		pack.priceGo.AddComponent<TextMesh> ();
		pack.itemValue = 3000;
		pack.itemPrice = 0.99f;
		ShopItemProperties item = SceneFiller.Create<ShopItemProperties> ();
		item.priceTag.AddComponent<TextMesh> ();
		item.itemPrice = 2;
	}

	/// <summary>How many parking spots the next driving level built has.</summary>
	public static int parkingSpots = 1;

	static void DrivingLevel (int level)
	{
		Camera camera = SceneFiller.Create<Camera> ("Main Camera");
		// The MainCamera tag is what Camera.main looks up.
		camera.gameObject.tag = "MainCamera";
		CarCameras cameras = SceneFiller.Add<CarCameras> (camera.gameObject);
		// Set while the level runs, not held by the scene.
		cameras.target = cameras.mtarget = cameras.myTransform = null;
		cameras.rigidbody = cameras.targetRigidbody = null;
		SceneFiller.Add<CameraDuck> (camera.gameObject);
		SceneFiller.Add<CamAutoStop> (camera.gameObject);

		// parkingSpots goes into the manager's creation, and the loop below fills allParkings from
		// 0 to parkingSpots − 1.
		GameManager manager = SceneFiller.Create<GameManager> ("Game Manager", parkingSpots);
		manager.gameObject.AddComponent<AudioSource> ().enabled = false;
		manager.thisLevelNumber = level;
		manager.nextLevelNumber = level + 1;
		// Both the manager and Caltime get 120 s.
		manager.maxTimeInSeconds = 120;
		manager.hasTimer = true;
		for (int i = 0; i < parkingSpots; i++) {
			MainParker spot = SceneFiller.Create<MainParker> ("Parking " + i);
			spot.myParkingNumber = i;
			spot.notificationText = "";
			spot.cameraBtn = null;
			spot.tickMark = null;
			// Spots stand 50 apart along z (50, 100, ...) and only spot 0 starts active, the one
			// the tests park in.
			spot.transform.position = new Vector3 (0, 0, 50 * (i + 1));
			spot.gameObject.SetActive (i == 0);
			manager.allParkings [i] = spot;
		}
		SceneFiller.Create<AllCarsContainer> ("AllCarsContainer", 1);

		UIManager ui = SceneFiller.Create<UIManager> ("HUD", 5);
		ui.steering = SceneFiller.Add<Steering> (ui.steeringWheel);
		// The HUD popups start hidden; parking shows parkedPopup, which the food-level test
		// checks.
		foreach (GameObject popup in new [] { ui.notificationPanel, ui.goodText, ui.parkedPopup, ui.revivePanel, ui.levelLostPopup, ui.autoDrivePopup, ui.watchVideoPopup02 })
			popup.SetActive (false);
		// The level's extras.
		SceneFiller.Create<Key> ().myNumber = level;
		SceneFiller.Create<Chaser> ();
		SceneFiller.Create<CheckpointParticleTrigger> ();
		TSAntiRollBar antiRoll = SceneFiller.Create<TSAntiRollBar> ();
		antiRoll.wheel1 = SceneFiller.Create<TSSimpleCar_Wheel> ();
		antiRoll.wheel2 = SceneFiller.Create<TSSimpleCar_Wheel> ();
		SceneFiller.Add<SWS.AiBehave> (SceneFiller.Create<SWS.minimalMove> ("Traffic car").gameObject);
		ParkedCarsContainer parked = SceneFiller.Create<ParkedCarsContainer> ("ParkedCarsContainer", 1);
		parked.allCars [0] = SceneFiller.Prefab<MeshRenderer> ("ParkedCar").gameObject;
		SceneFiller.Create<GenerateRandomCars> ();
		SceneFiller.Create<Caltime> ().maxTimeInSeconds = 120;
		SceneFiller.Create<Map> ();
		SceneFiller.Create<AutoParking> ();
		InGameHUD hud = SceneFiller.Create<InGameHUD> ("InGameHUD", 1);
		hud.levelIntroTexts = new string [75];
		manager.gameHUD = hud;
	}

	static void GameOver ()
	{
		// Each star gets an Image, and the rate-us panel and level bonus popup start hidden, so a
		// replay leaves the bonus popup off.
		GameOver screen = SceneFiller.Create<GameOver> ("GameOver", 3);
		foreach (GameObject star in screen.star)
			WithImage (star);
		screen.RateUsPanel.SetActive (false);
		GameOverTotalEarningsCalculator earnings = SceneFiller.Create<GameOverTotalEarningsCalculator> ();
		// The screen and its calculator hold references to each other.
		earnings.gameOver = screen;
		earnings.levelBonusPopup.SetActive (false);
		screen.earningsCalculator = earnings;
		LevelClearedTextOptions remarks = SceneFiller.Create<LevelClearedTextOptions> ("LevelClearedTextOptions", 3);
		// One remark per star count, options1 for one star up to options3, the line the three-star
		// test reads.
		remarks.options1 = new [] { "Keep going." };
		remarks.options2 = new [] { "Well served." };
		remarks.options3 = new [] { "A perfect day!" };
	}

	static void AnimatedLoading ()
	{
		SceneFiller.Create<Camera> ("Main Camera").gameObject.tag = "MainCamera";
		SceneFiller.Create<AnimatedLoading> ("AnimatedLoading", 9);
		LoadingTips tips = SceneFiller.Create<LoadingTips> ();
		tips.gameObject.AddComponent<UnityEngine.UI.Text> ();
		// These two suggestions are the set the tutorial test accepts.
		SceneFiller.Create<LoadingScreenSuggestions> ().loadingSuggestions = new [] { "Serve fast.", "Stock up well." };
	}

	static void FoodGameplay ()
	{
		Camera camera = SceneFiller.Create<Camera> ("Main Camera");
		camera.gameObject.tag = "MainCamera";
		// Orthographic and at x = y = 0, which is what TapAt's screen mapping assumes.
		camera.orthographic = true;
		camera.transform.position = new Vector3 (0, 0, -10);
		GameplayUI ui = SceneFiller.Create<GameplayUI> ("GameplayUI", 3);
		// The four seats, across the top of the screen.
		for (int seat = 0; seat < ui.customerEarnings.Length; seat++) {
			ui.customerEarnings [seat] = new GameObject ("Earnings " + seat).AddComponent<ParticleSystem> ();
			// x = 2 × seat − 3 puts the four seats at −3, −1, 1 and 3, all at y = 3.
			ui.customerEarnings [seat].transform.position = new Vector3 (2 * seat - 3, 3, 0);
		}
		ui.LevelStars = SceneFiller.Create<starFxController> ();
		ui.LevelStars.gameObject.SetActive (false);
		ui.pauseManager = SceneFiller.Create<FoodGamePause> ();
		ui.pauseManager.leavePopup.SetActive (false);
		MoneyController money = SceneFiller.Create<MoneyController> ();
		money.gameObject.AddComponent<AudioSource> ();
		money.playerMoney.AddComponent<TextMesh> ();
		// A coin to tap, in front of the camera.
		new GameObject ("coinPack-1", typeof (BoxCollider)).transform.position = new Vector3 (0, 0, 0);

		TruckLevelInventoryManager inventory = SceneFiller.Create<TruckLevelInventoryManager> ();
		ui.truckInventory = inventory.gameObject;
		ui.gameController = SceneFiller.Create<MainGameController> ().gameObject;
		// The food items in a row below the coin.
		for (int slot = 0; slot < 8; slot++) {
			GameObject tray = new GameObject ("Tray " + slot, typeof (SpriteRenderer));
			GameObject food = new GameObject ("Food " + slot, typeof (MeshRenderer), typeof (BoxCollider), typeof (ProductManager));
			// x = 1.2 × slot − 4 runs from −4 for slot 0 to 4.4 for slot 7, at y = −2. Each item
			// has three mesh parts, and trays, items and details share the slot index.
			food.transform.position = new Vector3 (1.2f * slot - 4, -2, 0);
			for (int part = 0; part < 3; part++)
				new GameObject ("Part " + part, typeof (MeshRenderer)).transform.SetParent (food.transform);
			inventory.allTrays.Add (tray);
			inventory.allFoodItems.Add (food);
			inventory.trayLevelDetails.Add (new GameObject ("Detail " + slot));
		}
		// Three materials of each kind and eight textures per truck type, in hot dog, ice cream,
		// chinese, mexican order, so iceCreamTextures[7] exists for the drink material check.
		for (int i = 0; i < 3; i++) {
			inventory.mainMaterials.Add (new Material ());
			inventory.sideMaterials.Add (new Material ());
			inventory.drinkMaterials.Add (new Material ());
		}
		foreach (var textures in new [] { inventory.hotDogTextures, inventory.iceCreamTextures, inventory.chineseTextures, inventory.mexicanTextures })
			for (int i = 0; i < 8; i++)
				textures.Add (new Texture2D (1, 1));
		SceneFiller.Create<BGHandler> ("BGHandler", 3).gameObject.AddComponent<SpriteRenderer> ();
		SceneFiller.Create<BonusPopupTextUpdater> ("BonusPopupTextUpdater", 2);
		SceneFiller.Create<InterimScreenSuggestions> ("InterimScreenSuggestions", 2);
	}

	static void ChapterSelect ()
	{
		SceneFiller.Create<ChapterSelect> ("ChapterSelect", 4);
		SceneFiller.Create<ChapterPopupHandler> ("ChapterPopupHandler", 4);
		SceneFiller.Create<ChapterSelectControlsSelecter> ();
		SceneFiller.Create<ActiveLevelThrobing> ("ActiveLevelThrobing", 75);
	}

	static void LevelSelect ()
	{
		LevelSelect screen = SceneFiller.Create<LevelSelect> ("LevelSelect", 4);
		screen.levelBrief = SceneFiller.Create<LevelBriefTexts> ();
		screen.iconChanger = SceneFiller.Create<InvestmentScreenFoodStockIconChanger> ("Icons", 2);
		SceneFiller.Create<MarketingTextOptions> ("MarketingTextOptions", 3);
		SceneFiller.Create<LevelParkingTextUpdater> ("LevelParkingTextUpdater", 3);
		SceneFiller.Create<LevelDataManager> ();
		new GameObject ("LevelSelectContainer");
		// LevelSelect's popups start hidden; the end-screen tests expect the stock or upgrade one
		// shown after Replay or OpenNextLevel.
		foreach (GameObject popup in new [] { screen.truckPurchasePopup, screen.upgradePopup, screen.stockPopup, screen.investmentPopup, screen.marketingPopup, screen.watchVideoPopup, screen.upsellPopup })
			popup.SetActive (false);
	}
}
