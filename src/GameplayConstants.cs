using UnityEngine;

public class GameplayConstants
{
	// Per-level tables of the food levels (index 0 is level 1), filled by LoadDynamicData. They stay
	// empty until loaded, which is why callers test Length before they index.
	public static string[] InvestmentTypes = new string[0];
	public static string[] InvestmentDescriptions = new string[0];
	public static string[] TruckTypes = new string[0];
	public static int[] InvestmentAmounts = new int[0];
	public static int[] FoodInvestmentAmounts = new int[0];
	public static int[] MarketingAmounts = new int[0];
	public static int[] CustomerCount = new int[0];
	public static int[] CustomerCountMarketing = new int[0];
	public static int[] CoinStar1 = new int[0];
	public static int[] CoinStar2 = new int[0];
	public static int[] CoinStar3 = new int[0];
	public static int[] MarketingCoinStar1 = new int[0];
	public static int[] MarketingCoinStar2 = new int[0];
	public static int[] MarketingCoinStar3 = new int[0];
	public static int[] LevelEndBonus = new int[0];
	public static int[] Patience1 = new int[0];
	public static int[] Patience2 = new int[0];
	public static int[] Patience3 = new int[0];
	public static int[] StarPercent1 = new int[0];
	public static int[] StarPercent2 = new int[0];
	public static int[] UpgradeLevels = new int[0];
	public static int[] LeaveCustomerCounts = new int[0];

	// Patience breakdown of each customer set and item, filled by PatienceBreakReader.
	public static float[] set0Item1 = new float[3], set0Item2 = new float[3], set0Item3 = new float[3];
	public static float[] set1Item1 = new float[3], set1Item2 = new float[3], set1Item3 = new float[3];
	public static float[] set2Item1 = new float[3], set2Item2 = new float[3], set2Item3 = new float[3];
	public static float[] set3Item1 = new float[3], set3Item2 = new float[3], set3Item3 = new float[3];
	public static float[] set4Item1 = new float[3], set4Item2 = new float[3], set4Item3 = new float[3];

	public static Truck currentLevelTruck = new Truck ();
	public static bool isDynamicOrderDataLoaded = false;
	public static int currentBGID = 0;

	// Upgrade level of each truck, 1 to 3; a truck's health is 3 at level 1 and one more for each upgrade.
	public static int HotDogTruckLevel
	{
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

	public static int HotDogTruckHealth { get { return HotDogTruckLevel + 2; } }
	public static int IceCreamTruckHealth { get { return IceCreamTruckLevel + 2; } }
	public static int ChineseTruckHealth { get { return ChineseTruckLevel + 2; } }
	public static int MexicanTruckHealth { get { return MexicanTruckLevel + 2; } }

	// The last food level played with each truck.
	public static int lastBurgerLevel
	{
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

	public static bool isFoodTutorial
	{
		get { return PlayerPrefs.GetInt ("isFoodTutorial", 0) == 1; }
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
		get { return PlayerPrefs.GetInt ("currentLevelTotalInvestment", 0); }
		set { PlayerPrefs.SetInt ("currentLevelTotalInvestment", value); }
	}

	public static int GetPlayCount (int level)
	{
		return PlayerPrefs.GetInt ("playcount_" + level, 0);
	}

	public static void IncrementPlayCount (int level)
	{
		PlayerPrefs.SetInt ("playcount_" + level, GetPlayCount (level) + 1);
	}
}
