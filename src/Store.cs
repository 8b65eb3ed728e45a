/*
 * Runs the shop screen. Start fills the coin-pack, no-ads and combo labels from constants and
 * localized prices. It then starts a coroutine that fetches the current time from a world clock
 * service, which decides whether the daily-reward notification shows. Button handlers start in-app
 * purchases, and each purchase callback logs analytics before it credits coins or records the
 * no-ads or combo unlock in shared constants and PlayerPrefs. Update rewrites the coin label every
 * frame, and the navigation buttons use isStoreLoaded to decide whether the store closes as an
 * overlay or hands over to level select.
 */
#region Using Directives
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Prime31;
using UnityEngine.UI;
using System.Globalization;
using LanleRex;
#endregion


public class Store : MonoBehaviour
{
	
	 /// <summary>
	 /// Holds the first enabled instance; later instances do not replace it.
	 /// </summary>
	 public static Store _store;
	 public Text rewardedCoinPack;
	 public Text coinPack_1;
	 public Text coinPack_2;
	 public Text coinPack_3;
	 public Text coinPack_4;
	
	 public Text LocalizedCoinPack1;
	 public Text LocalizedCoinPack2;
	 public Text LocalizedCoinPack3;
	 public Text LocalizedCoinPack4;
	 public Text LocalizedNoAds;
	 public Text localizedCombo;
	
	 public Text TotalCoins;

	 public Button ComboButton;
	 public Button AdsButton;
	
	
	 public GameObject freeCoinAddedPanel;
	 public Text freeCoinsText;
	
	 public GameObject dailyRewardButton;
	 public GameObject rewardNotification;
	
	private void OnEnable()
	{
		if (_store == null)
		{
			_store = this;
		}

		// BackButton reads this flag to choose between unloading the store scene and loading
		// LevelSelect.
		RALVENIXGameConstants.isStoreLoaded = true;
	}

	private void OnDisable()
	{
		
	}

	private void Start()
	{
		RALVENIXGameConstants.StoreAccessCounter++;
		GAHelper.LogEvent("Store Access Counter", "Count", RALVENIXGameConstants.StoreAccessCounter.ToString(), 1);

		// The banner id is picked by device size, one for phones and one for tablets.
		MoPub.showBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);

		print("is store loaded: " + RALVENIXGameConstants.isStoreLoaded);
		// The coin label comes from ScoreManager, while the pack labels show the fixed amounts
		// kept in the constants.
		TotalCoins.text = ScoreManager.GetCoinBalance().ToString();

		rewardedCoinPack.text = RALVENIXGameConstants.RewardVideo_Coins.ToString();
		coinPack_1.text = RALVENIXGameConstants.CoinPack_1.ToString();
		coinPack_2.text = RALVENIXGameConstants.CoinPack_2.ToString();
		coinPack_3.text = RALVENIXGameConstants.CoinPack_3.ToString();
		coinPack_4.text = RALVENIXGameConstants.CoinPack_4.ToString();
		
		// DynamicPrices holds localized price strings by slot: 0 is no-ads, 1 to 4 are the coin
		// packs and 5 is the combo, matching every read in this class.
		LocalizedCoinPack1.text = G2WIAPHelper.DynamicPrices[1];
		LocalizedCoinPack2.text = G2WIAPHelper.DynamicPrices[2];
		LocalizedCoinPack3.text = G2WIAPHelper.DynamicPrices[3];
		LocalizedCoinPack4.text = G2WIAPHelper.DynamicPrices[4];
		
		if (RALVENIXGameConstants.AdsPurchased)
		{
			LocalizedNoAds.text = "Purchased";
			AdsButton.interactable = false;
		}
		else
		{
			LocalizedNoAds.text = G2WIAPHelper.DynamicPrices[0];
			AdsButton.interactable = true;

		}

		// The combo includes no-ads, so once it is bought both buttons are disabled whatever
		// AdsPurchased says. Otherwise the no-ads label and button are set again from
		// AdsPurchased, which gives the same result as the branch above.
		if (RALVENIXGameConstants.ComboPurchased)
		{
			localizedCombo.text = "Purchased";
			ComboButton.interactable = false;
			AdsButton.interactable = false;
			LocalizedNoAds.text = "Purchased";
		}
		else
		{
			localizedCombo.text =G2WIAPHelper.DynamicPrices[5];
			ComboButton.interactable = true;
			LocalizedNoAds.text = RALVENIXGameConstants.AdsPurchased ? "Purchased" : G2WIAPHelper.DynamicPrices[0];
			AdsButton.interactable = RALVENIXGameConstants.AdsPurchased ? false : true;
		}

		freeCoinsText.text = "You earned " + RALVENIXGameConstants.RewardVideo_Coins.ToString() + " Coins.";

		// The daily reward button is hidden after day 29 or when offline, but the time fetch below
		// still starts either way.
		if (PlayerPrefs.GetInt("currentDay") > 29 || Application.internetReachability == NetworkReachability.NotReachable)
		{
			dailyRewardButton.SetActive(false);
		}


		StartCoroutine(CalculateCurrentDate());

	}

	

	/// <summary>
	/// The coroutine fills timeDiff and now. now stays DateTime.MinValue until a fetch succeeds,
	/// and DailyRewardButton checks for that value.
	/// </summary>
	double timeDiff;
	System.DateTime now;
	/// <summary>
	/// This is a field, so the retry limit counts across every run of the coroutine on this
	/// instance.
	/// </summary>
	int connectionRetries = 0;

	/// <summary>
	/// Waits for the request by yielding once per frame. On an error it starts itself again and
	/// waits for that nested run, up to three extra attempts. After that it only logs the error and
	/// leaves the notification unchanged.
	/// </summary>
	IEnumerator CalculateCurrentDate()
	{
		WWW www = new WWW("http://worldclockapi.com/api/json/est/now");

		while (!www.isDone) { yield return null; }

		int maxRetries = 3;

		string errorMessage = string.Empty;
		bool isErrorConnect = false;

		string worldClockFMT = "yyyy-MM-dd'T'HH:mmzzz";

		if (!string.IsNullOrEmpty(www.error))
		{
			if (connectionRetries < maxRetries)
			{
				connectionRetries++;
				Debug.LogError("Error Loading World Clock. Retrying connection " + connectionRetries);

				yield return StartCoroutine(CalculateCurrentDate());
			}
			else
			{
				isErrorConnect = true;
				Debug.LogError("Error Loading World Clock:" + www.error);
				errorMessage = www.error;
			}
		}
		else
		{
			string json = www.text;

			// The JSON is mapped onto WorldClock and only currentDateTime is read. Its text must
			// match worldClockFMT exactly, or ParseExact throws and the coroutine stops before
			// Dispose.
			WorldClock worldClock = JsonUtility.FromJson<WorldClock>(json);
			string s = worldClock.currentDateTime;
			now = DateTime.ParseExact(s, worldClockFMT, System.Globalization.CultureInfo.InvariantCulture);
			// The parsed time has minute precision, so the seconds of the local clock are added to
			// it.
			now = now.AddSeconds(System.DateTime.Now.Second);

			Debug.Log(now);
			Debug.Log(RALVENIXGameConstants.RewardStoredDate);

			// The gap is measured in whole and fractional days from the stored reward date.
			timeDiff = (now - RALVENIXGameConstants.RewardStoredDate).TotalDays;
			Debug.Log(timeDiff);

			// The notification shows after at least a full day. A date stored yesterday at 10:00
			// and a fetch today at 10:30 give about 1.02 days, so it shows; 0.9 days hides it.
			if (timeDiff >= 1)
			{
				rewardNotification.SetActive(true);
			}
			else
			{
				rewardNotification.SetActive(false);
			}
		}
		// Each run disposes its own request, including an outer run once a nested retry has
		// returned.
		www.Dispose();
	}
	

	/// <summary>
	/// Adds 10000 coins straight to TotalCoins. There is no purchase and no PlayerPrefs.Save in
	/// this method.
	/// </summary>
	public void GoGreedy()
	{
		RALVENIXGameConstants.TotalCoins += 10000;
	}

	public void WatchVideoBtn()
	{
		// The tap is counted and logged before the availability check, so it is counted even when
		// no video is ready.
		RALVENIXGameConstants.NoOFAdsWatchedForCoins++;
		GAHelper.LogEvent("Get IAP 1", "Video Count ", RALVENIXGameConstants.NoOFAdsWatchedForCoins.ToString(), 1);
		GAHelper.LogRichEvent("Get IAP 1");
		GAHelper.LogEvent("Get IAP 1", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
		if (IronSource.Agent.isRewardedVideoAvailable())
		{
			// Marks the store as the source of the rewarded video before the video is shown.
			RALVENIXGameConstants.isRewardFromStore = true;
			RALVENIXAdHelper.ShowRewardedVideo();
		}
		else
		{
			EtceteraAndroid.showAlert("No Video Available.", "Please Try Again Later.", "OK");
		}

	}

	public void BuyCoinPack_1()
	{
		// Purchases need a network; tapping while offline only shows an alert.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			GAHelper.LogEvent("Get IAP 2", "Tapped");
			GAHelper.LogRichEvent("Get IAP 2");
			IAP.purchaseConsumableProduct("com.ralnovan.ft.coinpack1", (bool didSucceed, string error) =>
			{
				Debug.Log("Purchasing: com.ralnovan.ft.coinpack1");
				if (!didSucceed)
				{
					// The inner test holds for every error string, null and empty included, so any
					// failed purchase logs and returns before coins are credited.
					if (error != string.Empty || string.IsNullOrEmpty(error))
					{
						Debug.Log("Purchase Error: " + error);
						return;
					}
				}
				GAHelper.LogRichEvent("Buy IAP 2");
				GAHelper.LogEvent("Buy IAP 2", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 2", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
				GAHelper.LogEvent("Buy IAP 2", "Session", RALVENIXGameConstants.SessionCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 2", "Day", RALVENIXGameConstants.DayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 2", "Source", (SceneManager.GetSceneByName("GameOver").isLoaded ? "End Screen" : "Level Select"), 1);

				Debug.Log("Purchase Succeed");
				// Credits the pack on top of the current balance. A balance of 500 and a pack of
				// 1000 set TotalCoins to 1500, and PlayerPrefs.Save then writes the result to
				// storage.
				RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance() + RALVENIXGameConstants.CoinPack_1;
				AudioManager.aud.PlayFX(AudioManager.aud.coinsDoubleFX);
				PlayerPrefs.Save();
				TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
				// The game-over screen has its own coin label, which is updated only when that
				// screen's instance exists.
				if (GameOver._inst != null)
				{
					GameOver._inst.coinBalance.text = RALVENIXGameConstants.TotalCoins.ToString();
				}

			});
		}
		else
		{
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}

	}

	/// <summary>
	/// Same flow as BuyCoinPack_1, but with the second product and CoinPack_2; only the analytics
	/// labels and the amount differ.
	/// </summary>
	public void BuyCoinPack_2()
	{ 
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			GAHelper.LogEvent("Get IAP 3", "Tapped");
			GAHelper.LogRichEvent("Get IAP 3");
			IAP.purchaseConsumableProduct("com.ralnovan.ft.coinpack2", (bool didSucceed, string error) =>
			{
				Debug.Log("Purchasing: com.ralnovan.ft.coinpack2");
				if (!didSucceed)
				{
					if (error != string.Empty || string.IsNullOrEmpty(error))
					{
						Debug.Log("Purchase Error: " + error);
						return;
					}
				}
				Debug.Log("Purchase Succeed");
				GAHelper.LogRichEvent("Buy IAP 3");
				GAHelper.LogEvent("Buy IAP 3", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 3", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
				GAHelper.LogEvent("Buy IAP 3", "Session", RALVENIXGameConstants.SessionCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 3", "Day", RALVENIXGameConstants.DayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 3", "Source", (SceneManager.GetSceneByName("GameOver").isLoaded ? "End Screen" : "Level Select"), 1);

				RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance() + RALVENIXGameConstants.CoinPack_2;
				AudioManager.aud.PlayFX(AudioManager.aud.coinsDoubleFX);
				PlayerPrefs.Save();
				TotalCoins.text = ScoreManager.GetCoinBalance().ToString();


				if (GameOver._inst != null)
				{
					GameOver._inst.coinBalance.text = RALVENIXGameConstants.TotalCoins.ToString();
				}


			});
		}
		else
		{
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}

	/// <summary>
	/// Same flow as BuyCoinPack_1, but with the third product and CoinPack_3.
	/// </summary>
	public void BuyCoinPack_3()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			GAHelper.LogEvent("Get IAP 4", "Tapped");
			GAHelper.LogRichEvent("Get IAP 4");
			IAP.purchaseConsumableProduct("com.ralnovan.ft.coinpack3", (bool didSucceed, string error) =>
			{
				Debug.Log("Purchasing: com.ralnovan.ft.coinpack3");
				if (!didSucceed)
				{
					if (error != string.Empty || string.IsNullOrEmpty(error))
					{
						Debug.Log("Purchase Error: " + error);
						return;
					}
				}
				GAHelper.LogRichEvent("Buy IAP 4");
				GAHelper.LogEvent("Buy IAP 4", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 4", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
				GAHelper.LogEvent("Buy IAP 4", "Session", RALVENIXGameConstants.SessionCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 4", "Day", RALVENIXGameConstants.DayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 4", "Source", (SceneManager.GetSceneByName("GameOver").isLoaded ? "End Screen" : "Level Select"), 1);

				RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance() + RALVENIXGameConstants.CoinPack_3;
				AudioManager.aud.PlayFX(AudioManager.aud.coinsDoubleFX);
				PlayerPrefs.Save();
				TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
				if (GameOver._inst != null)
				{
					GameOver._inst.coinBalance.text = RALVENIXGameConstants.TotalCoins.ToString();
				}

			});
		}
		else
		{
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}

	}

	/// <summary>
	/// Same flow as BuyCoinPack_1, but with the fourth product and CoinPack_4.
	/// </summary>
	public void BuyCoinPack_4()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			GAHelper.LogEvent("Get IAP 5", "Tapped");
			GAHelper.LogRichEvent("Get IAP 5");
			IAP.purchaseConsumableProduct("com.ralnovan.ft.coinpack4", (bool didSucceed, string error) =>
			{
				Debug.Log("Purchasing: com.ralnovan.ft.coinpack4");
				if (!didSucceed)
				{
					if (error != string.Empty || string.IsNullOrEmpty(error))
					{
						Debug.Log("Purchase Error: " + error);
						return;
					}
				}
				GAHelper.LogRichEvent("Buy IAP 5");
				GAHelper.LogEvent("Buy IAP 5", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 5", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
				GAHelper.LogEvent("Buy IAP 5", "Session", RALVENIXGameConstants.SessionCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 5", "Day", RALVENIXGameConstants.DayCounter.ToString(), 1);
				GAHelper.LogEvent("Buy IAP 5", "Source", (SceneManager.GetSceneByName("GameOver").isLoaded ? "End Screen" : "Level Select"), 1);
				Debug.Log("Purchase Succeed");

				RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance() + RALVENIXGameConstants.CoinPack_4;
				AudioManager.aud.PlayFX(AudioManager.aud.coinsDoubleFX);
				PlayerPrefs.Save();
				TotalCoins.text = ScoreManager.GetCoinBalance().ToString();
				if (GameOver._inst != null)
				{
					GameOver._inst.coinBalance.text = RALVENIXGameConstants.TotalCoins.ToString();
				}

			});
		}
		else
		{
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}

	}

	public void BuyAds()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			// Does nothing when no-ads or the combo is already owned, so this button never starts
			// a second no-ads purchase.
			if (!RALVENIXGameConstants.ComboPurchased && !RALVENIXGameConstants.AdsPurchased)
			{
				GAHelper.LogEvent("Get IAP 1", "Tapped");
				GAHelper.LogRichEvent("Get IAP 1");
				IAP.purchaseNonconsumableProduct("com.ralnovan.ft.noads", (bool didSucceed, string error) =>
				{
					Debug.Log("Purchasing: com.ralnovan.ft.noads");
					if (!didSucceed)
					{
						if (error != string.Empty || string.IsNullOrEmpty(error))
						{
							Debug.Log("Purchase Error: " + error);
							return;
						}
					}
					GAHelper.LogRichEvent("Buy IAP 1");
					GAHelper.LogEvent("Buy IAP 1", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
					GAHelper.LogEvent("Buy IAP 1", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
					GAHelper.LogEvent("Buy IAP 1", "Session", RALVENIXGameConstants.SessionCounter.ToString(), 1);
					GAHelper.LogEvent("Buy IAP 1", "Day", RALVENIXGameConstants.DayCounter.ToString(), 1);
					GAHelper.LogEvent("Buy IAP 1", "Source", (SceneManager.GetSceneByName("GameOver").isLoaded ? "End Screen" : "Level Select"), 1);

					// Removes both the banner and the exit ad for the current device type, then
					// disables the button and sets AdsPurchased.
					MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
					MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
					AdsButton.interactable = false;
					LocalizedNoAds.text = "Purchased";
					RALVENIXGameConstants.AdsPurchased = true;
				});
			}
		}
		else
		{
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}

	/// <summary>
	/// A successful combo purchase grants no-ads, sets CarsOwned to 4, unlocks all levels and
	/// unlocks every car in CarProperties.
	/// </summary>
	public void IAP_Combo()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			if (!RALVENIXGameConstants.ComboPurchased)
			{
				GAHelper.LogEvent("Get IAP 6", "Tapped");
				GAHelper.LogRichEvent("Get IAP 6");
				IAP.purchaseNonconsumableProduct("com.ralnovan.unloackalltruckcoinpack1", (bool didSucceed, string error) =>
				{
					Debug.Log("Purchasing: com.ralnovan.unloackalltruckcoinpack1");
					if (!didSucceed)
					{
						if (error != string.Empty || string.IsNullOrEmpty(error))
						{
							Debug.Log("Purchase Error: " + error);
							return;
						}
					}
					GAHelper.LogRichEvent("Buy IAP 6");
					GAHelper.LogEvent("Buy IAP 6", "GamePlayCount", RALVENIXGameConstants.GamePlayCounter.ToString(), 1);
					GAHelper.LogEvent("Buy IAP 6", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
					GAHelper.LogEvent("Buy IAP 6", "Session", RALVENIXGameConstants.SessionCounter.ToString(), 1);
					GAHelper.LogEvent("Buy IAP 6", "Day", RALVENIXGameConstants.DayCounter.ToString(), 1);
					GAHelper.LogEvent("Buy IAP 6", "Source", (SceneManager.GetSceneByName("GameOver").isLoaded ? "End Screen" : "Level Select"), 1);

					MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
					MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);


					ComboButton.interactable = false;
					localizedCombo.text = "Purchased";
					// ComboPurchased and AdsPurchased are both set, so the guards in BuyAds and
					// here block any later purchase attempt.
					RALVENIXGameConstants.ComboPurchased = true;

					AdsButton.interactable = false;
					LocalizedNoAds.text = "Purchased";
					RALVENIXGameConstants.AdsPurchased = true;
					Profile.CarsOwned = 4;
					ScoreManager.UnlockLevels();

					// For each car the unlock is written under CarIsUnlock_ plus the car's name
					// and saved on every pass. While a garage instance exists, one ReInit
					// coroutine is started on this Store per car.
					for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
					{
						CarProperties._instance.Cars[i]._IsCarUnlocked = true;
						CarProperties._instance.Cars[i]._UnlockByIAP = false;
						CarProperties._instance.Cars[i]._UnlockByCoin = false;
						P31Prefs.setBool("CarIsUnlock_" + CarProperties._instance.Cars[i]._CarName, true);
						PlayerPrefs.Save();
						// The garage refreshes its list only when it is open.
						if (BaseGarage._inst != null)
							StartCoroutine(BaseGarage._inst.ReInit());
					}
				});
			}
		}
		else
		{
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}



	/// <summary>
	/// Keeps the label in step with ScoreManager every frame, so the label writes in the purchase
	/// callbacks are overwritten on the next frame.
	/// </summary>
	void Update()
	{
		TotalCoins.text = ScoreManager.GetCoinBalance().ToString();



	}

	/// <summary>
	/// Loads a texture from Resources by name and wraps the whole texture in a sprite at 100 pixels
	/// per unit.
	/// </summary>
	Sprite GetSpriteFromResources(string name)
	{
		Texture2D texture = Resources.Load(name) as Texture2D;
		Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(texture.width / 2, texture.height / 2), 100);
		return sprite;
	}

	public void GarageBtn()
	{
		GAHelper.LogEvent("Open Garage", "Source", "Store", 1);
		SceneManager.LoadScene("Garage");
	}

	public void SettingsBtn()
	{
		GAHelper.LogEvent("Select Settings", "Source", "Store", 1);
		// Settings opens on top of the store, and the store scene stays loaded.
		SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
	}

	public void BackButton()
	{
		// When the store was opened as an overlay, its scene is unloaded, and the banner is shown
		// again if the game-over screen is underneath. Otherwise the game state changes to level
		// select and that scene replaces the current one.
		if (RALVENIXGameConstants.isStoreLoaded)
		{
			RALVENIXGameConstants.isStoreLoaded = false;
			SceneManager.UnloadScene("Store");

			if (SceneManager.GetSceneByName("GameOver").isLoaded)
			{
				MoPub.showBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, true);
			}
		}
		else
		{
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			SceneManager.LoadScene("LevelSelect");
		}
	}


	/// <summary>
	/// Claiming logs the tap, stamps the reward date and hides the notification. It then loads the
	/// DailyReward scene additively, or reactivates the canvas of an existing
	/// DailyRewardsInterface.
	/// </summary>
	public void DailyRewardButton()
	{
		GAHelper.LogEvent("Select Daily Reward", "Source", "Game Over", 1);
		MoPub.showBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);

		RALVENIXGameConstants.isRewardedScreenOpen = true;
		// Only a date the world clock gave is kept.
		if (now != DateTime.MinValue)
			RALVENIXGameConstants.RewardStoredDate = now;
		rewardNotification.SetActive(false);
		if (FindObjectOfType<DailyRewardsInterface>() == null)
		{
			RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
			SceneManager.LoadScene("DailyReward", LoadSceneMode.Additive);
		}
		else
		{
			FindObjectOfType<DailyRewardsInterface>().canvas.gameObject.SetActive(true);
			RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
		}
	}

}
