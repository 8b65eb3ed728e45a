using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: builds each scene's objects as its scene file holds them, when the game loads that scene.
public static class Host
{
	public static readonly List<string> loadedScenes = new List<string> ();

	public static void Build (Scene scene, LoadSceneMode mode)
	{
		loadedScenes.Add (scene.name);
		switch (scene.name) {
		case "Intro":
			FirstScene.Build ();
			TruckPrefabs ();
			break;
		case "Garage":
			Garage ();
			break;
		case "Store":
			Store ();
			break;
		case "ChapterSelect":
			ChapterSelect ();
			break;
		case "LevelSelect":
			LevelSelect ();
			break;
		}
	}

	public static readonly string[] trucks = { "Burger_Truck", "IceCream_Truck", "Chinese_Truck", "Mexican_Truck" };

	// The trucks as the project's prefabs hold them, under CarsPrefab/<name>.
	static void TruckPrefabs ()
	{
		foreach (string name in trucks) {
			Cars truck = SceneFiller.Prefab<Cars> ("CarsPrefab/" + name, 2);
			truck.carName = name;
			truck.health = 3;
			SceneFiller.Add<VehicleControl> (truck.gameObject);
			truck.gameObject.AddComponent<Rigidbody> ();
			truck.gameObject.AddComponent<AudioSource> ();
		}
	}

	static GameObject WithImage (GameObject go)
	{
		go.AddComponent<UnityEngine.UI.Image> ();
		return go;
	}

	static void Garage ()
	{
		BaseGarage garage = SceneFiller.Create<BaseGarage> ("BaseGarage", 5);
		foreach (GameObject bar in garage.healthBars)
			WithImage (bar);
		new GameObject ("Text", typeof (UnityEngine.UI.Text)).transform.SetParent (garage.SelectCurrentCar.transform);
		garage.upgradeButton.AddComponent<UnityEngine.UI.Button> ();
		garage.CoinButtonText.text = "0";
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
		foreach (GameObject popup in new [] { screen.truckPurchasePopup, screen.upgradePopup, screen.stockPopup, screen.investmentPopup, screen.marketingPopup, screen.watchVideoPopup, screen.upsellPopup })
			popup.SetActive (false);
	}
}
