using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using LanleRex;
using System;
using System.Globalization;
using Prime31;

public class GameOver : MonoBehaviour {

	public static GameOver _inst;

	public Text coinBalance;
	public int score = GameManager.gameManager.oldCoinsBalance;
	int duration = 3;
	public RawImage yoyoRawImage;
	[HideInInspector]
	public string yoyoClickURL;
	int tempCoins = GameManager.gameManager.oldCoinsBalance;
	public GameObject nextButton;
	public GameObject[] star;
	public Sprite StarON;
	public Sprite StarOff;
	public Text LevelStatusText;
	public GameObject LevelFailTryAgain;
	public GameObject LevelBonus;
	public GameObject LevelReward;
	public Text LevelRewardText;
	public Text LevelBonusText;

	public Text ComboPrice;
	public GameObject[] objectsToHideForFreeDrive;
	public GameObject freeDriveButtonsPanel;
	public GameObject ComboButton;
	public GameObject cityDrivingPanel;

	//For car unlock popups
	public List<bool> _CarPopUpshown = new List<bool>();

	public Text Timer;

	public GameObject FeedbackPanel;
	public GameObject RateUSButton;
	public GameObject RateUsPanel;
	public GameOverTotalEarningsCalculator earningsCalculator;

  public GameObject dailyRewardButton;
  public GameObject rewardNotification;

	#region UnityMethods

	void Awake()
	{
		coinBalance.text = RALVENIXGameConstants.TotalCoins.ToString ();
		if(PlayerPrefs.GetInt("currentDay") > 29 || Application.internetReachability == NetworkReachability.NotReachable)
			dailyRewardButton.SetActive (false);
		AudioManager.aud.PlayMusic(AudioManager.aud.menuAudio);


		if (_inst == null) {
			_inst = this;
		}
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
			_CarPopUpshown.Add (RALVENIXGameConstants.isCarUnlockPopUpShown [i]);
		}

	}

	void Start () {
		if(PlayerPrefs.GetInt("currentDay") > 29 || Application.internetReachability == NetworkReachability.NotReachable)
			dailyRewardButton.SetActive (false);
		GameManager.gameManager.levelOverTime = System.DateTime.Now;
		long timeSpent = (long)(GameManager.gameManager.levelOverTime - GameManager.gameManager.levelStartTime).TotalMilliseconds;
		GAHelper.LogTiming ("Game Over Level " + GameManager.gameManager.thisLevelNumber.ToString (), timeSpent, "Time", "1");
		RALVENIXGameConstants.reviveCounter = 0;
		RALVENIXGameConstants.nextLevelNo = GameManager.gameManager.nextLevelNumber;

		print ("Timer string Val : "+ UIManager.timeString);
		Timer.text = UIManager.timeString;
		print ("Timer text : "+ Timer.text);
		CheckForRateUsPopup ();
		if (RateUsPanel.activeSelf == false) {
			RALVENIXAdHelper.CheckForInterstitial ();
		} 

		LoadYoYo ();
		ComboPrice.text = G2WIAPHelper.DynamicPrices [5];

		ScoreManager.GetCoinBalance ();

		GameplayConstants.IncrementPlayCount (GameManager.gameManager.thisLevelNumber);
			
		if (RALVENIXGameConstants.isPlayingFreeDrive) {
			for (int i = 0; i < objectsToHideForFreeDrive.Length; i++) {
				objectsToHideForFreeDrive [i].SetActive (false);
			}
			freeDriveButtonsPanel.SetActive (true);
		}

		GAHelper.LogEvent ("End Screen", "Tapped");
		GAHelper.LogRichEvent ("End Screen", new string[]{});
		if (GameManager.gameManager.thisLevelNumber <= 15) {
			GAHelper.LogEvent ("End Screen - A1", "Tapped");
		} else if (GameManager.gameManager.thisLevelNumber > 15 && GameManager.gameManager.thisLevelNumber <= 36) {
			GAHelper.LogEvent ("End Screen - A2", "Tapped");
		} else if (GameManager.gameManager.thisLevelNumber > 36 && GameManager.gameManager.thisLevelNumber <= 56) {
			GAHelper.LogEvent ("End Screen - A3", "Tapped");
		} else {
			GAHelper.LogEvent ("End Screen - A4", "Tapped");
		}

		ScoreManager.isNextLevelUnlocked (GameManager.gameManager.thisLevelNumber);

		if (RALVENIXGameConstants.Level_win_lose || !RALVENIXGameConstants.Level_win_lose) {
			if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING) {
				cityDrivingPanel.gameObject.SetActive (true);
				LevelStatusText.text = "LEVEL CLEARED!";
				LevelFailTryAgain.gameObject.SetActive (false);
				if (RALVENIXGameConstants.isLevelRewarded) {
					LevelBonus.gameObject.SetActive (true);
					LevelReward.gameObject.SetActive (true);
				} else {
					LevelBonus.gameObject.SetActive (true);
					LevelReward.gameObject.SetActive (true);
				}
				star [0].SetActive (true);
				star [1].SetActive (true);
				star [2].SetActive (true);
			} else if(RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE){
				cityDrivingPanel.gameObject.SetActive (false);
				if (RALVENIXGameConstants.isChallengeRewarded) {
					LevelBonus.gameObject.SetActive (false);
					LevelReward.gameObject.SetActive (false);
				} else {
					LevelBonus.gameObject.SetActive (false);
					LevelReward.gameObject.SetActive (false);
				}
				star [0].SetActive (false);
				star [1].SetActive (false);
				star [2].SetActive (false);
			}
		} else {
			if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING) {
				cityDrivingPanel.gameObject.SetActive (true);
				LevelStatusText.text = "LEVEL FAILED!";
				LevelFailTryAgain.gameObject.SetActive (true);
				LevelBonus.gameObject.SetActive (false);
				LevelReward.gameObject.SetActive (false);
			} else if(RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE){
				cityDrivingPanel.gameObject.SetActive (false);
				LevelBonus.gameObject.SetActive (false);
				LevelReward.gameObject.SetActive (false);
			}
			star [0].SetActive (false);
			star [1].SetActive (false);
			star [2].SetActive (false);
		}

		if (RALVENIXGameConstants.currentStarCount >= 1) {
			star [0].GetComponent<Image> ().sprite = StarON;
			star [2].GetComponent<Image> ().sprite = StarOff;
			star [1].GetComponent<Image> ().sprite = StarOff;
		}
		if (RALVENIXGameConstants.currentStarCount >= 2) {
			star [0].GetComponent<Image> ().sprite = StarON;
			star [1].GetComponent<Image> ().sprite = StarON;
			star [2].GetComponent<Image> ().sprite = StarOff;
		}
		if (RALVENIXGameConstants.currentStarCount >= 3) {
			star [0].GetComponent<Image> ().sprite = StarON;
			star [1].GetComponent<Image> ().sprite = StarON;
			star [2].GetComponent<Image> ().sprite = StarON;
		}
		FindObjectOfType<LevelClearedTextOptions> ().GameEnd (RALVENIXGameConstants.currentStarCount);

		if (RALVENIXGameConstants.ComboPurchased) {
			ComboButton.SetActive (false);
		} else {
			ComboButton.SetActive (true);
		}

		if (RALVENIXGameConstants.gameOverByPedestrian){
			LevelStatusText.text = "OUCH!\n YOU HIT A PEDESTRIAN.";
		}

    StartCoroutine(CalculateCurrentDate());
  }

  bool isErrorConnect;
  int connectionRetries = 0;
  int maxRetries = 3;
  string errorMessage = string.Empty;
  const string worldClockFMT = "yyyy-MM-dd'T'HH:mmzzz";

  private IEnumerator CalculateCurrentDate()
  {
    WWW www = new WWW("http://worldclockapi.com/api/json/est/now");
    while (!www.isDone)
    {
      yield return null;
    }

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
      WorldClock clock = JsonUtility.FromJson<WorldClock>(json);
      string currentDateTime = clock.currentDateTime;

      now = DateTime.ParseExact(currentDateTime, worldClockFMT, System.Globalization.CultureInfo.InvariantCulture);

      now = now.AddSeconds (DateTime.Now.Second);

      Debug.Log (now);
      Debug.Log (RALVENIXGameConstants.RewardStoredDate);

      timeDiff = (now- RALVENIXGameConstants.RewardStoredDate).TotalDays;

      Debug.Log (timeDiff);
      if (timeDiff >= 1) {
        rewardNotification.SetActive (true);
      } else {
        rewardNotification.SetActive (false);
      }
    }
    www.Dispose ();
  }

  public void DailyRewardButton()
  {
    GAHelper.LogEvent ("Select Daily Reward","Source","Game Over",1);
    MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
    RALVENIXGameConstants.isRewardedScreenOpen = true;
    // Only a date the world clock gave is kept.
    if (now != DateTime.MinValue)
      RALVENIXGameConstants.RewardStoredDate = now;
    rewardNotification.SetActive (false);
    if (FindObjectOfType<DailyRewardsInterface> () == null) {
      RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
      UnityEngine.SceneManagement.SceneManager.LoadScene ("DailyReward", UnityEngine.SceneManagement.LoadSceneMode.Additive);
    } else {
		FindObjectOfType<DailyRewardsInterface> ().canvas.gameObject.SetActive (true);
      RALVENIXGameConstants.ShowingDailyRewardsFromFreeGift = true;
    }
  }
  private bool islevelCarUnlocked;
  private double timeDiff;
  private DateTime now;

	#endregion

	#region UIApiMethods

	public void DriveNowUnlockedCar(){
		OpenNextLevel ();
	}

	public IEnumerator CountTo(int target) {
		int start = score;
		for (float timer = 0; timer < duration; timer += Time.deltaTime) {
			float progress = timer / duration;
			score = (int)Mathf.Lerp (start, target, progress);
			coinBalance.text = score.ToString ();
			yield return null;
		}
		score = target;
		coinBalance.text = score.ToString ();
	}

	void Update()
	{
		if (RALVENIXGameConstants.ComboPurchased) {
			if (ComboButton.activeSelf) {
				ComboButton.SetActive (false);
			}
		}
	}

	public void OpenStore()
	{
		GAHelper.LogEvent ("Open Store","Source","Game Over",1);
		RALVENIXGameConstants.gameState = GameStates.STORE;
		SceneManager.LoadScene("Store", LoadSceneMode.Additive);
	}

	public void OpenLevelSelect()
	{
		if (GameManager.gameManager.nextLevelNumber < 15) {
			LevelSelect.areaSelected = 1;
		} else if (GameManager.gameManager.nextLevelNumber >= 15 && GameManager.gameManager.nextLevelNumber < 35) {
			LevelSelect.areaSelected = 2;
		} else if (GameManager.gameManager.nextLevelNumber >= 35 && GameManager.gameManager.nextLevelNumber < 52) {
			LevelSelect.areaSelected = 3;
		} else if (GameManager.gameManager.nextLevelNumber >= 52) {
			LevelSelect.areaSelected = 4;
		}
		GAHelper.LogEvent ("Select Levels","Source","End Screen",1);
		RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
		if (RALVENIXGameConstants.gameModePF == GameModePF.CITY_DRIVING) {
			SceneManager.LoadScene ("LevelSelect");
		} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
			SceneManager.LoadScene ("LevelSelect_Challenge");
		}
	}

	public void OpenChapterSelect()
	{
		GAHelper.LogEvent ("Select Home","Source","End Screen",1);
		RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
		RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
		SceneManager.LoadScene("ChapterSelect");
	}

	public void LoadPlayerProfile()
	{
		ProfileUIManager.isProfileOn = true;
		SceneManager.LoadScene("Profile", LoadSceneMode.Additive);
	}

	public void Replay()
	{
		if (RALVENIXGameConstants.startLevelNo <= 15) {
			GAHelper.LogEvent ("Area 1 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Replay", "Source", "Score Screen", 1);
		} else if (RALVENIXGameConstants.startLevelNo > 15 && RALVENIXGameConstants.startLevelNo <= 36) {
			GAHelper.LogEvent ("Area 2 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Replay", "Source", "Score Screen", 1);
		} else if (RALVENIXGameConstants.startLevelNo > 36 && RALVENIXGameConstants.startLevelNo <= 56) {
			GAHelper.LogEvent ("Area 3 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Replay", "Source", "Score Screen", 1);
		} else {
			GAHelper.LogEvent ("Area 4 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Replay", "Source", "Score Screen", 1);
		}
		LevelSelect.isFromGameOver = true;
		LevelSelect.nextLevelNumber = GameManager.gameManager.thisLevelNumber;
		if(LevelSelect.nextLevelNumber <= 75)
		{
			SceneManager.LoadScene("LevelSelect");
		}else
		{
			SceneManager.LoadScene("ChapterSelect");
		}
	}

	public void OpenNextLevel()
	{
		LevelSelect.isFromGameOver = true;
		LevelSelect.nextLevelNumber = GameManager.gameManager.thisLevelNumber+1;
		if(LevelSelect.nextLevelNumber <= 75)
		{
			SceneManager.LoadScene("LevelSelect");
		}else
		{
			SceneManager.LoadScene("ChapterSelect");
		}
	}

	public void OpenGarageForRequiredCarLevel()
	{
		SceneManager.LoadScene("Garage");
	}

	public void OpenSettings()
	{
		GAHelper.LogEvent ("Select Settings","Source","End Screen",1);
		SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
	}
		
	#region yoyoAPI

	public void LoadYoYo()
	{
		#if UNITY_ANDROID
		if(RALVENIXYoYocaching.yoyoLoaded)
		{
			int count = PlayerPrefs.GetInt("currentyoyocount",0);
			if(count > (PlayerPrefs.GetInt("yoyoCount",0)-1))
			{
				count = 0;
			}
			byte[] bytes = System.IO.File.ReadAllBytes(Application.persistentDataPath + "/yoyoImg_" + count + ".yoyo");
			Texture2D tex = new Texture2D(250,250,TextureFormat.RGBA32, false);
			tex.LoadImage(bytes);
			yoyoRawImage.texture = tex;
			yoyoClickURL = PlayerPrefs.GetString("yoyo_click_url"+count);
			count += 1;
			PlayerPrefs.SetInt("currentyoyocount", count);
		}
		#endif
	}

  public void RateUs()
  {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Application.OpenURL (RALVENIXGameConstants.RateUsLink);
		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.",
				"YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.",
				"OK");
		}
  }

	public void IAP_Combo()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			Prime31.IAP.purchaseNonconsumableProduct ("com.ralnovan.unloackalltruckcoinpack1", (bool didSucceed, string error) => {
				UnityEngine.Debug.Log ("Purchasing: com.ralnovan.unloackalltruckcoinpack1");
				if (didSucceed) {
					MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
					MoPub.destroyBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
					Profile.CarsOwned = 4;

					RALVENIXGameConstants.ComboPurchased = true;
					RALVENIXGameConstants.AdsPurchased = true;
				
					ScoreManager.UnlockLevels ();
					ComboButton.SetActive (false);

					for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
						CarProperties._instance.Cars [i]._IsCarUnlocked = true;
						CarProperties._instance.Cars[i]._UnlockByIAP = false;
						CarProperties._instance.Cars[i]._UnlockByCoin = false;
						Prime31.P31Prefs.setBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName, true);
						PlayerPrefs.Save ();
					}

				} else {
					UnityEngine.Debug.Log ("Purchase Error: " + error);
				}
			});
		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.",
				"YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.",
				"OK");
		}	
	}

	private Sprite GetSpriteFromResources(string name){
		Texture2D t = Resources.Load (name) as Texture2D;
		return Sprite.Create (t, new Rect (0, 0, t.width, t.height), new Vector2 (t.width / 2, t.height / 2), 100.0f);
	}

	public void FeedbackButton(){
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GAHelper.LogEvent ("Open Feedback","Tapped");
			FeedbackPanel.SetActive (true);

		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.",
				"YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.",
				"OK");
		}
	}
		
	public void Garage()
	{
		GAHelper.LogEvent ("Open Garage","Source","Game Over",1);
		RALVENIXGameConstants.GarageFromLevelEnd = true;
		SceneManager.LoadScene("Garage");
	}

	public void Yoyo()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GAHelper.LogEvent ("Promo Clicked", "Image URL", PlayerPrefs.GetString ("yoyoimageurl"), 1);
			Application.OpenURL (yoyoClickURL);
		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.",
				"YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.",
				"OK");
		}
	}

	#endregion

	#endregion

	#region Rate

	void CheckForRateUsPopup(){

		Debug.Log ("RALVENIXGameConstants.RateUsPopupCount::::::::" + RALVENIXGameConstants.RateUsPopupCount);

		// Only check while the RateUs popup has been shown at most 3 times
		if (RALVENIXGameConstants.RateUsPopupCount <= 3) {
			Debug.Log ("ReturnDays " + DateMaster.instance.returnDays ());
			switch (DateMaster.instance.returnDays ()) {
			case TodayType.DAY1:
				if (RALVENIXGameConstants.RateUs_3_StarCountDay_1 >= 3 && !RALVENIXGameConstants.RateUs_3_StarPopupShownDay_1) {
					#if UNITY_ANDROID
					RateUsPanel.SetActive (true);
					MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
					GAHelper.LogEvent ("Rate popup - Shown", "Tapped");
					#elif UNITY_IOS
					iOSAppRater ();
					#endif

					RALVENIXGameConstants.RateUs_3_StarPopupShownDay_1 = true;
					RALVENIXGameConstants.RateUsPopupCount++;
				}
				break;
			case TodayType.DAY2:
				if (RALVENIXGameConstants.RateUs_3_StarCountDay_2 >= 1 && !RALVENIXGameConstants.RateUs_3_StarPopupShownDay_2) {
					#if UNITY_ANDROID
					RateUsPanel.SetActive (true);
					MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
					GAHelper.LogEvent ("Rate popup - Shown", "Tapped");

					#elif UNITY_IOS
					iOSAppRater ();
					#endif

					RALVENIXGameConstants.RateUs_3_StarPopupShownDay_2 = true;
					RALVENIXGameConstants.RateUsPopupCount++;
				}
				break;
			case TodayType.DAY3:
				if (RALVENIXGameConstants.RateUs_3_StarCountDay_3 >= 1 && !RALVENIXGameConstants.RateUs_3_StarPopupShownDay_3) {
					#if UNITY_ANDROID
					RateUsPanel.SetActive (true);
					MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, false);
					GAHelper.LogEvent ("Rate popup - Shown", "Tapped");

					#elif UNITY_IOS
					iOSAppRater ();
					#endif

					RALVENIXGameConstants.RateUs_3_StarPopupShownDay_3 = true;
					RALVENIXGameConstants.RateUsPopupCount++;
				}
				break;
			default:
				break;
			}
		}
	}

	void iOSAppRater(){

	}
		
	public void RateUsLater()
	{
		RateUsPanel.SetActive (false);
		GAHelper.LogEvent ("Rate popup - Later","Tapped");
		MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, true);
	}

	public void RateUsNow()
	{
		RateUsPanel.SetActive (false);
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GAHelper.LogEvent ("Rate popup - Rate","Tapped");
			RateUsPanel.SetActive (false); 
			MoPub.showBanner (DeviceSize.isPhone () ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID, true);
			Application.OpenURL (RALVENIXGameConstants.RateUsLink);
			RALVENIXGameConstants.RateUsDone = true;
		} else {
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.",
				"YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.",
				"OK");
		}

	}

	#endregion
}
