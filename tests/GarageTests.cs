/*
 * Exercises the garage from chapter select: browsing trucks, and buying them with coins, with
 * store money or through the all-trucks combo. It also covers upgrading, the video reward and the
 * star-unlock tables. Every test opens the garage as a returning player past the tutorials and
 * works on BaseGarage or GarageManager directly. It then reads back coins, P31Prefs unlock keys,
 * unlocked levels and the scene loaded next. Coin figures start from 12000, the balance asserted
 * unchanged where a purchase fails.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GarageTests : GameTest
{
	// A returning player, past the tutorials, in the garage.
	static BaseGarage OpenGarage ()
	{
		// The tutorial flags are set after chapter select is up but before the garage opens, and
		// three frames let the garage load.
		StartAtChapterSelect ();
		GameplayConstants.isNotFirstGameplay = true;
		GameplayConstants.isNotDrivingTutorial = true;
		Find<ChapterSelect> ().Garage ();
		Engine.RunFrames (3);
		return Find<BaseGarage> ();
	}

	[Fact]
	public void BrowsingShowsEachTrucksPriceLockAndRanges ()
	{
		BaseGarage garage = OpenGarage ();
		// The first truck is owned: select is shown instead of a coin price, and Previous is
		// disabled at the first truck.
		Assert.Equal ("Burger_Truck", Find<Cars> ().carName);
		Assert.True (garage.SelectCurrentCar.gameObject.activeSelf);
		Assert.False (garage.CoinsButton.gameObject.activeSelf);
		Assert.Equal ("5 - 10", garage.TruckServingRange.text);
		Assert.Equal ("1000 - 2000", garage.TruckEarnPotential.text);
		Assert.Equal ("6000", garage.upgradeAmt.text);
		Assert.False (garage.PreviousButton.interactable);

		// The second truck is locked, so both price buttons show: 15000 coins, or the store price
		// at the same index 1.
		garage._Next ();
		Engine.RunFrames (1);
		Assert.Equal ("IceCream_Truck", Find<Cars> ().carName);
		Assert.Equal ("2", garage.CarNumber.text);
		Assert.True (garage.CoinsButton.gameObject.activeSelf);
		Assert.True (garage.IAPButton.gameObject.activeSelf);
		Assert.False (garage.SelectCurrentCar.gameObject.activeSelf);
		Assert.Equal ("15000", garage.CoinButtonText.text);
		Assert.Equal (G2WIAPHelper.DynamicPrices [1], garage.IAPButtonText.text);

		garage._Previous ();
		Engine.RunFrames (1);
		Assert.Equal ("Burger_Truck", Find<Cars> ().carName);

		// Two NextCar calls reach the third truck. Only one Cars object exists afterwards, so each
		// switch replaces the shown truck rather than adding one.
		GarageManager manager = Find<GarageManager> ();
		manager.NextCar ();
		manager.NextCar ();
		Engine.RunFrames (1);
		Assert.Single (UnityEngine.Object.FindObjectsOfType<Cars> (), c => c.carName == "Chinese_Truck");
		manager.PreviousCar ();
		Engine.RunFrames (1);
		Assert.Single (UnityEngine.Object.FindObjectsOfType<Cars> (), c => c.carName == "IceCream_Truck");
	}

	[Fact]
	public void BuyingATruckWithCoinsSpendsItsPriceAndOpensItsArea ()
	{
		// Signed in first, so the achievement the purchase unlocks is recorded.
		GameServicesHelper.AnswerSignIn ();
		GameServicesHelper.authenticate ();
		BaseGarage garage = OpenGarage ();
		// The level picked on the first truck is not carried to the next one.
		garage.DisplayTruck (3);
		garage._Next ();
		Engine.RunFrames (1);
		// 12000 is short of 15000, so the locked popup opens, nothing is spent and level 15 stays
		// locked.
		garage.CoinPurchaseButton ();
		Assert.True (garage.CarLockedPopUp.activeSelf);
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);
		Assert.False (ScoreManager.IsLevelUnlocked (15));

		// With 20000 the purchase takes 15000, leaving 5000. It sets the ice cream truck to level
		// 1, saves its unlock key, unlocks level 15, grants the achievement, counts one owned car
		// and selects the truck.
		RALVENIXGameConstants.TotalCoins = 20000;
		garage.CoinPurchaseButton ();
		Assert.Equal (5000, RALVENIXGameConstants.TotalCoins);
		Assert.Equal (1, GameplayConstants.IceCreamTruckLevel);
		Assert.True (P31Prefs.getBool ("CarIsUnlock_IceCream_Truck"));
		Assert.True (ScoreManager.IsLevelUnlocked (15));
		Assert.Contains (RALVENIXGameConstants.ach_SweetTooth, GameServicesHelper.unlockedAchievements);
		Assert.Equal (1, Profile.CarsOwned);
		Assert.Equal (TruckType.IceCream, GameplayConstants.currentLevelTruck.truckType);

		// Bought, it is selected and its first level opens.
		Engine.RunFrames (1);
		// One frame later LevelSelect opens at level 15 in area 2, the bought truck's first level.
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
		Assert.Equal (15, LevelSelect.nextLevelNumber);
		Assert.Equal (2, LevelSelect.areaSelected);
	}

	[Fact]
	public void AnUnlockedTruckIsNotBoughtAgain ()
	{
		BaseGarage garage = OpenGarage ();
		// The first truck is owned already, so the coin purchase spends nothing and adds no owned
		// car.
		garage.DisplayTruck (1);
		garage.CoinPurchaseButton ();
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);
		Assert.Equal (0, Profile.CarsOwned);
	}

	[Fact]
	public void BuyingWithMoneyGrantsOnlyWhenTheStoreIsPaid ()
	{
		BaseGarage garage = OpenGarage ();
		garage._Next ();
		Engine.RunFrames (1);
		garage.DisplayTruck (1);
		// Offline it alerts, and online but unpaid it grants nothing. Only after the store answers
		// paid for product 1 is the truck unlocked and counted, and coins stay untouched
		// throughout.
		garage.IAPPurchaseButton ();
		Assert.Contains ("NO INTERNET CONNECTION.: YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", EtceteraAndroid.shownAlerts);

		Online ();
		garage.IAPPurchaseButton ();
		Assert.False (P31Prefs.getBool ("CarIsUnlock_IceCream_Truck"));
		Assert.Equal (0, Profile.CarsOwned);

		IAP.AnswerPaid (G2WIAPHelper.IAP_ProductID [1]);
		garage.IAPPurchaseButton ();
		Assert.True (P31Prefs.getBool ("CarIsUnlock_IceCream_Truck"));
		Assert.Equal (1, Profile.CarsOwned);
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);
	}

	[Fact]
	public void TheComboOpensEveryTruckAndLevelOnlyWhenPaid ()
	{
		BaseGarage garage = OpenGarage ();
		Online ();
		// Unpaid, the combo changes nothing. Paid, it sets ComboPurchased and AdsPurchased,
		// unlocks level 53 and all four trucks' keys, and hides its button.
		garage.IAP_Combo ();
		Assert.False (RALVENIXGameConstants.ComboPurchased);
		Assert.False (ScoreManager.IsLevelUnlocked (53));

		IAP.AnswerPaid ("com.ralnovan.unloackalltruckcoinpack1");
		garage.IAP_Combo ();
		Assert.True (RALVENIXGameConstants.ComboPurchased);
		Assert.True (RALVENIXGameConstants.AdsPurchased);
		Assert.True (ScoreManager.IsLevelUnlocked (53));
		Assert.All (Host.trucks, name => Assert.True (P31Prefs.getBool ("CarIsUnlock_" + name)));
		Assert.False (garage.ComboButton.activeSelf);
	}

	[Fact]
	public void UpgradingATruckSpendsTheUpgradePriceAndDrives ()
	{
		BaseGarage garage = OpenGarage ();
		// At level 2 the upgrade costs 6000, so 12000 - 6000 = 6000 remain. The hot dog truck
		// moves to level 2, and LevelSelect opens marked as coming from the garage.
		garage.DisplayTruck (2);
		Assert.Equal (6000, garage.currentUpgradeLevelValue);
		garage.UpgradeTruck ();
		Assert.Equal (6000, RALVENIXGameConstants.TotalCoins);
		Assert.Equal (2, GameplayConstants.HotDogTruckLevel);
		Engine.RunFrames (1);
		Assert.Equal ("LevelSelect", SceneManager.GetActiveScene ().name);
		Assert.True (LevelSelect.isFromGarage);
	}

	[Fact]
	public void ColoursAndTheNewTruckBlipShow ()
	{
		// The blip flag is set before the garage opens, so the spawner already has its texture
		// when the test looks.
		RALVENIXGameConstants.CarUnlockBlip = true;
		OpenGarage ();
		GarageColors colors = Find<GarageColors> ();
		Assert.Contains (colors.garage1.GetComponent<Renderer> ().materials [0], colors.garage1Colors);
		Assert.NotNull (Find<GarageButtons> ().SpawnerBlip.GetComponent<UnityEngine.UI.RawImage> ().texture);
	}

	[Fact]
	public void StarUnlocksAnswerFromTheManagersTables ()
	{
		// Thresholds for cars 1 to 5 go into PlayerPrefs before the garage loads the manager. For
		// 7 stars the neighbours are 5 and 12; at 30, the top threshold, the next higher answer is
		// 10000.
		int[] thresholds = { 0, 5, 12, 20, 30 };
		for (int car = 1; car <= thresholds.Length; car++)
			PlayerPrefs.SetInt ("unlock_car_" + car, thresholds [car - 1]);
		OpenGarage ();
		CarAndLevelUnlockManager unlocks = CarAndLevelUnlockManager.instance;
		Assert.Equal (5, unlocks.GetNextLowerStars (7));
		Assert.Equal (12, unlocks.GetNextHigherStars (7));
		Assert.Equal (10000, unlocks.GetNextHigherStars (30));
		Assert.Equal (unlocks.carStats [0].carNumber, unlocks.GetLatestUnlockedCar ());
	}

	[Fact]
	public void TheVideoOfferPaysOnlyWhenAVideoPlays ()
	{
		BaseGarage garage = OpenGarage ();
		Online ();
		// Without a video it alerts and pays nothing. With one it pays 300 (12000 to 12300) and
		// leaves isRewardFromLevelSelect false, as the offer came from the garage.
		garage.WatchVideo ();
		Assert.Contains ("No Video Available.: Please Try Again Later.", EtceteraAndroid.shownAlerts);
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);

		IronSource.Agent.MakeRewardedVideoAvailable ();
		garage.WatchVideo ();
		Assert.Equal (12300, RALVENIXGameConstants.TotalCoins);
		Assert.False (RALVENIXGameConstants.isRewardFromLevelSelect);
	}

	[Fact]
	public void BackReturnsToChapterSelect ()
	{
		BaseGarage garage = OpenGarage ();
		garage.BackToChapterSelectButton ();
		Engine.RunFrames (1);
		Assert.Equal ("ChapterSelect", SceneManager.GetActiveScene ().name);
	}
}
