/*
 * Holds the game's shared state as static members with no instance. Most properties read or write
 * PlayerPrefs on every access, so values survive restarts without any load step. The patience
 * arrays, currentLevelTruck, isDynamicOrderDataLoaded and currentBGID live only in memory for the
 * session. The array properties go through PlayerPrefsX on each access, so code that changes one
 * element must assign the whole array back through the property for the change to be kept. A
 * reader that indexes such a property repeatedly fetches the stored array each time. Any code may
 * read or write these members in any order.
 */
using UnityEngine;

public class GameplayConstants
{
	// Per-level tables of the food levels (index 0 is level 1), filled by LoadDynamicData and kept in saved
	// preferences, so that a later start that skips an older file still has them. They stay empty until loaded,
	// which is why callers test Length before they index.
	public static string[] InvestmentTypes { get { return PlayerPrefsX.GetStringArray ("InvestmentTypes"); } set { PlayerPrefsX.SetStringArray ("InvestmentTypes", value); } }
	public static string[] InvestmentDescriptions { get { return PlayerPrefsX.GetStringArray ("InvestmentDescriptions"); } set { PlayerPrefsX.SetStringArray ("InvestmentDescriptions", value); } }
	public static string[] TruckTypes { get { return PlayerPrefsX.GetStringArray ("TruckTypes"); } set { PlayerPrefsX.SetStringArray ("TruckTypes", value); } }
	public static int[] InvestmentAmounts { get { return PlayerPrefsX.GetIntArray ("InvestmentAmounts"); } set { PlayerPrefsX.SetIntArray ("InvestmentAmounts", value); } }
	public static int[] FoodInvestmentAmounts { get { return PlayerPrefsX.GetIntArray ("FoodInvestmentAmounts"); } set { PlayerPrefsX.SetIntArray ("FoodInvestmentAmounts", value); } }
	public static int[] MarketingAmounts { get { return PlayerPrefsX.GetIntArray ("MarketingAmounts"); } set { PlayerPrefsX.SetIntArray ("MarketingAmounts", value); } }
	public static int[] CustomerCount { get { return PlayerPrefsX.GetIntArray ("CustomerCount"); } set { PlayerPrefsX.SetIntArray ("CustomerCount", value); } }
	public static int[] CustomerCountMarketing { get { return PlayerPrefsX.GetIntArray ("CustomerCountMarketing"); } set { PlayerPrefsX.SetIntArray ("CustomerCountMarketing", value); } }
	public static int[] CoinStar1 { get { return PlayerPrefsX.GetIntArray ("CoinStar1"); } set { PlayerPrefsX.SetIntArray ("CoinStar1", value); } }
	public static int[] CoinStar2 { get { return PlayerPrefsX.GetIntArray ("CoinStar2"); } set { PlayerPrefsX.SetIntArray ("CoinStar2", value); } }
	public static int[] CoinStar3 { get { return PlayerPrefsX.GetIntArray ("CoinStar3"); } set { PlayerPrefsX.SetIntArray ("CoinStar3", value); } }
	public static int[] MarketingCoinStar1 { get { return PlayerPrefsX.GetIntArray ("MarketingCoinStar1"); } set { PlayerPrefsX.SetIntArray ("MarketingCoinStar1", value); } }
	public static int[] MarketingCoinStar2 { get { return PlayerPrefsX.GetIntArray ("MarketingCoinStar2"); } set { PlayerPrefsX.SetIntArray ("MarketingCoinStar2", value); } }
	public static int[] MarketingCoinStar3 { get { return PlayerPrefsX.GetIntArray ("MarketingCoinStar3"); } set { PlayerPrefsX.SetIntArray ("MarketingCoinStar3", value); } }
	public static int[] LevelEndBonus { get { return PlayerPrefsX.GetIntArray ("LevelEndBonus"); } set { PlayerPrefsX.SetIntArray ("LevelEndBonus", value); } }
	public static int[] Patience1 { get { return PlayerPrefsX.GetIntArray ("Patience1"); } set { PlayerPrefsX.SetIntArray ("Patience1", value); } }
	public static int[] Patience2 { get { return PlayerPrefsX.GetIntArray ("Patience2"); } set { PlayerPrefsX.SetIntArray ("Patience2", value); } }
	public static int[] Patience3 { get { return PlayerPrefsX.GetIntArray ("Patience3"); } set { PlayerPrefsX.SetIntArray ("Patience3", value); } }
	public static int[] StarPercent1 { get { return PlayerPrefsX.GetIntArray ("StarPercent1"); } set { PlayerPrefsX.SetIntArray ("StarPercent1", value); } }
	public static int[] StarPercent2 { get { return PlayerPrefsX.GetIntArray ("StarPercent2"); } set { PlayerPrefsX.SetIntArray ("StarPercent2", value); } }
	public static int[] UpgradeLevels { get { return PlayerPrefsX.GetIntArray ("UpgradeLevels"); } set { PlayerPrefsX.SetIntArray ("UpgradeLevels", value); } }
	public static int[] LeaveCustomerCounts { get { return PlayerPrefsX.GetIntArray ("LeaveCustomerCounts"); } set { PlayerPrefsX.SetIntArray ("LeaveCustomerCounts", value); } }

	// Patience breakdown of each customer set and item, filled by PatienceBreakReader.
	public static float[] set0Item1 = new float[3], set0Item2 = new float[3], set0Item3 = new float[3];
	/// <summary>
	/// Every array here starts as three zeros when the class loads and is never saved, so readers
	/// see zeros until it is filled, and again after each restart.
	/// </summary>
	public static float[] set1Item1 = new float[3], set1Item2 = new float[3], set1Item3 = new float[3];
	public static float[] set2Item1 = new float[3], set2Item2 = new float[3], set2Item3 = new float[3];
	public static float[] set3Item1 = new float[3], set3Item2 = new float[3], set3Item3 = new float[3];
	public static float[] set4Item1 = new float[3], set4Item2 = new float[3], set4Item3 = new float[3];

	/// <summary>
	/// Starts as a new Truck rather than null, so readers can use it before any level assigns one;
	/// it is not saved.
	/// </summary>
	public static Truck currentLevelTruck = new Truck ();
	/// <summary>
	/// Not saved: it is false on each start until FoodOrdersLoader's Parse sets it, whether the
	/// data came online or from the bundled file.
	/// </summary>
	public static bool isDynamicOrderDataLoaded = false;
	/// <summary>
	/// Kept in memory only, so it is 0 again on each start.
	/// </summary>
	public static int currentBGID = 0;

	// Upgrade level of each truck, 1 to 3; a truck's health is 3 at level 1 and one more for each upgrade.
	public static int HotDogTruckLevel
	{
		// A truck never upgraded has no key and reads as level 1; the setter stores any int, since
		// no range is checked here.
		get { return PlayerPrefs.GetInt ("HotDogTruckLevel", 1); }
		set { PlayerPrefs.SetInt ("HotDogTruckLevel", value); }
	}

	public static int IceCreamTruckLevel
	{
		get { return PlayerPrefs.GetInt ("IceCreamTruckLevel", 1); }
		set { PlayerPrefs.SetInt ("IceCreamTruckLevel", value); }
	}

	public static int ChineseTruckLevel
	{
		get { return PlayerPrefs.GetInt ("ChineseTruckLevel", 1); }
		set { PlayerPrefs.SetInt ("ChineseTruckLevel", value); }
	}

	public static int MexicanTruckLevel
	{
		get { return PlayerPrefs.GetInt ("MexicanTruckLevel", 1); }
		set { PlayerPrefs.SetInt ("MexicanTruckLevel", value); }
	}

	/// <summary>
	/// Derived, not stored, so a level change shows at once: level 1 gives 3, matching the _Health
	/// of 3 that FirstScene gives each truck, and level 3 gives 5.
	/// </summary>
	public static int HotDogTruckHealth { get { return HotDogTruckLevel + 2; } }
	public static int IceCreamTruckHealth { get { return IceCreamTruckLevel + 2; } }
	public static int ChineseTruckHealth { get { return ChineseTruckLevel + 2; } }
	public static int MexicanTruckHealth { get { return MexicanTruckLevel + 2; } }

	// The last food level played with each truck.
	public static int lastBurgerLevel
	{
		// Reads 0 until a level has been stored for this truck.
		get { return PlayerPrefs.GetInt ("lastBurgerLevel", 0); }
		set { PlayerPrefs.SetInt ("lastBurgerLevel", value); }
	}

	public static int lastIceCreamLevel
	{
		get { return PlayerPrefs.GetInt ("lastIceCreamLevel", 0); }
		set { PlayerPrefs.SetInt ("lastIceCreamLevel", value); }
	}

	public static int lastChineseLevel
	{
		get { return PlayerPrefs.GetInt ("lastChineseLevel", 0); }
		set { PlayerPrefs.SetInt ("lastChineseLevel", value); }
	}

	public static int lastMexicanLevel
	{
		get { return PlayerPrefs.GetInt ("lastMexicanLevel", 0); }
		set { PlayerPrefs.SetInt ("lastMexicanLevel", value); }
	}

	// The player's progress.
	public static bool isNotFirstGameplay
	{
		// Stored as 1 or 0; a missing key, or any stored value other than 1, reads as false.
		get { return PlayerPrefs.GetInt ("isNotFirstGameplay", 0) == 1; }
		set { PlayerPrefs.SetInt ("isNotFirstGameplay", value ? 1 : 0); }
	}

	public static bool isNotDrivingTutorial
	{
		get { return PlayerPrefs.GetInt ("isNotDrivingTutorial", 0) == 1; }
		set { PlayerPrefs.SetInt ("isNotDrivingTutorial", value ? 1 : 0); }
	}

	public static bool isStartingCoinsGiven
	{
		get { return PlayerPrefs.GetInt ("isStartingCoinsGiven", 0) == 1; }
		set { PlayerPrefs.SetInt ("isStartingCoinsGiven", value ? 1 : 0); }
	}

	public static bool isTutorialComplete
	{
		get { return PlayerPrefs.GetInt ("isTutorialComplete", 0) == 1; }
		set { PlayerPrefs.SetInt ("isTutorialComplete", value ? 1 : 0); }
	}

	// Due for a new player until the food level is reached once.
	public static bool isFoodTutorial
	{
		// Its default is 1, unlike the other flags, so a missing key reads as true.
		get { return PlayerPrefs.GetInt ("isFoodTutorial", 1) == 1; }
		set { PlayerPrefs.SetInt ("isFoodTutorial", value ? 1 : 0); }
	}

	public static bool isMarketingDone
	{
		get { return PlayerPrefs.GetInt ("isMarketingDone", 0) == 1; }
		set { PlayerPrefs.SetInt ("isMarketingDone", value ? 1 : 0); }
	}

	// A food level in progress and the coins invested in it, kept so that they come back if the level is abandoned.
	public static bool currentGameplayActive
	{
		get { return PlayerPrefs.GetInt ("currentGameplayActive", 0) == 1; }
		set { PlayerPrefs.SetInt ("currentGameplayActive", value ? 1 : 0); }
	}

	public static int currentLevelTotalInvestment
	{
		// Reads 0 both when no level is in progress and when nothing has been stored yet.
		get { return PlayerPrefs.GetInt ("currentLevelTotalInvestment", 0); }
		set { PlayerPrefs.SetInt ("currentLevelTotalInvestment", value); }
	}

	public static int GetPlayCount (int level)
	{
		// Uses one key per level number, so level 5 reads playcount_5, and a level never counted
		// gives 0.
		return PlayerPrefs.GetInt ("playcount_" + level, 0);
	}

	public static void IncrementPlayCount (int level)
	{
		// Reads, then writes: a level counted twice goes from 2 to 3. Like every setter here, this
		// changes PlayerPrefs, which Unity writes to disk on PlayerPrefs.Save or a normal quit.
		PlayerPrefs.SetInt ("playcount_" + level, GetPlayCount (level) + 1);
	}
}
