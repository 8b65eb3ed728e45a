/*
 * Exercises the store screen's purchases, rewarded videos and daily reward, along with its
 * navigation. Billing answers are set up ahead through IAP.catalog and IAP.AnswerPaid, and coins,
 * unlocks and flags are granted only for answered purchases. The balance starts at 12000, so each
 * grant can be seen as a difference. OpenStoreWithClock sets the host map after chapter select but
 * before the store starts, so the store's clock request reaches the WorldClockServer.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests : GameTest
{
	static Store OpenStore ()
	{
		StartAtChapterSelect ();
		Find<ChapterSelect> ().OpenStore ();
		Engine.RunFrames (2);
		return Find<Store> ();
	}

	[Fact]
	public void BillingPricesReachTheStore ()
	{
		IAP.catalog ["com.ralnovan.ft.coinpack1"] = "2.49";
		IAP.catalog ["com.ralnovan.ft.noads"] = "1.29";
		Store store = OpenStore ();
		// DynamicPrices index 1 holds coin pack 1.
		Assert.Equal ("2.49", G2WIAPHelper.DynamicPrices [1]);
		Assert.Equal ("2.49", store.LocalizedCoinPack1.text);
		Assert.Equal ("1.29", store.LocalizedNoAds.text);
		// Coin pack 2 has no catalog price, so it keeps "$1.99".
		Assert.Equal ("$1.99", store.LocalizedCoinPack2.text);
		Assert.Equal ("3000 Coins", Find<CoinpackProperties> ().nameGo.GetComponent<TextMesh> ().text);
		ExpectClockGivenUp ();
	}

	[Fact]
	public void PacksNoAdsAndComboAreGrantedOnlyWhenPaid ()
	{
		Store store = OpenStore ();
		ExpectClockGivenUp ();
		store.BuyCoinPack_1 ();
		Assert.Contains ("NO INTERNET CONNECTION.: YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", EtceteraAndroid.shownAlerts);

		Online ();
		// Online but unpaid, none of the three purchases grants anything.
		store.BuyCoinPack_1 ();
		store.BuyAds ();
		store.IAP_Combo ();
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);
		Assert.False (RALVENIXGameConstants.AdsPurchased);
		Assert.False (RALVENIXGameConstants.ComboPurchased);

		IAP.AnswerPaid ("com.ralnovan.ft.coinpack1");
		store.BuyCoinPack_1 ();
		// A paid coin pack 1 adds 3000 coins, matching its "3000 Coins" label.
		Assert.Equal (15000, RALVENIXGameConstants.TotalCoins);
		IAP.AnswerPaid ("com.ralnovan.ft.noads");
		store.BuyAds ();
		Assert.True (RALVENIXGameConstants.AdsPurchased);
		Assert.Equal ("Purchased", store.LocalizedNoAds.text);
		// The combo unlocks level 75 and every truck, and sets the owned count to 4.
		IAP.AnswerPaid ("com.ralnovan.unloackalltruckcoinpack1");
		store.IAP_Combo ();
		Assert.True (RALVENIXGameConstants.ComboPurchased);
		Assert.True (ScoreManager.IsLevelUnlocked (75));
		Assert.All (Host.trucks, name => Assert.True (P31Prefs.getBool ("CarIsUnlock_" + name)));
		Assert.Equal (4, Profile.CarsOwned);
	}

	[Fact]
	public void AVideoPaysItsCoinsOnceAndNoVideoPaysNothing ()
	{
		Store store = OpenStore ();
		ExpectClockGivenUp ();
		store.WatchVideoBtn ();
		Assert.Contains ("No Video Available.: Please Try Again Later.", EtceteraAndroid.shownAlerts);
		Assert.Equal (12000, RALVENIXGameConstants.TotalCoins);

		IronSource.Agent.MakeRewardedVideoAvailable ();
		store.WatchVideoBtn ();
		store.WatchVideoBtn ();
		// Two presses on one available video pay 300 coins once.
		Assert.Equal (12300, RALVENIXGameConstants.TotalCoins);
		Assert.False (RALVENIXGameConstants.isRewardFromStore);
	}

	[Fact]
	public void LevelSelectsVideoOfferPaysToo ()
	{
		StartAtChapterSelect ();
		Find<ChapterSelect> ().OpenCityDrive (1);
		Engine.RunFrames (2);
		Online ();
		IronSource.Agent.MakeRewardedVideoAvailable ();
		Find<LevelSelect> ().WatchVideo ();
		// The level-select offer also pays 300.
		Assert.Equal (12300, RALVENIXGameConstants.TotalCoins);
	}

	static Store OpenStoreWithClock (WorldClockServer clock)
	{
		Online ();
		StartAtChapterSelect ();
		Environment.SetEnvironmentVariable ("GAME_HOST_MAP", clock.HostMapEntry);
		// The store is built and not yet started.
		Find<ChapterSelect> ().OpenStore ();
		Engine.RunFrames (1);
		return Find<Store> ();
	}

	[Fact]
	public void TheDailyRewardPaysEachDaysCoinsOnceADay ()
	{
		using (var clock = new WorldClockServer ()) {
			// Two days since the last reward makes one due.
			RALVENIXGameConstants.RewardStoredDate = DateTime.Now.AddDays (-2);
			Store store = OpenStoreWithClock (clock);
			RunUntil (() => store.rewardNotification.activeSelf);

			store.DailyRewardButton ();
			Assert.False (store.rewardNotification.activeSelf);
			Assert.True ((DateTime.Now - RALVENIXGameConstants.RewardStoredDate).TotalDays < 1);
			Engine.RunFrames (3);
			Assert.True (SceneManager.GetSceneByName ("DailyReward").isLoaded);
			// Day 1 pays 500 and sets currentDay to 1.
			Assert.Equal (12000 + 500, RALVENIXGameConstants.TotalCoins);
			Assert.Equal (1, PlayerPrefs.GetInt ("currentDay"));
			DailyRewardsInterface reward = Find<DailyRewardsInterface> ();
			reward.Close ();
			Assert.False (reward.canvas.gameObject.activeSelf);
			Assert.False (RALVENIXGameConstants.isRewardedScreenOpen);

			// The next day the store offers the next day's reward, and the screen opens again.
			store.BackButton ();
			// Moving the stored date back a day stands for the next day, which pays 750.
			RALVENIXGameConstants.RewardStoredDate = RALVENIXGameConstants.RewardStoredDate.AddDays (-1);
			Find<ChapterSelect> ().OpenStore ();
			Engine.RunFrames (1);
			store = Find<Store> ();
			RunUntil (() => store.rewardNotification.activeSelf);
			store.DailyRewardButton ();
			Engine.RunFrames (1);
			Assert.Equal (12000 + 500 + 750, RALVENIXGameConstants.TotalCoins);
			reward.Close ();

			// On the same day nothing is offered again.
			store.BackButton ();
			Find<ChapterSelect> ().OpenStore ();
			Engine.RunFrames (1);
			store = Find<Store> ();
			// The notification is forced on. The store hides it because nothing is due, and no
			// coins change.
			store.rewardNotification.SetActive (true);
			RunUntil (() => !store.rewardNotification.activeSelf);
			Assert.Equal (12000 + 500 + 750, RALVENIXGameConstants.TotalCoins);
		}
	}

	[Fact]
	public void SettingsAndBackLeadWhereTheyName ()
	{
		Store store = OpenStore ();
		ExpectClockGivenUp ();
		store.SettingsBtn ();
		Engine.RunFrames (1);
		Assert.True (SceneManager.GetSceneByName ("Settings").isLoaded);
		store.BackButton ();
		// Back unloads Store and returns to ChapterSelect.
		Assert.False (SceneManager.GetSceneByName ("Store").isLoaded);
		Assert.Null (Find<Store> ());
		Assert.Equal ("ChapterSelect", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void GarageButtonOpensTheGarage ()
	{
		Store store = OpenStore ();
		ExpectClockGivenUp ();
		store.GarageBtn ();
		Engine.RunFrames (1);
		Assert.Equal ("Garage", SceneManager.GetActiveScene ().name);
	}
}
