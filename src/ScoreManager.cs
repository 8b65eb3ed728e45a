using UnityEngine;

public class ScoreManager
{
	// The first level of each area: area 2 opens at level 15, area 3 at 35 and area 4 at 53.
	static readonly int[] areaFirstLevels = { 1, 15, 35, 53 };
	const int lastLevel = 75;

	public static int GetCoinBalance ()
	{
		return RALVENIXGameConstants.TotalCoins;
	}

	public static int GetStarsFor (int level)
	{
		return PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_LEVELSTARS + level, 0);
	}

	public static bool IsLevelUnlocked (int level)
	{
		return level == 1 || PlayerPrefs.GetInt (RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + level, 0) == 1;
	}

	static void UnlockLevel (int level)
	{
		PlayerPrefs.SetInt (RALVENIXGameConstants.KEY_ISLEVELUNLOCKED + level, 1);
		if (level > int.Parse (RALVENIXGameConstants.lastUnlockedLevel))
			RALVENIXGameConstants.lastUnlockedLevel = level.ToString ();
	}

	public static void UnlockLevels ()
	{
		for (int level = 1; level <= lastLevel; level++)
			UnlockLevel (level);
		PlayerPrefs.Save ();
	}

	public static void UnlockChapters (int area)
	{
		UnlockLevel (areaFirstLevels [area - 1]);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Opens the level after a finished one and tells whether it is open.
	/// </summary>
	public static bool isNextLevelUnlocked (int level)
	{
		if (level < lastLevel)
			UnlockLevel (level + 1);
		PlayerPrefs.Save ();
		return IsLevelUnlocked (level + 1);
	}
}
