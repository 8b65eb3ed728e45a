/*
 * Drives the profile screen, which is loaded on top of other scenes. Start counts the levels from
 * 1 to 75 that have at least one star, and DisplayValues fills the labels from the shared
 * constants and Profile. The buttons either unload this scene, stack Settings or Store above it,
 * or replace everything with ChapterSelect; Escape acts like Back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Globalization;
using Prime31;

public class ProfileUIManager : MonoBehaviour
{
    /// <summary>
    /// It is static, so it keeps its value across scene loads; Back sets it false when the screen
    /// closes.
    /// </summary>
    public static bool isProfileOn = false;

    public Text userName;
    public Text progressPercent;
    public Slider progress;
    public Text customersServed;
    public Text trucksOwned;
    public Text marketProfits;
    public Text totalCoins;
    public Text totalCoinsBtn;
    public InputField nameInput;
    public Text nameInputPlaceHolder;

    int count;
    int progCount = 0;


    // Use this for initialization
    void Start()
    {

        for (int i = 1; i <= 75; i++)
        {
            if (ScoreManager.GetStarsFor(i) > 0)
            {
                progCount++;
            }
        }

        DisplayValues();
    }

    void DisplayValues()
    {
        userName.text = RALVENIXGameConstants.playerName;
        // For example, 30 starred levels give 30 / 75 * 100 = 40, shown as "40.0%"; the invariant
        // culture keeps the decimal point a dot in every locale.
        progressPercent.text = (progCount / 75.0f * 100).ToString("0.0", CultureInfo.InvariantCulture) + "%";
        // The slider receives the same 0 to 100 value, so its range has to be set to match.
        progress.value = (progCount / 75.0f * 100);
        customersServed.text = RALVENIXGameConstants.TotalCustomerCount.ToString();
        trucksOwned.text = Profile.CarsOwned.ToString();
        marketProfits.text = RALVENIXGameConstants.MarketCoinCount.ToString();
        totalCoins.text = RALVENIXGameConstants.TotalCoins.ToString();
        totalCoinsBtn.text = RALVENIXGameConstants.TotalCoins.ToString();
        nameInput.text = RALVENIXGameConstants.playerName;
        nameInputPlaceHolder.text = RALVENIXGameConstants.playerName;
    }

    public void Back()
    {
        isProfileOn = false;
        // This only removes the additive Profile scene, and the scene beneath it stays loaded.
        SceneManager.UnloadSceneAsync("Profile");
    }

    public void Settings()
    {
        GAHelper.LogEvent("Select Settings", "Source", "Profile", 1);
        SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
    }

    public void Home()
    {
        RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
        RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
        GAHelper.LogEvent("Select Home", "Source", "Profile", 1);
        SceneManager.LoadScene("ChapterSelect");
    }

    public void GPG()
    {

        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (GameServicesHelper.isAuthenticated())
            {
                GameServicesHelper.showAchievements();
            }
            else
            {
                GameServicesHelper.SignIn(true);
            }
        }
        else
        {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
    }

    public void Store()
    {
        RALVENIXGameConstants.gameState = GameStates.STORE;
        SceneManager.LoadScene("Store", LoadSceneMode.Additive);
    }

    public void EditName()
    {
        nameInput.interactable = true;
    }

    public void SaveEditedName()
    {
        // Saves whatever the field holds, including an empty string, and the field stays
        // interactable after saving.
        RALVENIXGameConstants.playerName = nameInput.text;
        nameInputPlaceHolder.text = RALVENIXGameConstants.playerName;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {
            Back();
        }
    }
}
