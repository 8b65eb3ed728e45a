/*
 * Downloads a remote JSON configuration and copies its values into the shared
 * RALVENIXGameConstants settings and PlayerPrefs. Awake keeps the first instance across scenes and
 * starts LoadDynamicData. The coroutine waits for the cache and stops at once when offline.
 * Otherwise it reads the interstitial timer, two daily reward lists and the extras table from the
 * "result" object. Each numeric setting is parsed separately and written only when it parses, so a
 * missing or malformed key leaves the current value in place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RALVENIXDynamic : MonoBehaviour 
{
	#region Variables
	static RALVENIXDynamic instance;
	#endregion

	#region Unity Methods
	void Awake() 
	{
		if(instance==null)
		{
			DontDestroyOnLoad(this.gameObject);
			instance = this;
		} 
		else if(instance != this)
		{
			Destroy (this.gameObject);
		}
		StartCoroutine(LoadDynamicData());
	}

	void Start () 
	{
		
	}

	IEnumerator LoadDynamicData()
	{
		//wait for the Cache system to initialize itself
		while (!Caching.ready){yield return null;}
		// With no network the coroutine ends here, and every setting keeps the value it already
		// had.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			WWW req = new WWW(RALVENIXGameConstants.dynamicDataLink);
			yield return req;
			// On a request error only the error is logged. The request is still disposed further
			// down.
			if(req.error == null)
			{
				Hashtable reqData = MiniJSON.jsonDecode(req.text) as Hashtable;
				// A reply that is not a JSON object, or that has no object under "result", skips
				// all updates.
				Hashtable result = reqData != null ? reqData["result"] as Hashtable : null;
				if(result != null)
				{
					// These locals only feed the out parameters. TryParse overwrites them, with 0
					// on failure, which is why each write below is guarded by the returned bool.
					int interstitialTimer = RALVENIXGameConstants.InterstitialTimer;

					int coinPack1 = RALVENIXGameConstants.CoinPack_1;
					int coinPack2 = RALVENIXGameConstants.CoinPack_2;
					int coinPack3 = RALVENIXGameConstants.CoinPack_3;
					int coinPack4 = RALVENIXGameConstants.CoinPack_4;

					int amount = RALVENIXGameConstants.AdditionalGiveAwayCoins;
					int videorewardamount = RALVENIXGameConstants.RewardVideo_Coins;
					int freedriveunlockamount = RALVENIXGameConstants.UnlockFreeDrive_Coins;
					int isbannerison = RALVENIXGameConstants.IsInGameBannerOn;

					int revive1 = RALVENIXGameConstants.Revive_Coins_1;
					int revive2 = RALVENIXGameConstants.Revive_Coins_2;
					int revive3 = RALVENIXGameConstants.Revive_Coins_3;

					int fdCoinCollection = RALVENIXGameConstants.FreeDrive_Coin_Collection;
					int fdDestructTime = RALVENIXGameConstants.FreeDrive_Destruct_Time;
					int fdCoinSpawn = RALVENIXGameConstants.FreeDrive_Coin_Spawn;

					if(result["interstitial_timer"]!=null)
					{
						// For example, " 45 " trims to "45" and sets the timer to 45, while "45s"
						// fails and leaves the timer unchanged.
						bool timerStatus = int.TryParse(result["interstitial_timer"].ToString().Trim(),out interstitialTimer);
						if(timerStatus)
						{
							RALVENIXGameConstants.InterstitialTimer = interstitialTimer;
						}
					}

					Hashtable DailyRewards = result["prizes"] as Hashtable;
					if(DailyRewards!=null)
					{
						Hashtable DailyReward = DailyRewards["dailyrewards"] as Hashtable;
						if(DailyReward!=null)
						{
							// The array is sized from the existing table, so extra days sent by
							// the server are ignored. A missing dayN key leaves slot N-1 null, and
							// the array is saved anyway, replacing any list saved earlier.
							string [] dailyrw = new string[RALVENIXGameConstants.dailyRewards.Length];
							for(int i=0;i<RALVENIXGameConstants.dailyRewards.Length;i++)
							{
								// Keys are 1-based: slot 0 reads "day1", and slot 6 reads "day7".
								object rwValue = DailyReward["day"+(i+1)];
								string rw = rwValue != null ? rwValue.ToString() : null;
								if(rw!=null)
								{
									dailyrw[i] = rw;
								}
							}
							PlayerPrefsX.SetStringArray("DailyRewards",dailyrw);
						}

						// Read independently of the main list, so the server can update either
						// list alone.
						Hashtable DailyReward_alternate = DailyRewards["dailyrewards_alternate"] as Hashtable;
						if(DailyReward_alternate!=null)
						{
							string [] dailyrw_alternate = new string[RALVENIXGameConstants.dailyRewards_alternate.Length];
							for(int i=0;i<RALVENIXGameConstants.dailyRewards_alternate.Length;i++)
							{
								object rwAltValue = DailyReward_alternate["day"+(i+1)];
								string rw_alt = rwAltValue != null ? rwAltValue.ToString() : null;
								if(rw_alt!=null)
								{
									dailyrw_alternate[i] = rw_alt;
								}
							}
							PlayerPrefsX.SetStringArray("DailyRewardsAlternate",dailyrw_alternate);
						}
					}

					Hashtable extras = result["extras"] as Hashtable;
					if(extras!=null)
					{
						// The ?? "" turns a missing key into an empty string, which fails to parse
						// instead of throwing on ToString.
						bool fetch_coinPack1 = int.TryParse((extras["coin_pack_1"] ?? "").ToString().Trim(),out coinPack1);
						if(fetch_coinPack1)
						{
							RALVENIXGameConstants.CoinPack_1 = coinPack1;
						}
						bool fetch_coinPack2 = int.TryParse((extras["coin_pack_2"] ?? "").ToString().Trim(),out coinPack2);
						if(fetch_coinPack2)
						{
							RALVENIXGameConstants.CoinPack_2 = coinPack2;
						}
						bool fetch_coinPack3 = int.TryParse((extras["coin_pack_3"] ?? "").ToString().Trim(),out coinPack3);
						if(fetch_coinPack3)
						{
							RALVENIXGameConstants.CoinPack_3 = coinPack3;
						}
						bool fetch_coinPack4 = int.TryParse((extras["coin_pack_4"] ?? "").ToString().Trim(),out coinPack4);
						if(fetch_coinPack4)
						{
							RALVENIXGameConstants.CoinPack_4 = coinPack4;
						}

						bool fetch_amount = int.TryParse((extras["DefaultCoins_balance"] ?? "").ToString().Trim(),out amount);
						if(fetch_amount)
						{
							RALVENIXGameConstants.AdditionalGiveAwayCoins = amount;
							Debug.Log ("Fetched default coins");
						}

						bool fetch_RewardVideo_Coins = int.TryParse((extras["RewardVideo_coins"] ?? "").ToString().Trim(),out videorewardamount);
						if(fetch_RewardVideo_Coins)
						{
							RALVENIXGameConstants.RewardVideo_Coins = videorewardamount;
						}

						bool fetch_FreeDriveUnlock_Coins = int.TryParse((extras["UnlockFreeDrive_coins"] ?? "").ToString().Trim(),out freedriveunlockamount);
						if(fetch_FreeDriveUnlock_Coins)
						{
							RALVENIXGameConstants.UnlockFreeDrive_Coins = freedriveunlockamount;
						}

						// Stored as an int, so any integer the server sends is kept as it is.
						bool fetch_InGameBanner = int.TryParse((extras["InGameBanner"] ?? "").ToString().Trim(),out isbannerison);
						if(fetch_InGameBanner)
						{
							RALVENIXGameConstants.IsInGameBannerOn = isbannerison;
						}


						bool fetch_revive1 = int.TryParse((extras["revive_coins_1"] ?? "").ToString().Trim(),out revive1);
						if(fetch_revive1)
						{
							RALVENIXGameConstants.Revive_Coins_1 = revive1;
						}
						bool fetch_revive2 = int.TryParse((extras["revive_coins_2"] ?? "").ToString().Trim(),out revive2);
						if(fetch_revive2)
						{
							RALVENIXGameConstants.Revive_Coins_2 = revive2;
						}
						bool fetch_revive3 = int.TryParse((extras["revive_coins_3"] ?? "").ToString().Trim(),out revive3);
						if(fetch_revive3)
						{
							RALVENIXGameConstants.Revive_Coins_3 = revive3;
						}


						bool fetch_FDCoinCollection = int.TryParse((extras["freedrive_coin_collection"] ?? "").ToString().Trim(),out fdCoinCollection);
						if(fetch_FDCoinCollection)
						{
							RALVENIXGameConstants.FreeDrive_Coin_Collection = fdCoinCollection;
						}
						bool fetch_FDDestructTime = int.TryParse((extras["freedrive_destruct_time"] ?? "").ToString().Trim(),out fdDestructTime);
						if(fetch_FDDestructTime)
						{
							RALVENIXGameConstants.FreeDrive_Destruct_Time = fdDestructTime;
						}
						bool fetch_FreeDriveCoinSpawn = int.TryParse((extras["free_drive_coin_spawn"] ?? "").ToString().Trim(),out fdCoinSpawn);
						if(fetch_FreeDriveCoinSpawn)
						{
							RALVENIXGameConstants.FreeDrive_Coin_Spawn = fdCoinSpawn;
						}

						// Unlike the numeric settings, these are taken as plain text. A missing
						// key falls back to the current value, so the assignment below then leaves
						// that value unchanged.
						string Food_OrderData = (extras["OrderedFoodData"] ?? RALVENIXGameConstants.FT_OrderData).ToString();
						RALVENIXGameConstants.FT_OrderData = Food_OrderData;
						string Food_PatienceBreak = (extras["PatienceData"] ?? RALVENIXGameConstants.FT_PatienceBreak).ToString();
						RALVENIXGameConstants.FT_PatienceBreak = Food_PatienceBreak;
					}

				}
			}
			else
			{
				Debug.Log (req.error);
			}
			// Reached only when the device was online. It frees the request after both success and
			// error.
			req.Dispose();
		}
    }

    void Update () 
	{
		
	}

	#endregion

	#region Helper Methods

	#endregion
}
