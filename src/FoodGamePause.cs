/*
 * Runs the in-level pause menu. Escape toggles pause by freezing Time.timeScale and showing
 * pauseMenu, and the sliders read and write music, effects and steering sensitivity through
 * PlayerPrefs and the audio manager. Leaving has two routes. Home or LevelSelect store a target in
 * menuSelected for the parameterless Leave, or the target is passed straight to Leave(string).
 * Either route restores timeScale, adds the level's investment into TotalCoins, clears the
 * gameplay-active flag and loads the matching scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FoodGamePause : MonoBehaviour
{
	/// <summary>
	/// Static, so other scripts can read the pause state; Pause keeps it in step with
	/// Time.timeScale.
	/// </summary>
	public static bool isFoodGamePaused;
	public GameObject pauseMenu; 
	public GameObject leavePopup;
	public Slider steeringSensitivitySlider;
	public Slider musicVolume;
	public Slider fxVolume;
	public static FoodGamePause _inst;
	/// <summary>
	/// Stays empty until Home or LevelSelect runs; while empty, Leave() matches no branch and does
	/// nothing.
	/// </summary>
	string  menuSelected = string.Empty;

	private void Awake()
	{
		// Only the first instance registers; any later instance leaves _inst pointing at the
		// first.
		if (_inst == null) {
			_inst = this;
		}
	}
	
	// Use this for initialization
	void Start ()
	{

		isFoodGamePaused = false;
		// Forces an unpaused start: timeScale 1 and the menu hidden.
		Pause (isFoodGamePaused);
		
		// Falls back to 0.5 when the key was never saved, then pushes both stored levels to the
		// audio manager.
		musicVolume.value = PlayerPrefs.GetFloat ("Volume", 0.5f);
		fxVolume.value = PlayerPrefs.GetFloat ("SFX", 0.5f);
		AudioManager.aud.ToggleMusic (musicVolume.value);
		AudioManager.aud.ToggleFX (fxVolume.value);
		
		// Sensitivity is stored per car under "sensitivity" plus the CurrentCar string, default 1,
		// and truncated to int, so a stored 2.7 becomes 2.
		RALVENIXGameConstants.tiltSensitivity = (int)PlayerPrefs.GetFloat("sensitivity" + PlayerPrefs.GetString("CurrentCar"),1);
		steeringSensitivitySlider.value = RALVENIXGameConstants.tiltSensitivity;
	
	}

	public void Pause (bool pause)
	{
		isFoodGamePaused = pause;
		if (pause) {
			Time.timeScale = 0f;
			pauseMenu.SetActive (true);

		} else {

			Time.timeScale = 1f;
			pauseMenu.SetActive (false);

		}
	}
	public void Settings ()
	{	
		GAHelper.LogEvent ("Select Settings", "Source", "Food Pause", 1);
		SceneManager.LoadScene ("Settings", LoadSceneMode.Additive);
	}
	public void RetryLevel ()
	{
		// Time.timeScale is global and survives scene loads, so it must be reset here or the
		// reloaded level would start frozen.
		Time.timeScale = 1f;
		SceneManager.LoadScene ("AnimatedLoading");
	}

	public void Home ()
	{
		// Only records the choice; no scene changes until Leave() is called.
		menuSelected = "Home";
	}
	
	public void LevelSelect ()
	{
		menuSelected = "LevelSelect";
	}

	
	public void Leave()
	{
		if (menuSelected == "Home") {
			Time.timeScale = 1f;
			RALVENIXAdHelper.CheckForInterstitial ();
			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
			RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
			GAHelper.LogEvent ("Select Home", "Source", "Food Pause", 1);
			// The investment is added to TotalCoins before it is zeroed, so it is counted once.
			RALVENIXGameConstants.TotalCoins += GameplayConstants.currentLevelTotalInvestment;
			GameplayConstants.currentLevelTotalInvestment = 0;
			GameplayConstants.currentGameplayActive = false;
			SceneManager.LoadScene ("ChapterSelect");
		} else if (menuSelected == "LevelSelect") {

			Time.timeScale = 1f;
			RALVENIXAdHelper.CheckForInterstitial ();
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			GAHelper.LogEvent ("Select Levels", "Source", "Food Pause", 1);
			RALVENIXGameConstants.TotalCoins += GameplayConstants.currentLevelTotalInvestment;
			GameplayConstants.currentLevelTotalInvestment = 0;
			GameplayConstants.currentGameplayActive = false;
			SceneManager.LoadScene ("LevelSelect");
		}
	}
	/// <summary>
	/// Uses the passed name and ignores menuSelected; any string other than "Home" or "LevelSelect"
	/// does nothing.
	/// </summary>
	public void Leave(string btnName)
	{

		if (btnName == "Home") {
			Time.timeScale = 1f;
			RALVENIXAdHelper.CheckForInterstitial ();
			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
			RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
			GAHelper.LogEvent ("Select Home", "Source", "Food Pause", 1);
			RALVENIXGameConstants.TotalCoins += GameplayConstants.currentLevelTotalInvestment;
			GameplayConstants.currentLevelTotalInvestment = 0;
			GameplayConstants.currentGameplayActive = false;
			SceneManager.LoadScene ("ChapterSelect");
		} else if (btnName == "LevelSelect") {
			
			Time.timeScale = 1f;
			RALVENIXAdHelper.CheckForInterstitial ();
			RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			GAHelper.LogEvent ("Select Levels", "Source", "Food Pause", 1);
			RALVENIXGameConstants.TotalCoins += GameplayConstants.currentLevelTotalInvestment;
			GameplayConstants.currentLevelTotalInvestment = 0;
			GameplayConstants.currentGameplayActive = false;
			SceneManager.LoadScene ("LevelSelect");
		}
	}
	public void SteeringSensitivity(){
		
		RALVENIXGameConstants.tiltSensitivity = (int)steeringSensitivitySlider.value;
		// The slider value is truncated to int first, then saved as a float under the current
		// car's key.
		PlayerPrefs.SetFloat ("sensitivity" + PlayerPrefs.GetString ("CurrentCar"), RALVENIXGameConstants.tiltSensitivity);
		PlayerPrefs.Save ();
	}

	public void ChangeMusicVolume ()
	{
		AudioManager.aud.ToggleMusic (musicVolume.value);
		PlayerPrefs.SetFloat ("Volume", musicVolume.value);
		print("volume");
		PlayerPrefs.Save();
		// Analytics fire only at the slider's extremes; values in between log nothing.
		if(musicVolume.value == musicVolume.maxValue){
			
			GAHelper.LogEvent ("Sound ON", "Tapped");
		}else if(musicVolume.value == musicVolume.minValue){
			
			GAHelper.LogEvent ("Sound OFF", "Tapped");
		}
	}
	
	public void ChangeFXVolume ()
	{
		AudioManager.aud.ToggleFX (fxVolume.value);
		PlayerPrefs.SetFloat ("SFX", fxVolume.value);
		if(fxVolume.value == fxVolume.maxValue){
			GAHelper.LogEvent ("SFX ON", "Tapped");
		}else if (fxVolume.value == fxVolume.minValue){
			GAHelper.LogEvent ("SFX OFF", "Tapped");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// With the leave popup closed and the game unfinished, Escape toggles pause; with the
		// popup open, Escape only closes it and the pause state stays as it was.
		if (Input.GetKeyDown (KeyCode.Escape) && !MainGameController.gameIsFinished && !leavePopup.activeSelf) {
			Pause(!isFoodGamePaused);
		} else if (Input.GetKeyDown (KeyCode.Escape) && leavePopup.activeSelf) {
			leavePopup.SetActive (false);
		}
	}
}
