/*
 * Holds the game's shared settings and save data in one static class. Plain static fields carry
 * state that lives only until the app exits, while static properties wrap Unity PlayerPrefs keys
 * (and, for a few, PlayerPrefsX or the Prime31 P31Prefs store) so their values survive restarts.
 * Each property reads its key with a built-in default, so a fresh install sees those defaults
 * until something assigns a value; after that the stored value wins on every later launch. Most
 * setters call PlayerPrefs.Save to write to disk at once, while the others leave the new value
 * pending until Unity next saves, for example on a normal quit or at another Save call. Other code
 * reads and writes these members directly, with no locking and no required call order. The daily
 * reward lookups fall back from saved arrays to the built-in tables.
 */
using UnityEngine;
using System;
using Prime31;

/// <summary>
/// Every member is static, so callers reach them through the class name and never need a scene
/// instance. Deriving from MonoBehaviour is what lets the static methods below call print.
/// </summary>
public class RALVENIXGameConstants : MonoBehaviour {
	public static string APPName = "Food Truck Rush"; 
	public const string APPVersion ="1.3";
	/// <summary>
	/// These two enum fields are the shared record of the current game state and mode. They start
	/// at their NONE values on every launch because nothing here persists them.
	/// </summary>
	public static GameStates gameState = GameStates.GAME_STATE_NONE;
	public static GameModePF gameModePF = GameModePF.GAME_MODE_NONE;
	public static bool isStoreLoaded = false;
	
	/// <summary>
	/// Each reward source has its own independent flag. Nothing here stops more than one from being
	/// true, and nothing here clears them, so each stays set until some code assigns false or the
	/// app restarts.
	/// </summary>
	public static bool isRewardFromStore = false;
	public static bool isRewardFromRevive = false;
	public static bool isRewardFromLevelSelect = false;
	public static bool isRewardFromDoubleCoins = false;
	public static bool isRewardFromAutoDrive = false;
	public static bool isRewardFromAutoServe = false;
	
	public static bool gameOverByPedestrian = false;
	public static bool isPlayingFreeDrive = false;
	
	/// <summary>
	/// These key strings are static fields rather than constants. Assigning one anywhere changes
	/// the key that every later reader uses; TotalCoins, for example, reads and writes whatever
	/// KEY_COINBALANCE holds at the moment of the call.
	/// </summary>
	public static string KEY_ISLEVELUNLOCKED = "islevelunlocked_";
	public static string KEY_LEVELSCORE = "levelscore_";
	public static string KEY_LEVELSTARS = "levelstars_";
	public static string KEY_LEVELCHECK = "levelcheck_"; //Set when by default the level gets unlocked or when unlocking with coins
	public static string KEY_COINBALANCE = "coinbalance";
	
	/// <summary>
	/// These are in-memory tallies for the current session. They reset to zero or false on each
	/// launch.
	/// </summary>
	public static bool isLevelRewarded = false;
	public static int bonusCoinsEarned = 0;
	public static int rewardedCoinsEarned = 0;
	public static int carPayoffEarned = 0;
	
	/// <summary>
	/// The version is stored as a float while APPVersion is a string, so any comparison between the
	/// two needs a conversion. The setter does not call Save.
	/// </summary>
	public static float StoredAppVersion
    {
        get
        {
            return PlayerPrefs.GetFloat("StoredAppVersion",0.0f);
        }
        set
        {
            PlayerPrefs.SetFloat("StoredAppVersion",value);
        }
    }
	
	/// <summary>
	/// This is the coin balance under the key in KEY_COINBALANCE. The getter returns 0 when nothing
	/// has been stored yet.
	/// </summary>
	public static int TotalCoins
    {
        get
        {
            return PlayerPrefs.GetInt(KEY_COINBALANCE, 0);
        }
        set
        {
            // The setter clamps values that are not positive to 0. Assigning -50 stores 0,
            // assigning 0 stores 0, and assigning 120 stores 120, so a purchase that overdraws
            // leaves a zero balance rather than a debt. The setter does not call Save.
            PlayerPrefs.SetInt(KEY_COINBALANCE, ((value>0)? value : 0));
        }
    }
	
	/// <summary>
	/// These are load flags for the current run only. They start false on every launch, so remote
	/// data is treated as not yet loaded after each restart.
	/// </summary>
	public static bool isLevelDynamicDataLoaded = false;
	public static bool isFoodDynamicDataLoaded = false;
	public static bool isChallengeRewarded = false;
	public static bool isFreeDriveRestart = false;
	
	/// <summary>
	/// Like the next three counters, StockCollection persists under its own key but does not call
	/// Save on set.
	/// </summary>
	public static int StockCollection
    {
        get
        {
            return PlayerPrefs.GetInt("StockCollection",0);
        }
        set
        {
            PlayerPrefs.SetInt("StockCollection",value);
        }
    }
	
	public static int TotalCustomerCount
    {
        get
        {
            return PlayerPrefs.GetInt("TotalCustomerCount",0);
        }
        set
        {
            PlayerPrefs.SetInt("TotalCustomerCount",value);
        }
    }
	
	/// <summary>
	/// CoinCount uses its own key, separate from TotalCoins, and has no clamp. Changing one does
	/// not change the other, and a negative value is stored as given.
	/// </summary>
	public static int CoinCount
	{
		get
		{
			return PlayerPrefs.GetInt("CoinCount",0);
		}
		set
		{
			PlayerPrefs.SetInt("CoinCount",value);
		}
	}
	
	public static int MarketCoinCount
	{
		get
		{
			return PlayerPrefs.GetInt("MarketCoinCount",0);
		}
		set
		{
			PlayerPrefs.SetInt("MarketCoinCount",value);
		}
	}

	/// <summary>
	/// The dynamicVersion* floats default to 0.0 on a fresh install. This setter saves at once, so
	/// the new value survives a crash that follows.
	/// </summary>
	public static float dynamicVersionChallenge
	{
		get
		{
			return PlayerPrefs.GetFloat("dynamicVersionChallenge",0.0f);
		}
		set
		{
			PlayerPrefs.SetFloat("dynamicVersionChallenge",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The getter returns "Player" until a name has been stored.
	/// </summary>
	public static string playerName
	{
		get
		{
			return PlayerPrefs.GetString("playerName","Player");
		}
		set
		{
			PlayerPrefs.SetString("playerName",value);
		}
	}
	
	/// <summary>
	/// The flag is stored through PlayerPrefsX, and the setter then forces PlayerPrefs to disk.
	/// </summary>
	public static bool ControlsFlipped
	{
		get
		{
			return PlayerPrefsX.GetBool("ControlsFlipped",false);
		}
		set
		{
			PlayerPrefsX.SetBool("ControlsFlipped",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int CurrentControl
	{
		get
		{
			return PlayerPrefs.GetInt("CurrentControl",0);
		}
		set
		{
			PlayerPrefs.SetInt("CurrentControl",value);
			PlayerPrefs.Save();
		}
	}
	
	public static float dynamicVersionCityDriving
	{
		get
		{
			return PlayerPrefs.GetFloat("dynamicVersionCityDriving",0.0f);
		}
		set
		{
			PlayerPrefs.SetFloat("dynamicVersionCityDriving",value);
			PlayerPrefs.Save();
		}
	}

	public static float dynamicVersionFoodGameplay
	{
		get
		{
			return PlayerPrefs.GetFloat("dynamicVersionFoodGameplay",0.0f);
		}
		set
		{
			PlayerPrefs.SetFloat("dynamicVersionFoodGameplay",value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Unlike the other dynamicVersion setters, this one does not call Save, so the value persists
	/// only once Unity saves later.
	/// </summary>
	public static float dynamicVersionFoodOrder
	{
		get
		{
			return PlayerPrefs.GetFloat("dynamicVersionFoodOrder",0.0f);
		}
		set
		{
			PlayerPrefs.SetFloat("dynamicVersionFoodOrder",value);
		}
	}
	
	
	/// <summary>
	/// Earned and used credit totals are kept as two separate counters, and each setter saves at
	/// once. Nothing here checks that used stays at or below earned.
	/// </summary>
	public static int TotalCreditsEarned
    {
        get
        {
            return PlayerPrefs.GetInt("TotalCreditsEarned",0);
        }
        set
        {
            PlayerPrefs.SetInt("TotalCreditsEarned",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int TotalCreditsUsed
    {
        get
        {
            return PlayerPrefs.GetInt("TotalCreditsUsed",0);
        }
        set
        {
            PlayerPrefs.SetInt("TotalCreditsUsed",value);
			PlayerPrefs.Save();
        }
    }
	
	
	/// <summary>
	/// This getter returns a fixed remote JSON location until a different string is assigned. The
	/// setter saves at once and replaces that location for every later launch.
	/// </summary>
	public static string FT_LevelData
    {
        get
        {
            return PlayerPrefs.GetString("FT_LevelData","http://www.truckgames.example/dynamic_values/food_truck/ios/LevelData.json");
        }
        set
        {
            PlayerPrefs.SetString("FT_LevelData",value);
			PlayerPrefs.Save();
        }
    }

	/// <summary>
	/// The order-data and patience-break location setters do not call Save, unlike FT_LevelData.
	/// </summary>
	public static string FT_OrderData
	{
		get
		{
			return PlayerPrefs.GetString("FT_OrderData","http://www.truckgames.example/dynamic_values/food_truck/ios/OrderedFoodData.json");
		}
		set
		{
			PlayerPrefs.SetString("FT_OrderData",value);
		}
	}
	
	public static string FT_PatienceBreak
	{
		get
		{
			return PlayerPrefs.GetString("FT_PatienceBreak","http://www.truckgames.example/dynamic_values/food_truck/ios/PatienceBreakdown.json");
		}
		set
		{
			PlayerPrefs.SetString("FT_PatienceBreak",value);
		}
	}
	
	/// <summary>
	/// Banner display is stored as an int rather than a bool and defaults to 1. Any nonzero or zero
	/// meaning is left to the callers.
	/// </summary>
	public static int IsInGameBannerOn
	{
		get
		{
			return PlayerPrefs.GetInt("IsInGameBannerOn",1);
		}
		set
		{
			PlayerPrefs.SetInt("IsInGameBannerOn",value);
			PlayerPrefs.Save();
		}	
	}
	
	/// <summary>
	/// The getter returns 60 until a different value is stored.
	/// </summary>
	public static int InterstitialTimer
	{
		get
		{
			return PlayerPrefs.GetInt("InterstitialTimer",60);
		}
		set
		{
			PlayerPrefs.SetInt("InterstitialTimer",value);
			PlayerPrefs.Save();
		}	
	}
	
	/// <summary>
	/// The four coin pack amounts default to 3000, 11000, 60000 and 200000. Each setter saves at
	/// once, so an assigned value replaces the default from then on.
	/// </summary>
	public static int CoinPack_1
	{
		get
		{
			return PlayerPrefs.GetInt("CoinPack_1",3000);
		}
		set
		{
			PlayerPrefs.SetInt("CoinPack_1",value);
			PlayerPrefs.Save();
		}	
	}
	
	public static int CoinPack_2
	{
		get
		{
			return PlayerPrefs.GetInt("CoinPack_2",11000);
		}
		set
		{
			PlayerPrefs.SetInt("CoinPack_2",value);
			PlayerPrefs.Save();
		}	
	}
	
	public static int CoinPack_3
	{
		get
		{
			return PlayerPrefs.GetInt("CoinPack_3",60000);
		}
		set
		{
			PlayerPrefs.SetInt("CoinPack_3",value);
			PlayerPrefs.Save();
		}	
	}
	
	public static int CoinPack_4
	{
		get
		{
			return PlayerPrefs.GetInt("CoinPack_4",200000);
		}
		set
		{
			PlayerPrefs.SetInt("CoinPack_4",value);
			PlayerPrefs.Save();
		}	
	}
	
	/// <summary>
	/// The level number is kept as a string and defaults to "1", so callers that need arithmetic
	/// must parse it.
	/// </summary>
	public static string lastUnlockedLevel
	{
		get
		{
			return PlayerPrefs.GetString("lastUnlockedLevel","1");
		}
		set
		{
			PlayerPrefs.SetString("lastUnlockedLevel",value);
		}	
	}
	
	
	/// <summary>
	/// The getter returns 12000 until a different value is stored.
	/// </summary>
	public static int AdditionalGiveAwayCoins
	{
		get
		{
			return PlayerPrefs.GetInt("AdditionalGiveAwayCoins",12000);
		}
		set
		{
			PlayerPrefs.SetInt("AdditionalGiveAwayCoins",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Star rewards default to 100, 200 and 300 coins for one, two and three stars.
	/// </summary>
	public static int Star_1_CoinsReward
	{
		get
		{
			return PlayerPrefs.GetInt("Star_1_CoinsReward",100);
		}
		set
		{
			PlayerPrefs.SetInt("Star_1_CoinsReward",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Star_2_CoinsReward
	{
		get
		{
			return PlayerPrefs.GetInt("Star_2_CoinsReward",200);
		}
		set
		{
			PlayerPrefs.SetInt("Star_2_CoinsReward",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Star_3_CoinsReward
	{
		get
		{
			return PlayerPrefs.GetInt("Star_3_CoinsReward",300);
		}
		set
		{
			PlayerPrefs.SetInt("Star_3_CoinsReward",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Each driving rule has a reward and a penalty property, defaulting to 100 and 10 coins. Both
	/// are stored as positive numbers, so callers decide whether to add or subtract.
	/// </summary>
	public static int TrafficSignalsCoinsReward
	{
		get
		{
			return PlayerPrefs.GetInt("TrafficSignalsCoinsReward",100);
		}
		set
		{
			PlayerPrefs.SetInt("TrafficSignalsCoinsReward",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int TrafficSignalsCoinsPenalty
	{
		get
		{
			return PlayerPrefs.GetInt("TrafficSignalsCoinsPenalty",10);
		}
		set
		{
			PlayerPrefs.SetInt("TrafficSignalsCoinsPenalty",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int RoadSignsCoinsReward
	{
		get
		{
			return PlayerPrefs.GetInt("RoadSignsCoinsReward",100);
		}
		set
		{
			PlayerPrefs.SetInt("RoadSignsCoinsReward",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int RoadSignsCoinsPenalty
	{
		get
		{
			return PlayerPrefs.GetInt("RoadSignsCoinsPenalty",10);
		}
		set
		{
			PlayerPrefs.SetInt("RoadSignsCoinsPenalty",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int BlinkersCoinsReward
	{
		get
		{
			return PlayerPrefs.GetInt("BlinkersCoinsReward",100);
		}
		set
		{
			PlayerPrefs.SetInt("BlinkersCoinsReward",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int BlinkersCoinsPenalty
	{
		get
		{
			return PlayerPrefs.GetInt("BlinkersCoinsPenalty",10);
		}
		set
		{
			PlayerPrefs.SetInt("BlinkersCoinsPenalty",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The seat belt reward defaults to 250, higher than the other rule rewards. Its penalty stays
	/// at 10.
	/// </summary>
	public static int PutSeatBeltCoinsReward
	{
		get
		{
			return PlayerPrefs.GetInt("PutSeatBeltCoinsReward",250);
		}
		set
		{
			PlayerPrefs.SetInt("PutSeatBeltCoinsReward",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int PutSeatBeltCoinsPenalty
	{
		get
		{
			return PlayerPrefs.GetInt("PutSeatBeltCoinsPenalty",10);
		}
		set
		{
			PlayerPrefs.SetInt("PutSeatBeltCoinsPenalty",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The getter returns 300 until a different value is stored.
	/// </summary>
	public static int RewardVideo_Coins
	{
		get
		{
			return PlayerPrefs.GetInt("RewardVideo_Coins",300);
		}
		set
		{
			PlayerPrefs.SetInt("RewardVideo_Coins",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The unlock costs default to 6000 coins here and 4200 in UnlockChallenges_Coins.
	/// </summary>
	public static int UnlockFreeDrive_Coins
	{
		get
		{
			return PlayerPrefs.GetInt("UnlockFreeDrive_Coins",6000);
		}
		set
		{
			PlayerPrefs.SetInt("UnlockFreeDrive_Coins",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int UnlockChallenges_Coins
	{
		get
		{
			return PlayerPrefs.GetInt("UnlockChallenges_Coins",4200);
		}
		set
		{
			PlayerPrefs.SetInt("UnlockChallenges_Coins",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The three revive costs default to 100, 200 and 300 coins.
	/// </summary>
	public static int Revive_Coins_1
	{
		get
		{
			return PlayerPrefs.GetInt("Revive_Coins_1",100);
		}
		set
		{
			PlayerPrefs.SetInt("Revive_Coins_1",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Revive_Coins_2
	{
		get
		{
			return PlayerPrefs.GetInt("Revive_Coins_2",200);
		}
		set
		{
			PlayerPrefs.SetInt("Revive_Coins_2",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Revive_Coins_3
	{
		get
		{
			return PlayerPrefs.GetInt("Revive_Coins_3",300);
		}
		set
		{
			PlayerPrefs.SetInt("Revive_Coins_3",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The three FreeDrive settings default to 10, 5 and 15. Each setter saves at once.
	/// </summary>
	public static int FreeDrive_Coin_Collection
	{
		get
		{
			return PlayerPrefs.GetInt("FreeDrive_Coin_Collection",10);
		}
		set
		{
			PlayerPrefs.SetInt("FreeDrive_Coin_Collection",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int FreeDrive_Coin_Spawn
	{
		get
		{
			return PlayerPrefs.GetInt("FreeDrive_Coin_Spawn",5);
		}
		set
		{
			PlayerPrefs.SetInt("FreeDrive_Coin_Spawn",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int FreeDrive_Destruct_Time
	{
		get
		{
			return PlayerPrefs.GetInt("FreeDrive_Destruct_Time",15);
		}
		set
		{
			PlayerPrefs.SetInt("FreeDrive_Destruct_Time",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Only the level numbers written into these key names have a timer setting. Their defaults, in
	/// seconds or whatever unit callers apply, are 30, 60, 40, 90, 60, 130, 50 and 50 for levels 2,
	/// 5, 8, 12, 15, 18, 22 and 24.
	/// </summary>
	public static int Challenges_Timer_Level_2
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_2",30);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_2",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Challenges_Timer_Level_5
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_5",60);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_5",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Challenges_Timer_Level_8
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_8",40);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_8",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Challenges_Timer_Level_12
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_12",90);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_12",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Challenges_Timer_Level_15
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_15",60);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_15",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Challenges_Timer_Level_18
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_18",130);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_18",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Challenges_Timer_Level_22
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_22",50);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_22",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Challenges_Timer_Level_24
	{
		get
		{
			return PlayerPrefs.GetInt("Challenges_Timer_Level_24",50);
		}
		set
		{
			PlayerPrefs.SetInt("Challenges_Timer_Level_24",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Minimum speeds exist only for levels 4, 9, 14, 19 and 23. They rise from 90 to 140 by
	/// default.
	/// </summary>
	public static int Minimum_Speed_Level_4
	{
		get
		{
			return PlayerPrefs.GetInt("Minimum_Speed_Level_4",90);
		}
		set
		{
			PlayerPrefs.SetInt("Minimum_Speed_Level_4",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Minimum_Speed_Level_9
	{
		get
		{
			return PlayerPrefs.GetInt("Minimum_Speed_Level_9",110);
		}
		set
		{
			PlayerPrefs.SetInt("Minimum_Speed_Level_9",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Minimum_Speed_Level_14
	{
		get
		{
			return PlayerPrefs.GetInt("Minimum_Speed_Level_14",120);
		}
		set
		{
			PlayerPrefs.SetInt("Minimum_Speed_Level_14",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Minimum_Speed_Level_19
	{
		get
		{
			return PlayerPrefs.GetInt("Minimum_Speed_Level_19",130);
		}
		set
		{
			PlayerPrefs.SetInt("Minimum_Speed_Level_19",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int Minimum_Speed_Level_23
	{
		get
		{
			return PlayerPrefs.GetInt("Minimum_Speed_Level_23",140);
		}
		set
		{
			PlayerPrefs.SetInt("Minimum_Speed_Level_23",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The play and session counters persist across launches and save at once on every increment.
	/// </summary>
	public static int GamePlayCounter
	{
		get
		{
			return PlayerPrefs.GetInt("GamePlayCounter",0);
		}
		set
		{
			PlayerPrefs.SetInt("GamePlayCounter",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int SessionCounter
	{
		get
		{
			return PlayerPrefs.GetInt("SessionCounter",0);
		}
		set
		{
			PlayerPrefs.SetInt("SessionCounter",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The date is rebuilt from three separate int keys. When none have been stored, each falls
	/// back to its fixed default, so the result is a fixed past date rather than today.
	/// </summary>
	public static DateTime GetStoredDate()
	{
		int year  = PlayerPrefs.GetInt("StoredYear", 1985);
		int month  = PlayerPrefs.GetInt("StoredMonth", 8);
		int day = PlayerPrefs.GetInt("StoredDay", 18);
		// The time of day is always midnight here. The DateTime constructor throws if the three
		// stored parts do not form a valid date.
		DateTime CurrentDate= new DateTime(year, month, day);
		return CurrentDate;
	}
	
	/// <summary>
	/// Today's day, month and year are written as three keys and the time of day is dropped. The
	/// setter does not call Save, so the new date persists only once Unity saves later.
	/// </summary>
	public static void SetStoredDate()
	{
		DateTime SessionDate= DateTime.Now;
		PlayerPrefs.SetInt("StoredDay", SessionDate.Day);
		PlayerPrefs.SetInt("StoredMonth", SessionDate.Month);
		PlayerPrefs.SetInt("StoredYear", SessionDate.Year);
	}
	
	/// <summary>
	/// The reward date round-trips a whole DateTime, Kind included, as the decimal text of its
	/// ToBinary long. The default is built the same way, so a missing key decodes to that fixed
	/// default date.
	/// </summary>
	public static DateTime RewardStoredDate
    {
        get
        {
			DateTime defaultDate = new DateTime(1985, 8, 18);
			
			string dateString = PlayerPrefs.GetString("RewardStoredDate",defaultDate.ToBinary().ToString());
			
			// Convert.ToInt64 throws a FormatException if the stored text is not a number. For
			// Local-kind values, FromBinary gives the time in the device's current time zone.
			defaultDate =  DateTime.FromBinary(Convert.ToInt64(dateString)); 
			return defaultDate;  
        }
        set
        {
			// The setter does not call Save.
			PlayerPrefs.SetString("RewardStoredDate",value.ToBinary().ToString());
        }
    }

	/// <summary>
	/// The getter returns 0 until a value is stored, and each set saves at once.
	/// </summary>
	public static int DayCounter
	{
		get
		{
			return PlayerPrefs.GetInt("DayCounter",0);
		}
		set
		{
			PlayerPrefs.SetInt("DayCounter",value);
			PlayerPrefs.Save();
		}
	}
	
	public static int StoreAccessCounter
	{
		get
		{
			return PlayerPrefs.GetInt("StoreAccessCounter",0);
		}
		set
		{
			PlayerPrefs.SetInt("StoreAccessCounter",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// The selected car is a free-form string that defaults to "Burger_Truck". Nothing here checks
	/// an assigned value against any list of cars.
	/// </summary>
	public static string CurrentCar
	{
		get
		{
			return PlayerPrefs.GetString("CurrentCar","Burger_Truck");
		}
		set
		{
			PlayerPrefs.SetString("CurrentCar",value);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// This flag lives in the P31Prefs store rather than PlayerPrefs. It will not be found under a
	/// PlayerPrefs key of the same name, and the PlayerPrefs.Save calls elsewhere do not cover it.
	/// </summary>
	public static bool ComboPurchased
    {
        get
        {
			return P31Prefs.getBool("ComboPurchased");
        }
        set
        {
			P31Prefs.setBool("ComboPurchased",value);
        }
    }
	
	/// <summary>
	/// The setter does not call Save, unlike most other PlayerPrefsX flags here.
	/// </summary>
	public static bool AdsPurchased
    {
        get
        {
			return PlayerPrefsX.GetBool("AdsPurchased",false);
        }
        set
        {
			PlayerPrefsX.SetBool("AdsPurchased",value);
        }
    }
	
	
	/// <summary>
	/// The two ad-watch counters are separate, and each saves at once when set.
	/// </summary>
	public static int NoOFAdsWatched
    {
        get
        {
            return PlayerPrefs.GetInt("NoOFAdsWatched",0);
        }
        set
        {
            PlayerPrefs.SetInt("NoOFAdsWatched",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int NoOFAdsWatchedForCoins
    {
        get
        {
            return PlayerPrefs.GetInt("NoOFAdsWatchedForCoins",0);
        }
        set
        {
            PlayerPrefs.SetInt("NoOFAdsWatchedForCoins",value);
			PlayerPrefs.Save();
        }
    }
	
	/// <summary>
	/// This is an in-memory flag that resets to false on launch.
	/// </summary>
	public static bool isRewardedScreenOpen = false;
	
	/// <summary>
	/// The getter passes false and 21 to PlayerPrefsX. To persist a change, assign a whole array
	/// back through the setter, which writes it and then saves.
	/// </summary>
	public static bool[] isCarUnlockPopUpShown
    {
        get
        {
			return PlayerPrefsX.GetBoolArray("isCarUnlockPopUpShown", false, 21);
        }
        set
        {
			PlayerPrefsX.SetBoolArray("isCarUnlockPopUpShown", value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Last_Current_Index
    {
        get
        {
            return PlayerPrefs.GetInt("Last_Current_Index",0);
        }
        set
        {
            PlayerPrefs.SetInt("Last_Current_Index",value);
			PlayerPrefs.Save();
        }
    }
	
	public static bool Requiredcarlevel
	{
		get
        {
			return PlayerPrefsX.GetBool("Requiredcarlevel",false);
        }
        set
        {
			PlayerPrefsX.SetBool("Requiredcarlevel",value);
			PlayerPrefs.Save();
        }
    }
	
	/// <summary>
	/// Unlike the persisted car-unlock settings around it, this number is a plain static and resets
	/// to 0 on every launch.
	/// </summary>
	public static int requiredLevelCarNo;
	
	public static bool CarUnlockBlip
	{
		get
        {
			return PlayerPrefsX.GetBool("CarUnlockBlip",false);
        }
        set
        {
			PlayerPrefsX.SetBool("CarUnlockBlip",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int CarUnlockPopUpNumber
    {
        get
        {
            return PlayerPrefs.GetInt("CarUnlockPopUpNumber",0);
        }
        set
        {
            PlayerPrefs.SetInt("CarUnlockPopUpNumber",value);
			PlayerPrefs.Save();
        }
    }
	
	public static bool UnlockEveryCar
    {
        get
        {
			// This is the only PlayerPrefsX.GetBool call here without an explicit default
			// argument.
			return PlayerPrefsX.GetBool("UnlockEveryCar");
        }
        set
        {
			PlayerPrefsX.SetBool("UnlockEveryCar",value);
			PlayerPrefs.Save();
        }
    }
	
	
	public static bool IsColorPickerPurchased
	{
		get
        {
			return PlayerPrefsX.GetBool("IsColorPickerPurchased",false);
        }
        set
        {
			PlayerPrefsX.SetBool("IsColorPickerPurchased",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string CurrentlyChosenCharacter
	{
		get
		{
			// No default is passed here, so a missing key yields whatever PlayerPrefs.GetString
			// returns by itself.
			return PlayerPrefs.GetString("CurrentlyChosenCharacter");
		}
		set
		{
			PlayerPrefs.SetString("CurrentlyChosenCharacter",value);
			PlayerPrefs.Save();
		}
	}
	
	public static bool IsManualTransmission
	{
		get
		{
			return PlayerPrefsX.GetBool("IsManualTransmission",false);
		}
		set
		{
			PlayerPrefsX.SetBool("IsManualTransmission",value);
			PlayerPrefs.Save();
		}
	}
	
	
	//Car Unlock Price in Coins
	public static int Ford_Mustang_1969_coins
    {
        get
        {
            // The stored key drops the underscore before "coins" that the property name has.
            // Renaming the key to match would lose any value already saved under the old one.
            return PlayerPrefs.GetInt("Ford_Mustang_1969coins",24000);
        }
        set
        {
            PlayerPrefs.SetInt("Ford_Mustang_1969coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Range_Rover_coins
    {
        get
        {
            // The car coin prices range from 1000 to 50000 by default. Each lives under its own
            // key and saves at once when set.
            return PlayerPrefs.GetInt("Range_Rover_coins",22000);
        }
        set
        {
            PlayerPrefs.SetInt("Range_Rover_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Aston_Martin_DB5_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Aston_Martin_DB5_coins",40000);
        }
        set
        {
            PlayerPrefs.SetInt("Aston_Martin_DB5_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Audi_R8_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Audi_R8_coins",13000);
        }
        set
        {
            PlayerPrefs.SetInt("Audi_R8_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Hummer_H3_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Hummer_H3_coins",37000);
        }
        set
        {
            PlayerPrefs.SetInt("Hummer_H3_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Limousine_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Limousine_coins",50000);
        }
        set
        {
            PlayerPrefs.SetInt("Limousine_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Mercedes_AMG_SLS_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Mercedes_AMG_SLS_coins",33000);
        }
        set
        {
            PlayerPrefs.SetInt("Mercedes_AMG_SLS_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Vette_Stingray_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Vette_Stingray_coins",10000);
        }
        set
        {
            PlayerPrefs.SetInt("Vette_Stingray_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Ford_Mustang_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Ford_Mustang_coins",3500);
        }
        set
        {
            PlayerPrefs.SetInt("Ford_Mustang_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Zonvord_Wraith_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Zonvord_Wraith_coins",21000);
        }
        set
        {
            PlayerPrefs.SetInt("Zonvord_Wraith_coins",value);
			PlayerPrefs.Save();
        }
    }
		
	public static int Jeep_Compass_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Jeep_Compass_coins",2000);
        }
        set
        {
            PlayerPrefs.SetInt("Jeep_Compass_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Dodge_Charger_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Dodge_Charger_coins",4500);
        }
        set
        {
            PlayerPrefs.SetInt("Dodge_Charger_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Mclaren_MP4_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Mclaren_MP4_coins",4000);
        }
        set
        {
            PlayerPrefs.SetInt("Mclaren_MP4_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Kahn_WB_12_Vengeance_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Kahn_WB_12_Vengeance_coins",1000);
        }
        set
        {
            PlayerPrefs.SetInt("Kahn_WB_12_Vengeance_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int GMC_Yukov_coins
    {
        get
        {
            return PlayerPrefs.GetInt("GMC_Yukov_coins",8000);
        }
        set
        {
            PlayerPrefs.SetInt("GMC_Yukov_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Koenigsegg_Agera_R_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Koenigsegg_Agera_R_coins",45000);
        }
        set
        {
            PlayerPrefs.SetInt("Koenigsegg_Agera_R_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Shelby_67_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Shelby_67_coins",3000);
        }
        set
        {
            PlayerPrefs.SetInt("Shelby_67_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Bmw_M6_GT3_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Bmw_M6_GT3_coins",17500);
        }
        set
        {
            PlayerPrefs.SetInt("Bmw_M6_GT3_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Aston_Martin_DB11_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Aston_Martin_DB11_coins",7000);
        }
        set
        {
            PlayerPrefs.SetInt("Aston_Martin_DB11_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Ferrari_Enzo_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Ferrari_Enzo_coins",27000);
        }
        set
        {
            PlayerPrefs.SetInt("Ferrari_Enzo_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Camaro_coins
    {
        get
        {
            return PlayerPrefs.GetInt("Camaro_coins",30000);
        }
        set
        {
            PlayerPrefs.SetInt("Camaro_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	
	
	//Car Unlock Price in Payoff
	public static int Ford_Mustang_1969_Payoff
    {
        get
        {
            // The payoff values are a second per-car number alongside the coin prices, defaulting
            // from 10 to 300. Each saves at once when set.
            return PlayerPrefs.GetInt("Ford_Mustang_1969_Payoff",140);
        }
        set
        {
            PlayerPrefs.SetInt("Ford_Mustang_1969_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Range_Rover_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Range_Rover_Payoff",130);
        }
        set
        {
            PlayerPrefs.SetInt("Range_Rover_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Aston_Martin_DB5_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Aston_Martin_DB5_Payoff",190);
        }
        set
        {
            PlayerPrefs.SetInt("Aston_Martin_DB5_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Audi_R8_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Audi_R8_Payoff",100);
        }
        set
        {
            PlayerPrefs.SetInt("Audi_R8_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Hummer_H3_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Hummer_H3_Payoff",180);
        }
        set
        {
            PlayerPrefs.SetInt("Hummer_H3_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Limousine_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Limousine_Payoff",300);
        }
        set
        {
            PlayerPrefs.SetInt("Limousine_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Mercedes_AMG_SLS_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Mercedes_AMG_SLS_Payoff",170);
        }
        set
        {
            PlayerPrefs.SetInt("Mercedes_AMG_SLS_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Vette_Stingray_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Vette_Stingray_Payoff",90);
        }
        set
        {
            PlayerPrefs.SetInt("Vette_Stingray_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Ford_Mustang_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Ford_Mustang_Payoff",10);
        }
        set
        {
            PlayerPrefs.SetInt("Ford_Mustang_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Zonvord_Wraith_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Zonvord_Wraith_Payoff",120);
        }
        set
        {
            PlayerPrefs.SetInt("Zonvord_Wraith_Payoff",value);
			PlayerPrefs.Save();
        }
    }
		
	public static int Jeep_Compass_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Jeep_Compass_Payoff",30);
        }
        set
        {
            PlayerPrefs.SetInt("Jeep_Compass_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Dodge_Charger_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Dodge_Charger_Payoff",60);
        }
        set
        {
            PlayerPrefs.SetInt("Dodge_Charger_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Mclaren_MP4_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Mclaren_MP4_Payoff",50);
        }
        set
        {
            PlayerPrefs.SetInt("Mclaren_MP4_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Kahn_WB_12_Vengeance_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Kahn_WB_12_Vengeance_Payoff",20);
        }
        set
        {
            PlayerPrefs.SetInt("Kahn_WB_12_Vengeance_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int GMC_Yukov_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("GMC_Yukov_Payoff",80);
        }
        set
        {
            PlayerPrefs.SetInt("GMC_Yukov_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Koenigsegg_Agera_R_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Koenigsegg_Agera_R_Payoff",200);
        }
        set
        {
            PlayerPrefs.SetInt("Koenigsegg_Agera_R_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Shelby_67_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Shelby_67_Payoff",40);
        }
        set
        {
            PlayerPrefs.SetInt("Shelby_67_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Bmw_M6_GT3_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Bmw_M6_GT3_Payoff",110);
        }
        set
        {
            PlayerPrefs.SetInt("Bmw_M6_GT3_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Aston_Martin_DB11_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Aston_Martin_DB11_Payoff",70);
        }
        set
        {
            PlayerPrefs.SetInt("Aston_Martin_DB11_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Ferrari_Enzo_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Ferrari_Enzo_Payoff",150);
        }
        set
        {
            PlayerPrefs.SetInt("Ferrari_Enzo_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int Camaro_Payoff
    {
        get
        {
            return PlayerPrefs.GetInt("Camaro_Payoff",160);
        }
        set
        {
            PlayerPrefs.SetInt("Camaro_Payoff",value);
			PlayerPrefs.Save();
        }
    }
	
	
	//IAPs for the Cars
	
	public static string Camaro_IAP
    {
        get
        {
            // IAP prices are stored as display strings with a currency sign, such as "$ 0.99", so
            // they cannot be used in arithmetic without parsing.
            return PlayerPrefs.GetString("Camaro_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Camaro_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Mercedes_AMG_SLS_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Mercedes_AMG_SLS_IAP","$ 2.99");
        }
        set
        {
            PlayerPrefs.SetString("Mercedes_AMG_SLS_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Hummer_H3_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Hummer_H3_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Hummer_H3_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Aston_Martin_DB5_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Aston_Martin_DB5_IAP","$ 1.99");
        }
        set
        {
            PlayerPrefs.SetString("Aston_Martin_DB5_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Koenigsegg_Agera_R_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Koenigsegg_Agera_R_IAP","$ 1.99");
        }
        set
        {
            PlayerPrefs.SetString("Koenigsegg_Agera_R_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Limousine_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Limousine_IAP","$ 2.99");
        }
        set
        {
            PlayerPrefs.SetString("Limousine_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Dodge_Charger_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Dodge_Charger_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Dodge_Charger_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Mclaren_MP4_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Mclaren_MP4_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Mclaren_MP4_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Kahn_WB_12_Vengeance_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Kahn_WB_12_Vengeance_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Kahn_WB_12_Vengeance_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string GMC_Yukov_IAP
    {
        get
        {
            return PlayerPrefs.GetString("GMC_Yukov_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("GMC_Yukov_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Raptor_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Raptor_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Raptor_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Bmw_M6_GT3_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Bmw_M6_GT3_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Bmw_M6_GT3_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Aston_Martin_DB11_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Aston_Martin_DB11_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Aston_Martin_DB11_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static string Ferrari_Enzo_IAP
    {
        get
        {
            return PlayerPrefs.GetString("Ferrari_Enzo_IAP","$ 0.99");
        }
        set
        {
            PlayerPrefs.SetString("Ferrari_Enzo_IAP",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int colorsliderunlock_coins
	{
		get
        {
			// The getter returns 3000 until a different value is stored.
			return PlayerPrefs.GetInt("colorsliderunlock_coins",3000);
        }
        set
        {
			PlayerPrefs.SetInt("colorsliderunlock_coins",value);
			PlayerPrefs.Save();
        }
    }
	
	
	/// <summary>
	/// The setter does not call Save.
	/// </summary>
	public static bool doubleCoinsHandShown
	{
		get
        {
			return PlayerPrefsX.GetBool("doubleCoinsHandShown",false);
        }
        set
        {
			PlayerPrefsX.SetBool("doubleCoinsHandShown",value);
        }
    }
	
	//Rate Game---------------------------------
	public static int RateUs_3_StarCountDay_1
    {
        get
        {
            // Each of the three rating days has its own counter and its own popup-shown flag
            // below. All six start at 0 or false.
            return PlayerPrefs.GetInt("RateUs_3_StarCountDay_1",0);
        }
        set
        {
            PlayerPrefs.SetInt("RateUs_3_StarCountDay_1",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int RateUs_3_StarCountDay_2
    {
        get
        {
            return PlayerPrefs.GetInt("RateUs_3_StarCountDay_2",0);
        }
        set
        {
            PlayerPrefs.SetInt("RateUs_3_StarCountDay_2",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int RateUs_3_StarCountDay_3
    {
        get
        {
            return PlayerPrefs.GetInt("RateUs_3_StarCountDay_3",0);
        }
        set
        {
            PlayerPrefs.SetInt("RateUs_3_StarCountDay_3",value);
			PlayerPrefs.Save();
        }
    }
	
	public static bool RateUs_3_StarPopupShownDay_1
    {
        get
        {
			return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_1",false);
        }
        set
        {
			PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_1",value);
			PlayerPrefs.Save();
        }
    }
	
	public static bool RateUs_3_StarPopupShownDay_2
    {
        get
        {
			return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_2",false);
        }
        set
        {
			PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_2",value);
			PlayerPrefs.Save();
        }
    }
	
	
	public static bool RateUs_3_StarPopupShownDay_3
    {
        get
        {
			return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_3",false);
        }
        set
        {
			PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_3",value);
			PlayerPrefs.Save();
        }
    }
	
	public static int RateUsPopupCount{
		get {
			// The getter returns 0 until a value is stored, and the setter saves at once.
			return PlayerPrefs.GetInt ("RateUsPopupCount", 0);
		}
		set {
			PlayerPrefs.SetInt ("RateUsPopupCount", value);
			PlayerPrefs.Save();
		}
	}
	
	public static bool RateUsDone
    {
        get
        {
			// The getter returns false until a value is stored, and the setter saves at once.
			return PlayerPrefsX.GetBool("RateUsDone",false);
        }
        set
        {
			PlayerPrefsX.SetBool("RateUsDone",value);
			PlayerPrefs.Save();
        }
    }
	
	public static bool isPNSRegistered
	{
		get
		{
			// The setter does not call Save.
			return PlayerPrefsX.GetBool("isPNSRegistered",false);
		}
		set
		{
			PlayerPrefsX.SetBool("isPNSRegistered",value);
		}
	}
	
	//others
	public static bool showFirstTimeArrow = false;
	
	//Some useful Constant Values
	public static int currentRevives = 0;
	/// <summary>
	/// These values exist only for the current session and reset on every launch.
	/// </summary>
	public static int currentStarCount = 0;
	public static int hintCounter = 0;       //set This hintCounter to Number of Continues
	public static int reviveCounter = 0;
	/// <summary>
	/// These two in-memory flags start false on every launch.
	/// </summary>
	public static bool isInterstitialLoaded = false;
	public static bool isInterstitialRequested = false;
	public static int DefaultCoinBalance = 0;
	
	/// <summary>
	/// Both level numbers are unassigned statics, so they start at 0.
	/// </summary>
	public static int startLevelNo;
	public static int nextLevelNo;
	
	public static string advertising_ID;
	
	public static string freeDriveCity;
	
	/// <summary>
	/// These fields are not persisted. They take their C# defaults, 0 or false, on each launch.
	/// </summary>
	public static int starsCollected;
	public static bool Level_win_lose;
	public static bool SettingsOpen;
	public static int hudCount;
	public static bool GarageFromLevelSelect;
	public static bool GarageFromLevelEnd;
	public static bool ShowingDailyRewardsFromFreeGift;
	
	/// <summary>
	/// The table has 30 entries in "type:amount" form, rising by 250 coins. Index 0 gives
	/// "coins:500", and index 29 gives 500 + 29 × 250, that is "coins:7750".
	/// </summary>
	[HideInInspector]
	public static string[] dailyRewards = new string[30]{
	"coins:500","coins:750","coins:1000","coins:1250","coins:1500","coins:1750","coins:2000","coins:2250","coins:2500","coins:2750","coins:3000","coins:3250","coins:3500","coins:3750","coins:4000","coins:4250","coins:4500","coins:4750","coins:5000","coins:5250","coins:5500","coins:5750","coins:6000","coins:6250","coins:6500","coins:6750","coins:7000","coins:7250","coins:7500","coins:7750"
	};
	/// <summary>
	/// This table currently holds exactly the same 30 entries as dailyRewards.
	/// </summary>
	[HideInInspector]
	public static string[] dailyRewards_alternate = new string[30]{
	"coins:500","coins:750","coins:1000","coins:1250","coins:1500","coins:1750","coins:2000","coins:2250","coins:2500","coins:2750","coins:3000","coins:3250","coins:3500","coins:3750","coins:4000","coins:4250","coins:4500","coins:4750","coins:5000","coins:5250","coins:5500","coins:5750","coins:6000","coins:6250","coins:6500","coins:6750","coins:7000","coins:7250","coins:7500","coins:7750"
	};
	
    /// <summary>
    /// A non-empty saved "DailyRewards" array takes precedence over the built-in table. The valid
    /// range of day then depends on that array's length, not on 30, and an index outside it throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string GetDailyReward(int day)
    {
		string[] savedRewards = PlayerPrefsX.GetStringArray("DailyRewards");
		// An empty saved array counts the same as a missing one, so the lookup falls through to
		// the built-in table.
		if(savedRewards !=null && savedRewards.Length>0)
		{
			// Both print calls go to the Unity log, and each lookup on this path reads the saved
			// array from PlayerPrefsX again.
			print("Current day --------------- " + day);
			print(PlayerPrefsX.GetStringArray("DailyRewards")[day]);
			return PlayerPrefsX.GetStringArray("DailyRewards")[day];
		}
		// This fallback accepts day values from 0 to 29 only.
		return dailyRewards[day];
    }
	
	/// <summary>
	/// This works like GetDailyReward, but uses the "DailyRewardsAlternate" key and the alternate
	/// table, and it does not log.
	/// </summary>
	public static string GetDailyRewardAlternate(int day)
    {
		string[] savedRewards = PlayerPrefsX.GetStringArray("DailyRewardsAlternate");
		if(savedRewards !=null && savedRewards.Length>0)
		{
			return PlayerPrefsX.GetStringArray("DailyRewardsAlternate")[day];
		}
		return dailyRewards_alternate[day];
    }
	
	public static bool DailyRewardOpen = false;
	
	/// <summary>
	/// PNSID starts as "111" on each launch, because it is a mutable static and not persisted.
	/// </summary>
	public static string PNSID = "111";
	
	public static bool isPNSURLOpened = false;
	
	/// <summary>
	/// The query string carries the same game identifier as game_Id below, so the two values have
	/// to change together.
	/// </summary>
	public static string dynamicDataLink = "http://s01.truckgames.example/games/init?game_id=food_truck_android";
	public static string RateUsLink = "market://details?id=com.ralnovan.foodtruck";
	
	//Paid Version
	public const string IAP_PACK_1="com.ralnovan.ft.coinpack1";
	/// <summary>
	/// These product identifiers are compile-time constants. A store only matches a purchase to one
	/// of them if the string is identical, including the spelling of IAP_PACk_4 and IAP_PACk_NoAds.
	/// </summary>
	public const string IAP_PACK_2="com.ralnovan.ft.coinpack2";
	public const string IAP_PACK_3="com.ralnovan.ft.coinpack3";
	public const string IAP_PACk_4="com.ralnovan.ft.coinpack4";
	public const string IAP_PACk_NoAds="com.ralnovan.ft.noads";
	public const string IAP_Combo_MegaPack="com.ralnovan.unloackalltruckcoinpack1";
	
	
	/// <summary>
	/// This is an in-memory flag that resets to false on launch.
	/// </summary>
	public static bool isExitGamePopupActive = false;
	
	/// <summary>
	/// Each ad unit has a phone and a tablet identifier, and callers choose between them.
	/// </summary>
	public static string mopubBannerPhoneID="YOUR_MOPUB_BANNER_PHONE_AD_UNIT_ID";
	public static string mopubInterstitialPhoneID="YOUR_MOPUB_INTERSTITIAL_PHONE_AD_UNIT_ID";
	public static string mopubExitAdPhoneID="YOUR_MOPUB_EXIT_AD_PHONE_AD_UNIT_ID";
	public static string mopubBannerTabID="YOUR_MOPUB_BANNER_TABLET_AD_UNIT_ID";
	public static string mopubInterstitialTabID="YOUR_MOPUB_INTERSTITIAL_TABLET_AD_UNIT_ID";
	public static string mopubExitAdTabID="YOUR_MOPUB_EXIT_AD_TABLET_AD_UNIT_ID";
	
	public static string SUPERSONIC_APPLICATION_KEY = "YOUR_SUPERSONIC_APP_KEY";
	
	public static string game_Id = "food_truck_android";
	
	//Achievements
	public static string ach_ProudOwner = "YOUR_ACHIEVEMENT_ID_PROUD_OWNER";
	/// <summary>
	/// These achievement identifiers are plain static strings. Callers pass them as given.
	/// </summary>
	public static string ach_PerfectDriver = "YOUR_ACHIEVEMENT_ID_PERFECT_DRIVER";
	public static string ach_SmartCollector = "YOUR_ACHIEVEMENT_ID_SMART_COLLECTOR";
	public static string ach_LightSpeed = "YOUR_ACHIEVEMENT_ID_LIGHT_SPEED";
	public static string ach_AmateurSeller = "YOUR_ACHIEVEMENT_ID_AMATEUR_SELLER";
	public static string ach_MarketPro = "YOUR_ACHIEVEMENT_ID_MARKET_PRO";
	public static string ach_StarryRides = "YOUR_ACHIEVEMENT_ID_STARRY_RIDES";
	public static string ach_SmartSpend = "YOUR_ACHIEVEMENT_ID_SMART_SPEND";
	public static string ach_SweetTooth = "YOUR_ACHIEVEMENT_ID_SWEET_TOOTH";
	public static string ach_SavoryDelight = "YOUR_ACHIEVEMENT_ID_SAVORY_DELIGHT";
	public static string ach_TexMex = "YOUR_ACHIEVEMENT_ID_TEX_MEX";
	public static string ach_MarketGenius = "YOUR_ACHIEVEMENT_ID_MARKET_GENIUS";
	public static string ach_SwiftSpend = "YOUR_ACHIEVEMENT_ID_SWIFT_SPEND";
	public static string ach_RealFoodie = "YOUR_ACHIEVEMENT_ID_REAL_FOODIE";
	public static string ach_OutstandingServer = "YOUR_ACHIEVEMENT_ID_OUTSTANDING_SERVER";
	
	/// <summary>
	/// This flag is not persisted, so it is false again after each restart.
	/// </summary>
	public static bool HasBeenAskedToLogin = false;
	
	public static string Flurry_ID = "YOUR_FLURRY_API_KEY";
	
	/// <summary>
	/// Because this is a static field and not a stored preference, it is true at the start of every
	/// launch, not only the first one.
	/// </summary>
	public static bool startedFirstTime = true;
	public static int tiltSensitivity = 3;
	
	/// <summary>
	/// The twelve multipliers rise from 0.7 to 2 over indices 0 to 11. Index 3 holds 1, and
	/// tiltSensitivity above starts at 3.
	/// </summary>
	[HideInInspector	]
	public static float[] sensitivity = new float[12] {0.7f,0.8f,0.9f,1f,1.15f,1.3f,1.45f,1.6f,1.7f,1.8f,1.9f,2f};
}
