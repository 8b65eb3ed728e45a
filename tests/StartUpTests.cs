/*
 * Checks how startup fills the level and settings tables, both from the bundled files and from
 * documents served through dynamicDataLink. StartOnline writes a root settings document that names
 * a level file, starts the game, and waits until the level data is marked loaded. The level file
 * is the bundled LevelData.json with a higher version and changed level 1 costs, so its values can
 * be told apart from the bundled ones. The failure cases check that the bundled level 1 investment
 * of 9000 stays in place.
 */
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartUpTests : GameTest
{
	[Fact]
	public void OfflineStartLoadsTheBundledTablesAndHandsOver ()
	{
		StartGame ();
		Engine.RunSeconds (2.1f);

		Assert.Equal ("ChapterSelect", SceneManager.GetActiveScene ().name);
		// The bundled tables hold 75 levels, with investments of 9000 for level 1 and 6000 for
		// level 5.
		Assert.Equal (75, GameplayConstants.InvestmentAmounts.Length);
		Assert.Equal (9000, GameplayConstants.InvestmentAmounts [0]);
		Assert.Equal (6000, GameplayConstants.InvestmentAmounts [4]);
		Assert.Equal ("HotDog", GameplayConstants.TruckTypes [0]);
		Assert.Equal (80, PlayerPrefsX.GetIntArray ("city_driving_star_1").Length);
		Assert.Equal (0.3f, GameplayConstants.set4Item3 [2]);
		Assert.Empty (Engine.Errors);
	}

	// The root settings document, as the settings server serves it, naming the level file.
	static string WriteRoot (string dir, string levelDataAddress)
	{
		// The extras are "7" except coin_pack_1, set to 4321 so its arrival is recognisable. The
		// food and patience addresses are left empty.
		var extras = new JsonObject { ["LevelData"] = levelDataAddress, ["OrderedFoodData"] = "", ["PatienceData"] = "" };
		foreach (string key in new [] { "coin_pack_2", "coin_pack_3", "coin_pack_4", "DefaultCoins_balance", "RewardVideo_coins", "UnlockFreeDrive_coins", "InGameBanner", "revive_coins_1", "revive_coins_2", "revive_coins_3", "freedrive_coin_collection", "freedrive_destruct_time", "free_drive_coin_spawn" })
			extras [key] = "7";
		extras ["coin_pack_1"] = "4321";
		var root = new JsonObject { ["result"] = new JsonObject { ["interstitial_timer"] = "45", ["extras"] = extras } };
		string path = Path.Combine (dir, "root.json");
		File.WriteAllText (path, root.ToJsonString ());
		return new Uri (path).AbsoluteUri;
	}

	void StartOnline (string levelDataAddress)
	{
		Online ();
		RALVENIXGameConstants.dynamicDataLink = WriteRoot (Application.persistentDataPath, levelDataAddress);
		StartGame ();
		RunUntil (() => RALVENIXGameConstants.isLevelDynamicDataLoaded);
	}

	// A level file newer than the bundled one, with other costs for level 1.
	static string NewerLevelFile ()
	{
		var levels = JsonNode.Parse (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Resources", "LevelData.json")));
		// Version 2 marks the file as newer. Level 1 gets investment 12345 and stock cost 1234.
		levels ["version"] = 2;
		levels ["1"] ["InvestmentAmount"] = 12345;
		levels ["1"] ["FoodInvestment"] = 1234;
		string levelFile = Path.Combine (Application.persistentDataPath, "levels.json");
		File.WriteAllText (levelFile, levels.ToJsonString ());
		return new Uri (levelFile).AbsoluteUri;
	}

	[Fact]
	public void OnlineStartLoadsTheLevelFileTheRootSettingsName ()
	{
		string levelFile = NewerLevelFile ();
		StartOnline (levelFile);

		// The served 12345 replaces the bundled 9000, the version is recorded as 2, and
		// FT_LevelData keeps the file's address.
		Assert.Equal (12345, GameplayConstants.InvestmentAmounts [0]);
		Assert.Equal (2f, RALVENIXGameConstants.dynamicVersionFoodGameplay);
		Assert.Equal (levelFile, RALVENIXGameConstants.FT_LevelData);
		// The coin pack value arrives separately, so the test waits for it.
		RunUntil (() => RALVENIXGameConstants.CoinPack_1 == 4321);
		Assert.Equal (45, RALVENIXGameConstants.InterstitialTimer);
	}

	[Fact]
	public void AnOfflineStartAfterANewerOnlineFileStillPlaysWithItsValues ()
	{
		StartOnline (NewerLevelFile ());
		Restart ();
		Find<ChapterSelect> ().OpenCityDrive (1);
		Engine.RunFrames (2);
		LevelSelect screen = Find<LevelSelect> ();
		screen.StartLevel ("Level_1_1");
		// After the restart, the level 1 stock cost still comes from the newer file: 1234.
		Assert.Equal ("1234", screen.textStockUpCost.text);
	}

	[Fact]
	public void FailedLevelDownloadFallsBackToTheBundledFile ()
	{
		StartOnline (new Uri (Path.Combine (Path.GetTempPath (), "no-such-level-file.json")).AbsoluteUri);

		Assert.Equal (75, GameplayConstants.InvestmentAmounts.Length);
		Assert.Equal (9000, GameplayConstants.InvestmentAmounts [0]);
	}

	[Theory]
	[InlineData ("<html>Service unavailable</html>")]
	[InlineData ("{\"result\":{\"extras\":{}}}")]
	public void RootSettingsWithoutALevelAddressFallBackToTheBundledFile (string body)
	{
		string root = Path.Combine (Application.persistentDataPath, "root.json");
		Directory.CreateDirectory (Application.persistentDataPath);
		File.WriteAllText (root, body);
		RALVENIXGameConstants.dynamicDataLink = new Uri (root).AbsoluteUri;
		// The address is read before startup so the assert can show it was left unchanged.
		string levelAddress = RALVENIXGameConstants.FT_LevelData;
		Online ();
		StartGame ();
		RunUntil (() => LoadDynamicData.dataLoaded);

		Assert.Equal (9000, GameplayConstants.InvestmentAmounts [0]);
		Assert.Equal (levelAddress, RALVENIXGameConstants.FT_LevelData);
	}
}
