/*
 * Loads per-level brief texts from a JSON resource into parallel lists during Awake, then fills a
 * group of UI Text fields for a requested level. LoadOffline reads and parses the resource and
 * hands off to ParseData, which walks the numbered entries. DisplayTexts therefore works only
 * after Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine.UI;
using System;



public class LevelBriefTexts : MonoBehaviour 
{
    /// <summary>
    /// Fixed pool of lines; DisplayTexts shows one at random on every call, whatever the level.
    /// </summary>
    public string[] marketingDialogues = { "Make your marketing so successful, that people pay you for it!", "Sales go up & down, service stays!", "Nothing great was achieved without effective marketing!", "If you can't tell, you can't sell!", "It's about listening first, then selling!", "Get creative and experiment with your marketing!", "Never stop building your customers!" };
    
    /// <summary>
    /// Index i - 1 of each of these four lists holds the matching field of JSON entry "i", so they
    /// stay the same length and line up by level.
    /// </summary>
    public List<string> levelIntroDialogues = new List<string>();
    public List<string> investmentDialogues = new List<string>();
    public List<string> investmentTypeTexts = new List<string> ();
    public List<string> investmentButtonTexts = new List<string>();

    public JSONNode briefData, root;
    private string briefJSON;
    public Text marketingText, levelIntroText, investmentText, investmentTypeText, investmentButtonText, upgradeText, newTruckText, newTruckName;

    public Button btnInvestment;

    void Awake()
    {
        // Both branches call LoadOffline, so the flag does not change what loads.
        if (!GameplayConstants.isDynamicOrderDataLoaded)
        {
            LoadOffline();
        }
        else
        {
            LoadOffline();
        }
    }

    void LoadOffline()
    {
        // Loads the TextAsset named LevelBriefs from a Resources folder.
        TextAsset binAsset = Resources.Load("LevelBriefs", typeof(TextAsset)) as TextAsset;

        briefJSON = binAsset.text;

        briefData = JSON.Parse(briefJSON);

        ParseData();
    }


    void ParseData()
    {
       int rows = (briefData.Count);

        // Entries are read by the keys "1" to Count, so the top-level entries must be numbered
        // consecutively from 1; with Count 3 it reads "1", "2" and "3".
        for (int i = 1; i <= rows; i++)
        {

            string levelIntro = briefData[i.ToString()]["LevelBrief"];
            levelIntroDialogues.Add(levelIntro);

            string investmentText = briefData[i.ToString()]["InvestmentText"];
            investmentDialogues.Add(investmentText);

            string investmentTypeText = briefData[i.ToString()]["InvestmentType"];
            investmentTypeTexts.Add(investmentTypeText);

            string investmentButtonText = briefData[i.ToString()]["InvestmentButtonText"];
            investmentButtonTexts.Add(investmentButtonText);
        }

        Debug.Log("TEXT: " + investmentDialogues[74]);

        

    }
    public void DisplayTexts(int lvlNo)
    {
        // Levels are 1-based, so level 5 reads index 4 of each list.
        int lvlArrayIndex = lvlNo - 1;

        marketingText.text = marketingDialogues[UnityEngine.Random.Range(0, marketingDialogues.Length)];
        levelIntroText.text = levelIntroDialogues[lvlArrayIndex];
        investmentText.text = investmentDialogues[lvlArrayIndex];
        investmentTypeText.text = investmentTypeTexts[lvlArrayIndex];
        // A null or empty button text is shown as an empty string; any other text is shown in
        // upper case.
        investmentButtonText.text = String.IsNullOrEmpty(investmentButtonTexts[lvlArrayIndex]) ? string.Empty : investmentButtonTexts[lvlArrayIndex].ToUpper();
        // The upgrade text gets the same investment dialogue as investmentText.
        upgradeText.text = investmentDialogues[lvlArrayIndex];
    }

    // Update is called once per frame
    void Update () 
    {
	
	}
}
