/*
 * Loads per-level tuning data from JSON and publishes it into static gameplay arrays and player
 * prefs. On start, unless RALVENIXGameConstants.isLevelDynamicDataLoaded is set, it fetches a root
 * JSON from RALVENIXGameConstants.dynamicDataLink when a network is reachable, reads a level-data
 * URL from result.extras.LevelData and downloads that; failures fall back to bundled TextAsset
 * resources. populateValues then parses the driving and level JSON and applies each only when its
 * version is at least the stored one. LoadLevelData fills GameplayConstants for 75 levels behind
 * the static dataLoaded guard, and loadTargetsCityDriving stores targets for 80 levels through
 * PlayerPrefsX.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SimpleJSON;
using System;

/// <summary>
/// Component that survives scene loads; only the first instance is kept and does the loading.
/// </summary>
public class LoadDynamicData : MonoBehaviour {

    /// <summary>
    /// The persistent instance, claimed in Awake by whichever copy wakes first.
    /// </summary>
    public static LoadDynamicData dynamicData;

    /// <summary>
    /// Parsed driving level JSON, which is always read from the bundled resource, online or
    /// offline.
    /// </summary>
    public JSONNode dynamic_Driving_President_Data;
    /// <summary>
    /// Parsed root response from the online link, used only to find the level-data URL.
    /// </summary>
    public JSONNode root_values;

    string rootjsonstring;
    string json_City_Driving_string;
    public JSONNode levelData;
    public JSONNode root;
    string rootJSON;
    string levelJSON;

    /// <summary>
    /// Static guard: LoadLevelData returns early while it is true, and both load paths reset it to
    /// false first so a new load can rewrite GameplayConstants.
    /// </summary>
    public static bool dataLoaded = false;

    void Awake()
    {
        // A later copy, for example from reloading the scene that holds this object, destroys its
        // own GameObject so a single loader keeps the static slot.
        if (dynamicData == null)
        {
            DontDestroyOnLoad(gameObject);
            dynamicData = this;
        }
        else if (dynamicData != this)
        {
            Destroy(gameObject);
        }
    }

    void Start () {


        // Only the online path sets this flag; the offline path leaves it false.
        if (!RALVENIXGameConstants.isLevelDynamicDataLoaded)
        {
                // Reachability only reports that a network interface exists, so a request can
                // still fail; LoadValuesOnline handles that by falling back offline.
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    StartCoroutine(LoadValuesOnline());

                } else {
                    LoadValuesOffline ();
            }
        }
    }

    IEnumerator LoadValuesOnline()
    {
        // Reset so that LoadLevelData does not skip when populateValues runs at the end.
        dataLoaded = false;
        string rooturl = RALVENIXGameConstants.dynamicDataLink;
        WWW rootwww = new WWW(rooturl);

        // The coroutine resumes on a later frame once the request finishes.
        yield return rootwww;

        // On error the offline path loads both bundled files and the coroutine ends without
        // setting isLevelDynamicDataLoaded.
        if (rootwww.error == null)
        {
            Debug.Log("Loaded following JSON string" + rootwww.data);
            rootjsonstring = rootwww.data;
            rootwww.Dispose();
        }
        else
        {
            Debug.Log("ERROR: " + rootwww.error);
            rootwww.Dispose();
            LoadValuesOffline();
            yield break;
        }

        // A success response whose body is not the expected JSON, or lacks
        // result.extras.LevelData, falls back offline like a failed fetch.
        string lvlData = null;
        try
        {
            root_values = SimpleJSON.JSON.Parse(rootjsonstring);
            lvlData = (string)root_values["result"]["extras"]["LevelData"];
        }
        catch (Exception e)
        {
            Debug.Log("ERROR: " + e.Message);
        }
        if (string.IsNullOrEmpty(lvlData))
        {
            LoadValuesOffline();
            yield break;
        }
        RALVENIXGameConstants.FT_LevelData = lvlData;


        // The LevelData value is used directly as the URL of the second request.
        WWW www_ld = new WWW(lvlData);
        yield return www_ld;
        if (www_ld.error == null)
        {
            Debug.Log("Dynamic Data GOING ONLINE!!!");
            levelJSON = www_ld.text;

        }
        else
        {
            // If this second download fails, only the level JSON falls back to the bundled
            // LevelData resource; the flag below is still set.
            Debug.Log("ERROR: " + www_ld.error);
            Debug.Log(www_ld.url);
            TextAsset jsonTextFile = (TextAsset)Resources.Load("LevelData", typeof(TextAsset));
            levelJSON = jsonTextFile.text;

        }
        www_ld.Dispose();

        // Runs after levelJSON is set by either the download or the fallback.
        populateValues();
        RALVENIXGameConstants.isLevelDynamicDataLoaded = true;

    }

    /// <summary>
    /// Parses driving data first, then level data. Each set is applied only when its version is
    /// greater than or equal to the stored one: with 1.2 stored, a file at 1.1 is ignored, while
    /// one at 1.2 is reapplied. The two files use different key casing, "Version" and "version".
    /// </summary>
    private void populateValues()
    {

        LoadDrivingValues();
        dynamic_Driving_President_Data = SimpleJSON.JSON.Parse(json_City_Driving_string);

        if (dynamic_Driving_President_Data["Version"].AsFloat >= RALVENIXGameConstants.dynamicVersionCityDriving)
        {
            RALVENIXGameConstants.dynamicVersionCityDriving = dynamic_Driving_President_Data["Version"].AsFloat;
            loadTargetsCityDriving();
        }

        levelData = SimpleJSON.JSON.Parse(levelJSON);
        if (levelData["version"].AsFloat >= RALVENIXGameConstants.dynamicVersionFoodGameplay)
        {
            RALVENIXGameConstants.dynamicVersionFoodGameplay = levelData["version"].AsFloat;
            LoadLevelData();
        }
    }

    /// <summary>
    /// Reads levels keyed "1" through "75"; list index n-1 holds level n, so
    /// GameplayConstants.CoinStar1[0] comes from level "1".
    /// </summary>
    public void LoadLevelData()
    {
        if(dataLoaded)
        {
            return;
        }

        List<string> levelTypeList = new List<string>();
        List<string> chefTypeList = new List<string>();
        List<string> levelDescriptionList = new List<string>();
        List<int> investmentAmtList = new List<int>();
        List<int> foodInvestmentAmtList = new List<int>();
        List<int> marketingAmtList = new List<int>();
        List<int> customerCountList = new List<int>();
        List<int> customerCountMarketingList = new List<int>();
        List<int> coinStarList_1 = new List<int>();
        List<int> coinStarList_2 = new List<int>();
        List<int> coinStarList_3 = new List<int>();
        List<int> marketingCoinStarList_1 = new List<int>();
        List<int> marketingCoinStarList_2 = new List<int>();
        List<int> marketingCoinStarList_3 = new List<int>();
        List<int> levelEndBonusList = new List<int>();
        List<int> patienceList_1 = new List<int>();
        List<int> patienceList_2 = new List<int>();
        List<int> patienceList_3 = new List<int>();
        List<int> starPercentList_1 = new List<int>();
        List<int> starPercentList_2 = new List<int>();
        List<int> upgradeLevelList = new List<int> ();
        List<int> leaveCustomerCountList = new List<int>();

        // The bound is fixed, so every array gets 75 entries whatever the JSON holds.
        for (int i = 1; i <= 75; i++)
        {
            levelTypeList.Add((string)levelData[i.ToString()]["InvestmentType"]);
            levelDescriptionList.Add((string)levelData[i.ToString()]["InvestmentDescription"]);
            chefTypeList.Add((string)levelData[i.ToString()]["TruckType"]);
            investmentAmtList.Add(levelData[i.ToString()]["InvestmentAmount"].AsInt);
            foodInvestmentAmtList.Add(levelData[i.ToString()]["FoodInvestment"].AsInt);
            marketingAmtList.Add(levelData[i.ToString()]["Marketing"].AsInt);
            customerCountList.Add(levelData[i.ToString()]["CustomerCount"].AsInt);
            customerCountMarketingList.Add(levelData[i.ToString()]["CustomerCountMarketing"].AsInt);
            coinStarList_1.Add(levelData[i.ToString()]["CoinStar1"].AsInt);
            coinStarList_2.Add(levelData[i.ToString()]["CoinStar2"].AsInt);
            coinStarList_3.Add(levelData[i.ToString()]["CoinStar3"].AsInt);
            marketingCoinStarList_1.Add(levelData[i.ToString()]["MarketingCoinStar1"].AsInt);
            marketingCoinStarList_2.Add(levelData[i.ToString()]["MarketingCoinStar2"].AsInt);
            marketingCoinStarList_3.Add(levelData[i.ToString()]["MarketingCoinStar3"].AsInt);
            levelEndBonusList.Add(levelData[i.ToString()]["LevelEndBonus"].AsInt);
            patienceList_1.Add(levelData[i.ToString()]["Patience1"].AsInt);
            patienceList_2.Add(levelData[i.ToString()]["Patience2"].AsInt);
            patienceList_3.Add(levelData[i.ToString()]["Patience3"].AsInt);
            starPercentList_1.Add(levelData[i.ToString()]["StarPercent1"].AsInt);
            starPercentList_2.Add(levelData[i.ToString()]["StarPercent2"].AsInt);
            leaveCustomerCountList.Add(levelData[i.ToString()]["LeaveCustomerCount"].AsInt);

            // When the key is absent, SimpleJSON's node compares equal to null and 0 is stored,
            // keeping this list aligned with the others by index.
            if(levelData[i.ToString()]["UpgradeLevel"] != null)
            {
                upgradeLevelList.Add (levelData [i.ToString ()] ["UpgradeLevel"].AsInt);
            }
            else
            {
                upgradeLevelList.Add (0);
            }

        }
        // Each array is replaced wholesale rather than merged with earlier values.
        GameplayConstants.InvestmentTypes = levelTypeList.ToArray();
        GameplayConstants.InvestmentDescriptions = levelDescriptionList.ToArray();
        GameplayConstants.TruckTypes = chefTypeList.ToArray();
        GameplayConstants.InvestmentAmounts = investmentAmtList.ToArray();
        GameplayConstants.FoodInvestmentAmounts = foodInvestmentAmtList.ToArray();
        GameplayConstants.MarketingAmounts = marketingAmtList.ToArray();
        GameplayConstants.CustomerCount = customerCountList.ToArray();
        GameplayConstants.CustomerCountMarketing = customerCountMarketingList.ToArray();
        GameplayConstants.CoinStar1 = coinStarList_1.ToArray();
        GameplayConstants.CoinStar2 = coinStarList_2.ToArray();
        GameplayConstants.CoinStar3 = coinStarList_3.ToArray();
        GameplayConstants.MarketingCoinStar1 = marketingCoinStarList_1.ToArray();
        GameplayConstants.MarketingCoinStar2 = marketingCoinStarList_2.ToArray();
        GameplayConstants.MarketingCoinStar3 = marketingCoinStarList_3.ToArray();
        GameplayConstants.LevelEndBonus = levelEndBonusList.ToArray();
        GameplayConstants.Patience1 = patienceList_1.ToArray();
        GameplayConstants.Patience2 = patienceList_2.ToArray();
        GameplayConstants.Patience3 = patienceList_3.ToArray();
        GameplayConstants.StarPercent1 = starPercentList_1.ToArray();
        GameplayConstants.StarPercent2 = starPercentList_2.ToArray();
        GameplayConstants.UpgradeLevels = upgradeLevelList.ToArray ();
        GameplayConstants.LeaveCustomerCounts = leaveCustomerCountList.ToArray ();

        // Set only after every array is assigned, so a repeat call is a no-op until a load path
        // resets it.
        dataLoaded = true;
        Debug.Log("StarPercent2: " + starPercentList_2[9]);
    }

    /// <summary>
    /// Reads levels keyed "1" through "80" and persists four int arrays under fixed prefs keys,
    /// index n-1 holding level n, so the values remain available after a restart.
    /// </summary>
    void loadTargetsCityDriving()
    {
        List<int> Star_1 = new List<int>();
        List<int> Star_2 = new List<int>();
        List<int> Star_3 = new List<int>();
        List<int> Level_Bonus = new List<int>();

        for (int i = 1; i < 81; i++)
        {
            Star_1.Add(dynamic_Driving_President_Data[i.ToString()]["Star_1"].AsInt);
            Star_2.Add(dynamic_Driving_President_Data[i.ToString()]["Star_2"].AsInt);
            Star_3.Add(dynamic_Driving_President_Data[i.ToString()]["Star_3"].AsInt);
            Level_Bonus.Add(dynamic_Driving_President_Data[i.ToString()]["Level_Bonus"].AsInt);
        }
        PlayerPrefsX.SetIntArray("city_driving_star_1", Star_1.ToArray());
        PlayerPrefsX.SetIntArray("city_driving_star_2", Star_2.ToArray());
        PlayerPrefsX.SetIntArray("city_driving_star_3", Star_3.ToArray());
        PlayerPrefsX.SetIntArray("city_driving_bonus", Level_Bonus.ToArray());

        Star_1.Clear();
        Star_2.Clear();
        Star_3.Clear();
        Level_Bonus.Clear();

    }

    void loadTargetsChallenge()
    {
        List<int> levelReward = new List<int>();
        List<int> bonusReward = new List<int>();

        PlayerPrefsX.SetIntArray("challenge_level_reward", levelReward.ToArray());
        PlayerPrefsX.SetIntArray("challenge_bonus_reward", bonusReward.ToArray());

        Debug.Log(PlayerPrefsX.GetIntArray("challenge_bonus_reward")[2]);
        levelReward.Clear();
        bonusReward.Clear();
    }

    /// <summary>
    /// Used both when no network is reachable and as the fallback from LoadValuesOnline; resets
    /// dataLoaded, reads both bundled files, then runs the same version-gated populateValues.
    /// </summary>
    public void LoadValuesOffline()
    {
        dataLoaded = false;
        LoadDrivingValues();

        TextAsset jsonTextFile = (TextAsset)Resources.Load("LevelData", typeof(TextAsset));
        levelJSON = jsonTextFile.text;
        populateValues();
    }
    /// <summary>
    /// A missing resource leaves jsonTextFile null, so reading text would throw here.
    /// </summary>
    void LoadDrivingValues()
    {
        TextAsset jsonTextFile = (TextAsset)Resources.Load("DPT_Android_1_0_Driving_President_Trump_Level_Data", typeof(TextAsset));
        json_City_Driving_string = jsonTextFile.text;
    }
    // Update is called once per frame
    void Update () {
		
	}
}
