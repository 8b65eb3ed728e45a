/*
 * Runs the chapter and area selection screen. Awake grants starting coins once, picks the tutorial
 * popups, sets area lock and bubble sprites from unlocked levels, and returns coins held by an
 * unfinished level. Start fills the unlock-price labels from saved keys, may offer a location
 * permission popup and unloads a leftover Pause scene. Button handlers then check bAreasUnlocked
 * or saved unlock keys before loading level select, challenge, store, garage or other scenes.
 * State is shared through static fields of RALVENIXGameConstants and GameplayConstants, which this
 * script both reads and changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChapterSelect : MonoBehaviour
{
    /// <summary>
    /// Refreshed every frame in Update from ScoreManager, and also straight after a challenge
    /// purchase.
    /// </summary>
    public Text coinBalance;

    public GameObject permissionPopup;
    public Image CharacterImginPermission;

    /// <summary>
    /// Static, so it outlives scene reloads and limits the rationale popup to one showing per run.
    /// </summary>
    public static bool HasAskedForPermission = false;

    public Button PromoBtn_1;
    public Button PromoBtn_2;
    public Button PromoBtn_3;
    private Sprite happyFace;
    public GameObject CongratsPopUp;

    public GameObject ChallengeLockedPopUp;
    public GameObject ChallengeUnLockedPopUp;
    public GameObject ChallengeCongratsPopUp;
    public Text totalCoins;
    public Text totalCoinsChallenge;

    public Text FreeDriveRequiredCoins;
    public Text ChallengeRequiredCoins;

    /// <summary>
    /// Awake assigns this only while it is null, so the first instance to wake is the one kept.
    /// </summary>
    public static ChapterSelect _inst;

    public Sprite Default_1;
    public Sprite Default_2;
    public Sprite Default_3;

    public static bool isComingFromGarageTutorial;

    public GameObject[] firstGameplayPopups;

    public Image[] areaImages;
    public Sprite[] areaLockTextures;
    /// <summary>
    /// Area bubbles get unlockedAreaBubble or currentAreaBubble in ManageAreaLocks; the current
    /// sprite is assigned last so it wins.
    /// </summary>
    public Image area1Bubble, area2Bubble, area3Bubble, area4Bubble;
    public Sprite currentAreaBubble;
    public Sprite unlockedAreaBubble;

    /// <summary>
    /// Indexes 0 to 3 stand for areas 1 to 4; OpenCityDrive reads only 1 to 3, so area 1 is never
    /// blocked.
    /// </summary>
    public bool[] bAreasUnlocked;
    /// <summary>
    /// Index 0 to 2 holds the locked popup for areas 2 to 4.
    /// </summary>
    public GameObject[] areaLockedPopups;


    //First time arrow
    public GameObject firstTimeArrow;

    //common
    public GameObject alsoPlay;
    /// <summary>
    /// Set when a locked-area popup opens; nothing in this class clears it.
    /// </summary>
    public bool areaLockedPopupOpen = false;


    void Awake()
    {
        if (_inst == null)
            _inst = this;
        // GiveStartingCoins assigns TotalCoins rather than adding to it, so it must run before
        // ConsolidateAbandonCoins or the returned coins would be overwritten on a first launch.
        GiveStartingCoins();
        ManageFirstGameplayPopups();
        ManageAreaLocks();
        // The flag is cleared after showing, so the arrow appears on only one visit after
        // EndTutorial sets it.
        if (RALVENIXGameConstants.showFirstTimeArrow)
        {
            firstTimeArrow.SetActive(true);
            RALVENIXGameConstants.showFirstTimeArrow = false;
        }
        ConsolidateAbandonCoins();
    }

    /// <summary>
    /// Returns coins invested in a level that was left without finishing. Zeroing the investment
    /// and the active flag keeps a later Awake from adding the same coins twice.
    /// </summary>
    void ConsolidateAbandonCoins()
    {
        if (GameplayConstants.currentGameplayActive)
        {
            RALVENIXGameConstants.TotalCoins += GameplayConstants.currentLevelTotalInvestment;
            GameplayConstants.currentLevelTotalInvestment = 0;
            GameplayConstants.currentGameplayActive = false;
        }
    }
    /// <summary>
    /// Runs its body once, guarded by isStartingCoinsGiven; the balance is replaced by the giveaway
    /// amount, not increased.
    /// </summary>
    void GiveStartingCoins()
    {
        if (!GameplayConstants.isStartingCoinsGiven)
        {
            Debug.Log("Entered default coins: " + RALVENIXGameConstants.AdditionalGiveAwayCoins);
            //Incentive for new users
            GameplayConstants.isStartingCoinsGiven = true;
            RALVENIXGameConstants.TotalCoins = RALVENIXGameConstants.AdditionalGiveAwayCoins;
            Debug.Log("Leaving default coins: " + RALVENIXGameConstants.TotalCoins);
        }
    }

    void Start()
    {
        coinBalance.text = ScoreManager.GetCoinBalance().ToString();

        // Only the key's presence is checked, so any stored value counts as unlocked and hides the
        // price label.
        if (Prime31.P31Prefs.hasKey("IsFreeDriveUnlocked"))
        {
            FreeDriveRequiredCoins.gameObject.SetActive(false);
        }
        else
        {
            FreeDriveRequiredCoins.gameObject.SetActive(true);
            FreeDriveRequiredCoins.text = RALVENIXGameConstants.UnlockFreeDrive_Coins.ToString();
        }
        if (Prime31.P31Prefs.hasKey("IsChallengeUnlocked"))
        {
            ChallengeRequiredCoins.gameObject.SetActive(false);
        }
        else
        {
            ChallengeRequiredCoins.gameObject.SetActive(true);
            ChallengeRequiredCoins.text = RALVENIXGameConstants.UnlockChallenges_Coins.ToString();
        }

        string tempSlotName = RALVENIXGameConstants.CurrentlyChosenCharacter;

        // With no saved car, Last_Current_Index is reset to 0 so the first car is selected.
        if (!PlayerPrefs.HasKey("CurrentCar"))
        {
            for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
            {
            }
            PlayerPrefs.Save();

            RALVENIXGameConstants.Last_Current_Index = 0;
        }

        // The permission prompt is offered only after both the first gameplay and the driving
        // tutorial are done.
        if (GameplayConstants.isNotFirstGameplay && GameplayConstants.isNotDrivingTutorial)
        {
            String locPermission = "android.permission.ACCESS_COARSE_LOCATION";

            // First branch: not granted and never asked before on this device, so the asked key is
            // stored. Second branch: not granted, Android reports a rationale should be shown, and
            // not yet shown this run.
            if (!EtceteraAndroid.checkSelfPermission(locPermission) && !PlayerPrefs.HasKey("LocationPermissionAsked"))
            {
                PlayerPrefs.SetInt("LocationPermissionAsked", 1);
                HasAskedForPermission = true;
                permissionPopup.SetActive(true);

            }
            else if (!EtceteraAndroid.checkSelfPermission(locPermission) && EtceteraAndroid.shouldShowRequestPermissionRationale(locPermission) &&
                !HasAskedForPermission)
            {
                HasAskedForPermission = true;
                permissionPopup.SetActive(true);
            }

        }
        // A Pause scene loaded additively can survive into this scene; it is unloaded and time
        // resumes.
        if (GetLoadedSceneByName("Pause"))
        {
            SceneManager.UnloadScene("Pause");
            Time.timeScale = 1;
        }

        Time.timeScale = 1;
    }

    public void FireEvent(string evt)
    {
        // Every event is logged except "Tutorial 2", which is logged only while the driving
        // tutorial is unfinished; "Tutorial 2" additionally logs an Open Garage event with source
        // Tutorial.
        if (evt != "Tutorial 2" || (evt == "Tutorial 2" && !GameplayConstants.isNotDrivingTutorial))
            GAHelper.LogEvent(evt, "Tapped");

        if (evt == "Tutorial 2")
        {
            GAHelper.LogEvent("Open Garage", "Source", "Tutorial", 1);
        }
    }

    /// <summary>
    /// Levels 15, 35 and 53 unlock areas 2, 3 and 4. Locked areas get their lock texture; unlocked
    /// ones get the unlocked bubble.
    /// </summary>
    void ManageAreaLocks()
    {
        if (!RALVENIXGameConstants.ComboPurchased)
        {
            Debug.Log("ScoreManager.IsLevelUnlocked (15):" + ScoreManager.IsLevelUnlocked(15));
            Debug.Log("ScoreManager.IsLevelUnlocked (35):" + ScoreManager.IsLevelUnlocked(35));
            Debug.Log("ScoreManager.IsLevelUnlocked (53):" + ScoreManager.IsLevelUnlocked(53));

            if (ScoreManager.IsLevelUnlocked(15))
            {
                bAreasUnlocked[1] = true;
                area2Bubble.sprite = unlockedAreaBubble;
            }
            else
            {
                bAreasUnlocked[1] = false;
                areaImages[1].sprite = areaLockTextures[1];
            }

            if (ScoreManager.IsLevelUnlocked(35))
            {
                bAreasUnlocked[2] = true;
                area3Bubble.sprite = unlockedAreaBubble;
            }
            else
            {
                bAreasUnlocked[2] = false;
                areaImages[2].sprite = areaLockTextures[2];
            }

            if (ScoreManager.IsLevelUnlocked(53))
            {
                bAreasUnlocked[3] = true;
                area4Bubble.sprite = unlockedAreaBubble;
            }
            else
            {
                bAreasUnlocked[3] = false;
                areaImages[3].sprite = areaLockTextures[3];
            }

            

            // int.Parse throws FormatException if lastUnlockedLevel is not an integer string. The
            // current-area bubble follows ranges below 15, 15 to 34, 35 to 52, and 53 or more.
            // Example: "40" marks area 3 as current.
            if (int.Parse(RALVENIXGameConstants.lastUnlockedLevel) < 15)
            {
                area1Bubble.sprite = currentAreaBubble;
            }
            else if (int.Parse(RALVENIXGameConstants.lastUnlockedLevel) >= 15 && int.Parse(RALVENIXGameConstants.lastUnlockedLevel) < 35)
            {
                area2Bubble.sprite = currentAreaBubble;
            }
            else if (int.Parse(RALVENIXGameConstants.lastUnlockedLevel) >= 35 && int.Parse(RALVENIXGameConstants.lastUnlockedLevel) < 53)
            {
                area3Bubble.sprite = currentAreaBubble;
            }
            else
            {
                area4Bubble.sprite = currentAreaBubble;
            }
        }
        else
        {
            // A combo purchase unlocks every area regardless of level progress.
            bAreasUnlocked[0] = true;
            bAreasUnlocked[1] = true;
            bAreasUnlocked[2] = true;
            bAreasUnlocked[3] = true;

            area1Bubble.sprite = unlockedAreaBubble;
            area2Bubble.sprite = unlockedAreaBubble;
            area3Bubble.sprite = unlockedAreaBubble;
            area4Bubble.sprite = unlockedAreaBubble;


            // Same range mapping as the other branch; because it runs after the four unlocked
            // bubbles, it replaces one of them. Example: "10" marks area 1 as current.
            if (int.Parse(RALVENIXGameConstants.lastUnlockedLevel) < 15)
            {
                area1Bubble.sprite = currentAreaBubble;
            }
            else if (int.Parse(RALVENIXGameConstants.lastUnlockedLevel) >= 15 && int.Parse(RALVENIXGameConstants.lastUnlockedLevel) < 35)
            {
                area2Bubble.sprite = currentAreaBubble;
            }
            else if (int.Parse(RALVENIXGameConstants.lastUnlockedLevel) >= 35 && int.Parse(RALVENIXGameConstants.lastUnlockedLevel) < 53)
            {
                area3Bubble.sprite = currentAreaBubble;
            }
            else
            {
                area4Bubble.sprite = currentAreaBubble;
            }
        }
    }

    /// <summary>
    /// On first gameplay, returning from the garage tutorial shows popup 2 and marks the tutorial
    /// complete; arriving otherwise shows popup 0. When neither case holds, no popup is touched.
    /// </summary>
    void ManageFirstGameplayPopups()
    {
        if (!GameplayConstants.isNotFirstGameplay && isComingFromGarageTutorial && !GameplayConstants.isTutorialComplete)
        {
            firstGameplayPopups[2].SetActive(true);
            firstGameplayPopups[0].SetActive(false);
            firstGameplayPopups[1].SetActive(false);

            GameplayConstants.isNotFirstGameplay = true;
            GameplayConstants.isTutorialComplete = true;
            isComingFromGarageTutorial = false;
        }
        else if (!GameplayConstants.isNotFirstGameplay && !isComingFromGarageTutorial && !GameplayConstants.isTutorialComplete)
        {
            firstGameplayPopups[0].SetActive(true);
            firstGameplayPopups[1].SetActive(false);
            firstGameplayPopups[2].SetActive(false);
        }

    }
    public void RequestPermission()
    {
        permissionPopup.SetActive(false);
        // The custom popup is closed first and the native Android request follows half a second
        // later.
        Invoke("ShowNativePermissionPopup", 0.5f);
    }
    void ShowNativePermissionPopup()
    {
        // The number is passed as the request code for the permission result.
        EtceteraAndroid.requestPermissions(new string[] { "android.permission.ACCESS_COARSE_LOCATION" }, 575757);
    }
    void Update()
    {

        coinBalance.text = ScoreManager.GetCoinBalance().ToString();

    }

    /// <summary>
    /// Scans all loaded scenes and returns true on the first whose name matches exactly.
    /// </summary>
    public bool GetLoadedSceneByName(string name)
    {
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            if (SceneManager.GetSceneAt(i).name == name)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Wraps the whole texture in a sprite at 100 pixels per unit. If no Texture2D is found, the
    /// as-cast gives null and reading texture.width throws.
    /// </summary>
    Sprite GetSpriteFromResources(string name)
    {
        Texture2D texture = Resources.Load(name) as Texture2D;
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(texture.width / 2, texture.height / 2), 100);
        return sprite;

    }

    /// <summary>
    /// Areas 2 to 4 open their locked popup when bAreasUnlocked says so; any other number passes to
    /// the else branch.
    /// </summary>
    public void OpenCityDrive(int areaNumber)
    {
        if (areaNumber == 2 && !bAreasUnlocked[1])
        {
            areaLockedPopups[0].SetActive(true);
            areaLockedPopupOpen = true;
        }
        else if (areaNumber == 3 && !bAreasUnlocked[2])
        {
            areaLockedPopups[1].SetActive(true);
            areaLockedPopupOpen = true;
        }
        else if (areaNumber == 4 && !bAreasUnlocked[3])
        {
            areaLockedPopups[2].SetActive(true);
            areaLockedPopupOpen = true;
        }
        else
        {
            // The static areaSelected is set before loading so the LevelSelect scene can read
            // which area was chosen.
            LevelSelect.areaSelected = areaNumber;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
            RALVENIXGameConstants.gameModePF = GameModePF.CITY_DRIVING;
            SceneManager.LoadScene("LevelSelect");
        }

    }

    /// <summary>
    /// Unlocked challenges load directly. Otherwise the balance picks the offer popup or the locked
    /// popup, and the other popup is hidden so only one shows.
    /// </summary>
    public void OpenChallenge()
    {
        if (Prime31.P31Prefs.hasKey("IsChallengeUnlocked"))
        {

            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
            RALVENIXGameConstants.gameModePF = GameModePF.CHALLENGE;
            SceneManager.LoadScene("LevelSelect_Challenge");
        }
        else
        {
            if (ScoreManager.GetCoinBalance() >= RALVENIXGameConstants.UnlockChallenges_Coins)
            {
                ChallengeUnLockedPopUp.SetActive(true);
                ChallengeLockedPopUp.SetActive(false);
            }
            else
            {
                ChallengeLockedPopUp.SetActive(true);
                ChallengeUnLockedPopUp.SetActive(false);
                totalCoinsChallenge.text = "You only have " + ScoreManager.GetCoinBalance().ToString() + " coins.";
            }
        }
    }
    /// <summary>
    /// Loading is added over this scene, then StartSceneCo replaces everything with the chosen
    /// scene.
    /// </summary>
    public void StartFreeModeScene(string city)
    {
        SceneManager.LoadScene("Loading", LoadSceneMode.Additive);
        StartCoroutine("StartSceneCo", city);
    }

    public void OpenStore()
    {
        GAHelper.LogEvent("Open Store", "Source", "Chapter Select", 1);
        RALVENIXGameConstants.gameState = GameStates.STORE;
        SceneManager.LoadScene("Store", LoadSceneMode.Additive);

    }

    public void Garage()
    {
        GAHelper.LogEvent("Open Garage", "Source", "Chapter Select", 1);
        RALVENIXGameConstants.gameState = GameStates.GARAGE;
        SceneManager.LoadScene("Garage");

    }

    public void OpenProfile()
    {
        LoadPlayerProfile();
    }
    /// <summary>
    /// Achievements open only with network access; an unauthenticated player is sent to sign in, so
    /// a second tap is needed to see the list.
    /// </summary>
    public void OpenAchievement()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (GameServicesHelper.isAuthenticated())
            {
                GameServicesHelper.showAchievements();
            }
            else
            {
                GameServicesHelper.authenticate();
            }
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }
    public void OpenSettings()
    {
        GAHelper.LogEvent("Select Settings", "Source", "Home Screen", 1);
        SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
    }
    public void BacktoIntro()
    {
        RALVENIXGameConstants.gameState = GameStates.INTRO;
        SceneManager.LoadScene("Intro");

    }

    public void Request()
    {

        // The ad unit ID is chosen by device size, phone or tablet.
        MoPub.requestInterstitialAd(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubInterstitialPhoneID : RALVENIXGameConstants.mopubInterstitialTabID, string.Empty);
        print("Request Interstitial");
    }

    public void Show()
    {

        MoPub.showInterstitialAd(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubInterstitialPhoneID : RALVENIXGameConstants.mopubInterstitialTabID);
        print("Show Interstitial");
    }


    public void ChallengeLaterUnlocked()
    {
        ChallengeUnLockedPopUp.SetActive(false);
    }

    /// <summary>
    /// The balance is not checked here; OpenChallenge shows the offer popup that leads here only
    /// when the balance covers the price.
    /// </summary>
    public void ChallengeUnlockNowUnlocked()
    {
        // The coins are charged here and the charge is recorded in TotalCreditsUsed.
        RALVENIXGameConstants.TotalCoins -= RALVENIXGameConstants.UnlockChallenges_Coins;
        RALVENIXGameConstants.TotalCreditsUsed += RALVENIXGameConstants.UnlockChallenges_Coins;
        Prime31.P31Prefs.setBool("IsChallengeUnlocked", true);
        PlayerPrefs.Save();
        ChallengeUnLockedPopUp.SetActive(false);
        ChallengeLockedPopUp.SetActive(false);
        ChallengeCongratsPopUp.SetActive(true);
        // Updated at once so the deduction shows before the next Update.
        coinBalance.text = ScoreManager.GetCoinBalance().ToString();

    }

    public void ChallengeLaterLocked()
    {
        ChallengeLockedPopUp.SetActive(false);
    }

    public void ChallengeLaterCongrats()
    {
        ChallengeCongratsPopUp.SetActive(false);
    }
    public void ChallengeDriveNowCongrats()
    {
        ChallengeCongratsPopUp.SetActive(false);
        Debug.Log("added loading scene");
        RALVENIXGameConstants.gameModePF = GameModePF.CHALLENGE;
        SceneManager.LoadScene("LevelSelect_Challenge");
    }

    public void LaterCongrats()
    {
        CongratsPopUp.SetActive(false);
    }

    public void DriveNowCongrats()
    {
        CongratsPopUp.SetActive(false);
        Debug.Log("added loading scene");
    }

    /// <summary>
    /// Parses the name "Level_1_99" into four groups: Alpha_1 "Level_", Numeric_1 "1", Alpha_2 "_",
    /// Numeric_2 "99", so startLevelNo becomes 99.
    /// </summary>
    public void StartLevel()
    {
        RALVENIXGameConstants.reviveCounter = 0;
        Debug.Log("Level number Level_1_99");
        Debug.Log("added loading scene");
        System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"(?<Alpha_1>[a-zA-Z_]*)(?<Numeric_1>[0-9]*)(?<Alpha_2>[a-zA-Z_]*)(?<Numeric_2>[0-9]*)");
        System.Text.RegularExpressions.Match match = rx.Match("Level_1_99");


        string alpha1 = match.Groups["Alpha_1"].Value;
        string number1 = match.Groups["Numeric_1"].Value;
        string alpha2 = match.Groups["Alpha_2"].Value;
        string number2 = match.Groups["Numeric_2"].Value;



        Debug.Log("alpha "+alpha1);
		Debug.Log("num "+number1);
		Debug.Log("alpha "+alpha2);
		Debug.Log("num "+number2);

        // Convert.ToInt32 would throw FormatException if Numeric_2 matched nothing.
        RALVENIXGameConstants.startLevelNo = System.Convert.ToInt32(number2);


        PlayerPrefs.SetInt("chapterIntroPanel", 1);
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;



        // Loading is added over the current scene, then StartSceneCo switches to the level scene
        // given here.
        SceneManager.LoadScene("Loading", LoadSceneMode.Additive);
        RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
        StartCoroutine("StartSceneCo", "Level_1_1");
    }

    /// <summary>
    /// The 0.1 second wait lets Loading appear; loading roadsigns in single mode then replaces
    /// every loaded scene, including Loading, before the level scene is added on top.
    /// </summary>
    IEnumerator StartSceneCo(string levelno)
    {

        int tempRandomLevel = UnityEngine.Random.Range(0, 1);
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene("roadsigns");
        SceneManager.LoadScene(levelno, LoadSceneMode.Additive);


    }

    public void LoadPlayerProfile()
    {
        ProfileUIManager.isProfileOn = true;
        SceneManager.LoadScene("Profile", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Only the first tutorial completion sets the arrow flag and unlocks the achievement. The
    /// LevelSelect statics are set before the load so that scene starts as if returning from a game
    /// over at level 1.
    /// </summary>
    public void EndTutorial()
    {
        if (!GameplayConstants.isNotDrivingTutorial)
        {
            RALVENIXGameConstants.showFirstTimeArrow = true;
            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ach_PerfectDriver);
        }
        GameplayConstants.isNotDrivingTutorial = true;
        GameplayConstants.isNotFirstGameplay = true;
        LevelSelect.isFromGameOver = true;
        LevelSelect.nextLevelNumber = 1;
        SceneManager.LoadScene("LevelSelect");
    }
}
