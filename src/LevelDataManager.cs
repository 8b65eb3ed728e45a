/*
 * Keeps one persistent manager that loads levels. It replaces the current scenes with the
 * "roadsigns" base scene and then adds the level scene on top additively. Restarts, free-drive
 * restarts and next-level loads each follow this pattern, while StartNextLevel can instead return
 * to the first scene for chosen levels. The level number reaches the scene name either as given
 * or, for start levels above 40, through the GetLevelNumber table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelDataManager : MonoBehaviour
{
	public static LevelDataManager instance;
	[HideInInspector]
	public int[] levelBGScene;

	[HideInInspector]
	public int[] levelsToRedirectToChapterSelect;

	/// <summary>
	/// The first instance survives scene loads and becomes instance; any later copy, such as one
	/// placed in a reloaded scene, destroys its own object.
	/// </summary>
	void Awake()
	{
		if (instance==null) {
			DontDestroyOnLoad (gameObject);
			instance = this; 
		}
		else if(instance!=this)
		{
			Destroy(gameObject);
		}
	}

	void Start(){

		// Index 0 holds 0 and every later entry holds 3.
		levelBGScene = new int[]{0, 3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3,3};
		// StartNextLevel reads this list, so it needs Start to have run; levels 5 and 10 send the
		// player back to the first scene.
		levelsToRedirectToChapterSelect = new int[]{5,10};
	}

	public void RestartLevel(string levelno)
	{
		// Integer Random.Range excludes the upper bound, so this is 0 or 1.
		int number= UnityEngine.Random.Range (0, 2);
		// Every branch below loads "roadsigns" in single mode, which unloads the current scenes;
		// the surviving instance stays through DontDestroyOnLoad.
		if (levelno == "3" || levelno == "5" || levelno == "6" || levelno == "7" || levelno == "10" || levelno == "11" || levelno == "13"
			|| levelno == "15" || levelno == "16" || levelno == "20" || levelno == "23" || levelno == "24" || levelno == "25" || levelno == "28"
			|| levelno == "29" || levelno == "31" || levelno == "32" || levelno == "34" || levelno == "38" || levelno == "39" || levelno == "41" || levelno ==  "44"
			|| levelno == "46" || levelno == "47" || levelno == "49" || levelno == "52" || levelno == "53" || levelno == "54" || levelno == "57" || levelno == "59" 
			|| levelno == "60" || levelno == "62" || levelno == "66" || levelno == "67" || levelno == "68" || levelno == "71" || levelno == "73" || levelno == "76"
			|| levelno == "78" || levelno == "80") {
			if (number == 0) {
				SceneManager.LoadScene ("roadsigns");
			} else {
				SceneManager.LoadScene ("roadsigns");
			}
		} else {
			SceneManager.LoadScene ("roadsigns");
		}
		// For start levels up to 40 the given string is used as is, so "12" adds "Level_1_12".
		// Above 40 the string is ignored and startLevelNo is mapped instead.
		if(RALVENIXGameConstants.startLevelNo <= 40)
		{
			SceneManager.LoadScene ("Level_1_"+levelno, LoadSceneMode.Additive);
		}
		else
		{
			SceneManager.LoadScene (GetLevelNumber(), LoadSceneMode.Additive);
		}
	}

	/// <summary>
	/// Maps start levels above 40 onto existing level scenes: 54 gives "Level_1_5" and 64 gives
	/// "Level_1_40". A number not listed, such as 76, falls through to "Level_1_76".
	/// </summary>
	private string GetLevelNumber()
	{
		string tempLevelNum ="Level_1_"+RALVENIXGameConstants.startLevelNo.ToString();
		if(RALVENIXGameConstants.startLevelNo == 54)
			tempLevelNum = "Level_1_5";
		else if(RALVENIXGameConstants.startLevelNo == 44)
			tempLevelNum = "Level_1_6";
		else if(RALVENIXGameConstants.startLevelNo == 46)
			tempLevelNum = "Level_1_7";
		else if(RALVENIXGameConstants.startLevelNo == 52)
			tempLevelNum = "Level_1_8";
		else if(RALVENIXGameConstants.startLevelNo == 51)
			tempLevelNum = "Level_1_9";
		else if(RALVENIXGameConstants.startLevelNo == 45)
			tempLevelNum = "Level_1_10";
		else if(RALVENIXGameConstants.startLevelNo == 62)
			tempLevelNum = "Level_1_12";
		else if(RALVENIXGameConstants.startLevelNo == 66)
			tempLevelNum = "Level_1_13";
		else if(RALVENIXGameConstants.startLevelNo == 42)
			tempLevelNum = "Level_1_14";
		else if(RALVENIXGameConstants.startLevelNo == 48)
			tempLevelNum = "Level_1_15";
		else if(RALVENIXGameConstants.startLevelNo == 61)
			tempLevelNum = "Level_1_16";
		else if(RALVENIXGameConstants.startLevelNo == 57)
			tempLevelNum = "Level_1_17";
		else if(RALVENIXGameConstants.startLevelNo == 67)
			tempLevelNum = "Level_1_18";
		else if(RALVENIXGameConstants.startLevelNo == 47)
			tempLevelNum = "Level_1_19";
		else if(RALVENIXGameConstants.startLevelNo == 43)
			tempLevelNum = "Level_1_20";
		else if(RALVENIXGameConstants.startLevelNo == 41)
			tempLevelNum = "Level_1_21";
		else if(RALVENIXGameConstants.startLevelNo == 55)
			tempLevelNum = "Level_1_22";
		else if(RALVENIXGameConstants.startLevelNo == 65)
			tempLevelNum = "Level_1_23";
		else if(RALVENIXGameConstants.startLevelNo == 63)
			tempLevelNum = "Level_1_24";
		else if(RALVENIXGameConstants.startLevelNo == 53)
			tempLevelNum = "Level_1_25";
		else if(RALVENIXGameConstants.startLevelNo == 49)
			tempLevelNum = "Level_1_26";
		else if(RALVENIXGameConstants.startLevelNo == 72)
			tempLevelNum = "Level_1_27";
		else if(RALVENIXGameConstants.startLevelNo == 68)
			tempLevelNum = "Level_1_28";
		else if(RALVENIXGameConstants.startLevelNo == 58)
			tempLevelNum = "Level_1_29";
		else if(RALVENIXGameConstants.startLevelNo == 70)
			tempLevelNum = "Level_1_30";
		else if(RALVENIXGameConstants.startLevelNo == 74)
			tempLevelNum = "Level_1_31";
		else if(RALVENIXGameConstants.startLevelNo == 50)
			tempLevelNum = "Level_1_32";
		else if(RALVENIXGameConstants.startLevelNo == 73)
			tempLevelNum = "Level_1_33";
		else if(RALVENIXGameConstants.startLevelNo == 71)
			tempLevelNum = "Level_1_34";
		else if(RALVENIXGameConstants.startLevelNo == 56)
			tempLevelNum = "Level_1_35";
		else if(RALVENIXGameConstants.startLevelNo == 60)
			tempLevelNum = "Level_1_36";
		else if(RALVENIXGameConstants.startLevelNo == 75)
			tempLevelNum = "Level_1_37";
		else if(RALVENIXGameConstants.startLevelNo == 69)
			tempLevelNum = "Level_1_38";
		else if(RALVENIXGameConstants.startLevelNo == 59)
			tempLevelNum = "Level_1_39";
		else if(RALVENIXGameConstants.startLevelNo == 64)
			tempLevelNum = "Level_1_40";
		return tempLevelNum;
	}

	public void RestartFreeDrive()
	{
		// Only "washington" and "newyork" load anything; any other city leaves the current scenes
		// in place.
		if (RALVENIXGameConstants.freeDriveCity == "washington") {
			SceneManager.LoadScene ("roadsigns");
			SceneManager.LoadScene ("Level_free_Washington", LoadSceneMode.Additive);
		} else if (RALVENIXGameConstants.freeDriveCity == "newyork") {
			// With an upper bound of 1, this integer range always returns 0.
			int number= UnityEngine.Random.Range (0, 1);
			if (number == 0) {
				SceneManager.LoadScene ("roadsigns");
			} else {
				SceneManager.LoadScene ("roadsigns");
			}
			SceneManager.LoadScene ("Level_free_Roadsigns", LoadSceneMode.Additive);
		} 
	}

	/// <summary>
	/// Started by LoadNextLevel after the "Loading" scene has been added; the 0.1 s wait lets that
	/// scene show before the single-mode load replaces it.
	/// </summary>
	IEnumerator StartSceneCo(string levelno)
	{

		int tempRandomLevel = UnityEngine.Random.Range (0, 1);
		yield return new WaitForSeconds (0.1f);
		// As in RestartLevel, each branch loads "roadsigns", and then the level scene is added by
		// name.
		if (levelno == "3" || levelno == "5" || levelno == "6" || levelno == "7" || levelno == "10" || levelno == "11" || levelno == "13" || levelno == "15"
			|| levelno == "16" || levelno == "20" || levelno == "23" || levelno == "24" || levelno == "25" || levelno == "28" || levelno == "29" || levelno == "31" || levelno == "32" 
			|| levelno == "34" || levelno == "38" || levelno == "39" || levelno == "41" || levelno ==  "44"
			|| levelno == "46" || levelno == "47" || levelno == "49" || levelno == "52" || levelno == "53" || levelno == "54" || levelno == "57" || levelno == "59" 
			|| levelno == "60" || levelno == "62" || levelno == "66" || levelno == "67" || levelno == "68" || levelno == "71" || levelno == "73" || levelno == "76"
			|| levelno == "78" || levelno == "80") {

			if (tempRandomLevel == 0) {

				SceneManager.LoadScene ("roadsigns");
			} else {

				SceneManager.LoadScene ("roadsigns");
			}
		} else {

			SceneManager.LoadScene ("roadsigns");
		}
		SceneManager.LoadScene ("Level_1_" + levelno, LoadSceneMode.Additive);
	}

	public void LoadNextLevel (int levelNum)
	{
		// The "Loading" scene is added on top of the current ones before the delayed load replaces
		// everything.
		Application.LoadLevelAdditive ("Loading");
		// Started by name, so the level number travels as a string.
		StartCoroutine ("StartSceneCo", levelNum.ToString ());
	}

	/// <summary>
	/// Levels on the redirect list go back to build index 0. Any other level loads roadsigns and
	/// then the level by build index, so level 7 adds the scene at build index 7 while level 10
	/// returns to mode select.
	/// </summary>
	public void StartNextLevel(int level)
	{
		bool doRedirectToChapterSelect = false;
		// Scans the whole list; a match anywhere sets the flag.
		for (int i = 0; i < levelsToRedirectToChapterSelect.Length; i++) {
			if (level == levelsToRedirectToChapterSelect [i]) {
				doRedirectToChapterSelect = true;
			}
		}

		if (doRedirectToChapterSelect) {
			GameConstants.constants.currentScene = GameConstants.Scenes.MODE_SELECT;
			SceneManager.LoadScene (0);
		} else {
			int number = UnityEngine.Random.Range (0, 2);
			if (number == 0) {
				StartCoroutine (StartLevelDelayed (level, "roadsigns"));
			} else {
				StartCoroutine (StartLevelDelayed (level, "roadsigns"));
			}
		}
	}

	/// <summary>
	/// Waits 0.01 s, starts loading the base scene asynchronously, then adds the level by build
	/// index rather than by name.
	/// </summary>
	IEnumerator StartLevelDelayed(int level, string _scenarios)
	{

		yield return new WaitForSeconds (0.01f);
		Application.LoadLevelAsync (_scenarios);
		Application.LoadLevelAdditive (level);
	}
}
