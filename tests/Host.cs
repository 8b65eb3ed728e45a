using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: builds each scene's objects as its scene file holds them, when the game loads that scene.
public static class Host
{
	public static readonly List<string> loadedScenes = new List<string> ();

	public static void Build (Scene scene, LoadSceneMode mode)
	{
		loadedScenes.Add (scene.name);
		switch (scene.name) {
		case "Intro":
			FirstScene.Build ();
			break;
		case "ChapterSelect":
			ChapterSelect ();
			break;
		case "LevelSelect":
			LevelSelect ();
			break;
		}
	}

	static void ChapterSelect ()
	{
		SceneFiller.Create<ChapterSelect> ("ChapterSelect", 4);
		SceneFiller.Create<ChapterPopupHandler> ("ChapterPopupHandler", 4);
		SceneFiller.Create<ChapterSelectControlsSelecter> ();
		SceneFiller.Create<ActiveLevelThrobing> ("ActiveLevelThrobing", 75);
	}

	static void LevelSelect ()
	{
		LevelSelect screen = SceneFiller.Create<LevelSelect> ("LevelSelect", 4);
		screen.levelBrief = SceneFiller.Create<LevelBriefTexts> ();
		screen.iconChanger = SceneFiller.Create<InvestmentScreenFoodStockIconChanger> ("Icons", 2);
		SceneFiller.Create<MarketingTextOptions> ("MarketingTextOptions", 3);
		SceneFiller.Create<LevelParkingTextUpdater> ("LevelParkingTextUpdater", 3);
		SceneFiller.Create<LevelDataManager> ();
		new GameObject ("LevelSelectContainer");
		foreach (GameObject popup in new [] { screen.truckPurchasePopup, screen.upgradePopup, screen.stockPopup, screen.investmentPopup, screen.marketingPopup, screen.watchVideoPopup, screen.upsellPopup })
			popup.SetActive (false);
	}
}
