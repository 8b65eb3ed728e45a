// The host's part: builds the objects of the game's first scene, "Intro", as its scene file holds them.
using UnityEngine;

public static class FirstScene
{
	public static void Build ()
	{
		// Camera.main looks for an enabled camera on an object tagged MainCamera, so this tag is
		// what makes this camera the main one.
		SceneFiller.Create<Camera> ("Main Camera").gameObject.tag = "MainCamera";
		SceneFiller.Create<Introduction> ();
		SceneFiller.Create<RALVENIXDynamic> ();
		SceneFiller.Create<LoadDynamicData> ();
		SceneFiller.Create<PatienceBreakReader> ();
		SceneFiller.Create<FoodOrdersLoader> ();
		SceneFiller.Create<Profile> ();
		SceneFiller.Create<DeviceSize> ();
		SceneFiller.Create<G2WIAPHelper> ();
		SceneFiller.Create<G2WPNSAndroid> ();
		CarAndLevelUnlockManager unlocks = SceneFiller.Create<CarAndLevelUnlockManager> ("CarAndLevelUnlockManager", 4);
		// Numbers each carStats entry from 1 and gives it the unlock keys of its own car and the
		// next one: entry 0 gets 1, unlock_car_1 and unlock_car_2, and the fourth gets 4,
		// unlock_car_4 and unlock_car_5.
		for (int i = 0; i < unlocks.carStats.Length; i++) {
			unlocks.carStats [i].carNumber = i + 1;
			unlocks.carStats [i].minPlayerPrefs = "unlock_car_" + (i + 1);
			unlocks.carStats [i].maxPlayerPrefs = "unlock_car_" + (i + 2);
		}
		SceneFiller.Create<AudioManager> ("AudioManager", 4);
		SceneFiller.Create<GameConstants> ();
		SceneFiller.Create<Loading> ();
		CarProperties trucks = SceneFiller.Create<CarProperties> ("CarProperties", 4);
		string[] names = { "Burger_Truck", "IceCream_Truck", "Chinese_Truck", "Mexican_Truck" };
		// The same i indexes trucks.Cars and G2WIAPHelper.IAP_ProductID, so both need at least
		// four entries.
		for (int i = 0; i < names.Length; i++) {
			_CarProperties truck = trucks.Cars [i];
			truck._CarName = names [i];
			truck._CarNumbInGarage = i + 1;
			truck._IAP_id = i == 0 ? null : G2WIAPHelper.IAP_ProductID [i];
			truck._Health = 3;
			truck._IsCarUnlocked = i == 0;
			truck._UnlockByCoin = i > 0;
			truck._UnlockByIAP = i > 0;
			// Earnings scale with the truck's position: the third truck (i 2) earns 3000 to 6000
			// at level 1 and 6000 to 12000 at level 3, while the serving ranges below are the same
			// for every truck.
			truck.EarnMinLvl1 = 1000 * (i + 1);
			truck.EarnMaxLvl1 = 2000 * (i + 1);
			truck.EarnMinLvl2 = 1500 * (i + 1);
			truck.EarnMaxLvl2 = 3000 * (i + 1);
			truck.EarnMinLvl3 = 2000 * (i + 1);
			truck.EarnMaxLvl3 = 4000 * (i + 1);
			truck.servingRangeMinLvl1 = 5;
			truck.servingRangeMaxLvl1 = 10;
			truck.servingRangeMinLvl2 = 8;
			truck.servingRangeMaxLvl2 = 14;
			truck.servingRangeMinLvl3 = 12;
			truck.servingRangeMaxLvl3 = 18;
		}
	}
}
