/*
 * Runs the level-select screen of a food-truck game. It scrolls the map to the player's progress.
 * When a level is picked, it reads that level's costs from the GameplayConstants arrays and opens
 * a truck purchase, truck upgrade or stock-up popup, then walks the player through stock-up,
 * investment and marketing before charging coins and loading the level scenes. StartLevel must run
 * before the popup and gameplay methods, because it fills the current* fields and trkType that
 * they all read. While currentGameplayActive is set, coins spent on a level are summed in
 * GameplayConstants.currentLevelTotalInvestment, and Awake returns that sum to the wallet if this
 * screen loads again with the flag still on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using Prime31;

public class LevelSelect : MonoBehaviour
{
	/// <summary>
	/// Update rewrites this every frame, so text set on it anywhere else lasts at most one frame.
	/// </summary>
	public Text coinBalance;
	
	[SerializeField]
	int cityDrivingUnlockLevelCount,challengeUnlockLevelCount;

	[SerializeField]
	bool islevelCarUnlocked;

	string tempLevelNo;

	public GameObject truckPurchasePopup,upgradePopup,stockPopup,investmentPopup,marketingPopup;
	public Text textUpgradeCost,textStockUpCost,textInvestmentType,textInvestmentCost,textMarketingCost,textMarketingPercent;
	public Text textUpsellTruckName;
	public Button btnStockUp,btnInvestment,btnMarketing;
	public GameObject watchVideoPopup;

	/// <summary>
	/// FetchValues copies these costs from GameplayConstants for the level chosen in StartLevel.
	/// The charging methods and the balance preview in Update read them.
	/// </summary>
	int currentStockUpCost;
	int currentInvestmentCost, currentMarketingCost;
	public Image investmentIcon;

	/// <summary>
	/// ShowIcon picks one of these investment icons from substrings of the level's investment type.
	/// </summary>
	public Sprite blogger,buyTruck,charity,critic,extinguisher,FDA,fest,fuel,generator,insurance,license,parking,renewInsurance,renewLicense,repair,tax,tyre,upgrade,wash;
	public Text levelNoText;

	public LevelBriefTexts levelBrief;
	public Text upgradeServing, upgradeEarnPotential;
	public GameObject upgradeNewItemsObject;
	public Image[] upgradeNewItems;
	public Sprite[] burgerItems, iceCreamItems, chineseItems, mexicanItems;
	public Image truckUpgradeIcon;
	/// <summary>
	/// Index 0 is shown for upgrade level 2 and index 1 for level 3 and above. ShowUpSellPopup also
	/// uses both indices for its upsell levels.
	/// </summary>
	public Sprite[] burgerTruckUpgradeIcons, iceCreamTruckUpgradeIcons, chineseTruckUpgradeIcons, mexicanTruckUpgradeIcons;
	/// <summary>
	/// Indices 1 to 3 are used for the IceCream, Chinese and Mexican trucks in the purchase and
	/// upsell popups.
	/// </summary>
	public Sprite[] defaultTrucks;

	public Image upsellTruckIcon, newTruckIcon;
	public GameObject upsellPopup;

	public Text totalInvest;
	public Transform stockupValues,investmentValues,totalValues;

	/// <summary>
	/// Substring tests on currentInvestmentType steer most branches. "Regular", "FoodTruck" and
	/// "Upgrade" mark levels with no separate investment charge, and ShowIcon picks the icon from
	/// this string.
	/// </summary>
	private string currentInvestmentType, currentInvestmentDescription;
	private string currentLevelName;
	private string currentTruckType;
	/// <summary>
	/// This is the truck upgrade level the chosen level calls for. It is compared with the truck's
	/// own level to decide whether the upgrade popup appears.
	/// </summary>
	private int currentUpgradeLevel;
	/// <summary>
	/// Set to the level's truck type just before the Garage scene loads for a truck type the player
	/// does not own.
	/// </summary>
	public static TruckType changedTruck;

	/// <summary>
	/// These flags only affect the preview in Update. isStockedUp subtracts the stock cost, and
	/// hasInvested subtracts both stock and investment. BackButton, ResetCoins and BeginGameplay
	/// clear them.
	/// </summary>
	private bool isStockedUp,hasInvested;

	/// <summary>
	/// When one of these flags is set before this scene loads, Start clears it and opens Level_1_
	/// plus nextLevelNumber straight away.
	/// </summary>
	public static bool isFromGameOver;
	public static bool isFromGarage;

	public static int nextLevelNumber;
	/// <summary>
	/// ManageMap uses this map area, 1 to 4, to pick the scroll position. Any other value leaves
	/// the map where the scene placed it.
	/// </summary>
	public static int areaSelected;

	/// <summary>
	/// Awake runs before Start, so the game mode, the offline data load and the refund below are in
	/// place before Start may call StartLevel.
	/// </summary>
	void Awake(){
		if (RALVENIXGameConstants.gameModePF != GameModePF.CITY_DRIVING) {
			RALVENIXGameConstants.gameModePF = GameModePF.CITY_DRIVING;
		}
		isStockedUp = false;
		hasInvested = false;
		// Offline values are loaded only when no data load has finished yet, so data already
		// loaded is kept.
		if (LoadDynamicData.dataLoaded == false) {
			LoadDynamicData.dynamicData.LoadValuesOffline();
		}
		ConsolidateAbandonCoins ();
	}

	/// <summary>
	/// Refunds a level's coins when gameplay was left without ending. BeginGameplay sets
	/// currentGameplayActive; if it is still true here, the summed charges go back to TotalCoins
	/// and both the sum and the flag are cleared, so a second call refunds nothing.
	/// </summary>
	private void ConsolidateAbandonCoins(){
		if (GameplayConstants.currentGameplayActive == true) {
			RALVENIXGameConstants.TotalCoins += GameplayConstants.currentLevelTotalInvestment;
			GameplayConstants.currentLevelTotalInvestment = 0;
			GameplayConstants.currentGameplayActive = false;
		}
	}

	/// <summary>
	/// Copies the row for levelNo from the parallel GameplayConstants arrays (level 1 reads element
	/// 0), parses the truck name into trkType and fills the popup texts. levelNo must be between 1
	/// and the array length, or the indexing throws.
	/// </summary>
	private void FetchValues(int levelNo){
		int index = levelNo - 1;
		currentStockUpCost = GameplayConstants.FoodInvestmentAmounts[index];
		currentInvestmentCost = GameplayConstants.InvestmentAmounts[index];
		currentInvestmentDescription = GameplayConstants.InvestmentDescriptions[index];
		currentInvestmentType = GameplayConstants.InvestmentTypes[index];
		currentMarketingCost = GameplayConstants.MarketingAmounts[index];
		currentTruckType = GameplayConstants.TruckTypes [index];
		currentUpgradeLevel = GameplayConstants.UpgradeLevels [index];

		// Enum.Parse is case-sensitive here and throws on a string that matches no TruckType name.
		trkType = (TruckType)System.Enum.Parse(typeof(TruckType), currentTruckType);

		textStockUpCost.text = currentStockUpCost.ToString();
		textInvestmentCost.text = currentInvestmentCost.ToString();
		textMarketingCost.text = currentMarketingCost.ToString ();

		FetchUpgradeDetails (trkType, currentUpgradeLevel);

		// The investment column appears only for a positive cost on a level whose type is none of
		// Regular, FoodTruck or Upgrade. For example, stock 200 and investment 150 show a total of
		// 350. Otherwise the total is the stock cost alone, and the stock values move to x 209.
		if (currentInvestmentCost > 0 && (!currentInvestmentType.Contains ("Regular") && !currentInvestmentType.Contains ("FoodTruck") && !currentInvestmentType.Contains ("Upgrade"))) {
			totalInvest.text = (currentStockUpCost + currentInvestmentCost).ToString ();	
			stockupValues.localPosition = new Vector3 (64f, -28f, 0f);
			investmentValues.gameObject.SetActive(true);
		} else {
			totalInvest.text = currentStockUpCost.ToString ();
			stockupValues.localPosition = new Vector3 (209f, -28f, 0f);
			investmentValues.gameObject.SetActive(false);

		}

		// The marketing figure is (food + marketing) raised by MarketingCoinStar3 percent, minus
		// food raised by CoinStar3 percent. With food 100, marketing 50, MarketingCoinStar3 40 and
		// CoinStar3 20: old is 150, new is 150 + 60 = 210, final is 100 + 20 = 120, and 90 is
		// shown. The int casts drop any fraction left by the division by 100f.
		int oldvalue = (GameplayConstants.FoodInvestmentAmounts [index] + GameplayConstants.MarketingAmounts [index]);
		int newvalue = (int)(oldvalue + (oldvalue * (GameplayConstants.MarketingCoinStar3 [index] / 100f)));
		int finalvalue = (int)(GameplayConstants.FoodInvestmentAmounts [index] + (GameplayConstants.FoodInvestmentAmounts [index] * (GameplayConstants.CoinStar3 [index] / 100f)));

		int percentValue = (newvalue - finalvalue);
		textMarketingPercent.text = percentValue.ToString();

		iconChanger.ChangeItems (trkType);
		
		GAHelper.LogEvent("Start Screen", "Tapped");

		GAHelper.LogRichEvent("Start Screen");

		// Analytics splits levels into areas: up to 15 is area 1, 16 to 36 is area 2, 37 to 56 is
		// area 3, and anything above 56 is area 4. ShowInvestmentPopup and BeginGameplay repeat
		// the same split.
		if(levelNo <= 15){
			GAHelper.LogEvent("Start Screen - A1","Tapped");
			GAHelper.LogEvent("Area 1 Level " + levelNo.ToString () + " - Start", "Opening Coin Balance", RALVENIXGameConstants.TotalCoins.ToString(), 1);
		}
		else if(levelNo>15 && levelNo<=36){
			GAHelper.LogEvent("Start Screen - A2","Tapped");
			GAHelper.LogEvent("Area 2 Level " + levelNo.ToString () + " - Start", "Opening Coin Balance", RALVENIXGameConstants.TotalCoins.ToString(), 1);
		}
		else if(levelNo>36 && levelNo<=56){
			GAHelper.LogEvent("Start Screen - A3","Tapped");
			GAHelper.LogEvent("Area 3 Level " + levelNo.ToString () + " - Start", "Opening Coin Balance", RALVENIXGameConstants.TotalCoins.ToString(), 1);
		}
		else{
			GAHelper.LogEvent("Start Screen - A4","Tapped");
			GAHelper.LogEvent("Area 4 Level " + levelNo.ToString () + " - Start", "Opening Coin Balance", RALVENIXGameConstants.TotalCoins.ToString(), 1);
		}
	}

	/// <summary>
	/// Rounds to a multiple of 5, going up when the remainder is 2 or more: 16 gives 15, 17 gives
	/// 20 and 24 gives 25. Negative input has a remainder of zero or below, so -7 gives -5.
	/// </summary>
	private int RoundOffPercent(int originalPercentage){
		int fives = originalPercentage / 5;
		int roundedPercent = fives * 5;
		int remainingDigit = originalPercentage % 5;
		if (remainingDigit < 2) {
			return roundedPercent;
		}
		return roundedPercent + 5;
	}

	/// <summary>
	/// Fills the upgrade popup for one of four truck types. Level 1 only sets the serving and
	/// earning texts, hides the new-items row and leaves truckUpgradeIcon as it was. Level 2 uses
	/// icon 0 and items 0 and 1. Every other level, including 0 or below, uses icon 1 and items 2
	/// and 3, so each items array needs four entries. Any other TruckType value changes nothing.
	/// </summary>
	private void FetchUpgradeDetails(TruckType truck, int truckLevel){

		switch (truck) {
		case TruckType.HotDog:
			if (truckLevel == 1) {
				upgradeServing.text = "5-8";
				upgradeEarnPotential.text = "$500-1200";
				upgradeNewItemsObject.SetActive (false);
			}
			else if (truckLevel == 2) {
				truckUpgradeIcon.sprite = burgerTruckUpgradeIcons [0];	
				upgradeServing.text = "8-9";
				upgradeEarnPotential.text = "$900-2000";
				upgradeNewItemsObject.SetActive (true);				
				upgradeNewItems [0].sprite = burgerItems [0];	
				upgradeNewItems [1].sprite = burgerItems [1];
			}
			else {
				truckUpgradeIcon.sprite = burgerTruckUpgradeIcons [1];	
				upgradeServing.text = "9-11";
				upgradeEarnPotential.text = "$1200-3000";
				upgradeNewItemsObject.SetActive (true);
				upgradeNewItems [0].sprite = burgerItems [2];
				upgradeNewItems [1].sprite = burgerItems [3];
			}
			break;
		case TruckType.IceCream:
			if (truckLevel == 1) {
				upgradeServing.text = "8-10";
				upgradeEarnPotential.text = "$1000-2400";
				upgradeNewItemsObject.SetActive (false);
			}
			else if (truckLevel == 2) {
				truckUpgradeIcon.sprite = iceCreamTruckUpgradeIcons [0];	
				upgradeServing.text = "10-11";
				upgradeEarnPotential.text = "$1200-3000";
				upgradeNewItemsObject.SetActive (true);
				upgradeNewItems [0].sprite = iceCreamItems [0];	
				upgradeNewItems [1].sprite = iceCreamItems [1];
			}
			else {
				truckUpgradeIcon.sprite = iceCreamTruckUpgradeIcons [1];	
				upgradeServing.text = "11-12";
				upgradeEarnPotential.text = "$1400-3400";
				upgradeNewItemsObject.SetActive (true);
				upgradeNewItems [0].sprite = iceCreamItems [2];
				upgradeNewItems [1].sprite = iceCreamItems [3];
			}
			break;
		case TruckType.Chinese:
			if (truckLevel == 1) {
				upgradeServing.text = "8-10";
				upgradeEarnPotential.text = "$1200-3000";
				upgradeNewItemsObject.SetActive (false);
			}
			else if (truckLevel == 2) {
				truckUpgradeIcon.sprite = chineseTruckUpgradeIcons [0];	
				upgradeServing.text = "9-11";
				upgradeEarnPotential.text = "$1500-3800";
				upgradeNewItemsObject.SetActive (true);
				upgradeNewItems [0].sprite = chineseItems [0];	
				upgradeNewItems [1].sprite = chineseItems [1];
			}
			else {
				truckUpgradeIcon.sprite = chineseTruckUpgradeIcons [1];	
				upgradeServing.text = "11-13";
				upgradeEarnPotential.text = "$1700-4000";
				upgradeNewItemsObject.SetActive (true);
				upgradeNewItems [0].sprite = chineseItems [2];
				upgradeNewItems [1].sprite = chineseItems [3];
			}
			break;
		case TruckType.Mexican:
			if (truckLevel == 1) {
				upgradeServing.text = "10-13";
				upgradeEarnPotential.text = "$1600-3800";
				upgradeNewItemsObject.SetActive (false);
			}
			else if (truckLevel == 2) {
				truckUpgradeIcon.sprite = mexicanTruckUpgradeIcons [0];	
				upgradeServing.text = "10-13";
				upgradeEarnPotential.text = "$1700-4000";
				upgradeNewItemsObject.SetActive (true);
				upgradeNewItems [0].sprite = mexicanItems [0];	
				upgradeNewItems [1].sprite = mexicanItems [1];
			}
			else {
				truckUpgradeIcon.sprite = mexicanTruckUpgradeIcons [1];	
				upgradeServing.text = "8-13";
				upgradeEarnPotential.text = "$1800-4200";
				upgradeNewItemsObject.SetActive (true);
				upgradeNewItems [0].sprite = mexicanItems [2];
				upgradeNewItems [1].sprite = mexicanItems [3];
			}
			break;
		}

	}

	void Start()
	{
		// isFromGameOver is tested first. When both flags are set, only it is cleared, and the
		// next load of this scene opens the level again through isFromGarage. The popup opens here
		// while the rest of Start still runs behind it.
		if (isFromGameOver) {
			isFromGameOver = false;
			StartLevel("Level_1_"+nextLevelNumber.ToString());
		} else if (isFromGarage) {
			isFromGarage = false;
			StartLevel ("Level_1_" + nextLevelNumber.ToString ());
		}

		coinBalance.text = ScoreManager.GetCoinBalance().ToString ();

		// A Pause scene still loaded additively is unloaded. timeScale is then set to 1 in either
		// case, so this screen starts unpaused.
		if(GetLoadedSceneByName("Pause"))
		{
			SceneManager.UnloadScene("Pause");
			Time.timeScale = 1;
		}

		Time.timeScale = 1;
		// A missing unlock key reads as 0 and is not counted.
		for (int level = 1; level < 76; level++) {
			if(PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_ISLEVELUNLOCKED+"Level_1_"+ level, 0) == 1){
				cityDrivingUnlockLevelCount ++;
				Debug.Log("cityDrivingLevelCount "+cityDrivingUnlockLevelCount);
			}
		}

		for (int level = 1; level <26 ; level++) {
			if(PlayerPrefs.GetInt(RALVENIXGameConstants.KEY_ISLEVELUNLOCKED+"Level_2_"+ level, 0) == 1){
				challengeUnlockLevelCount ++;
				Debug.Log("challengeLevelCount "+challengeUnlockLevelCount);
			}
		}

		ManageMap ();
	}

	public void FireEvent(string str){
		
		GAHelper.LogEvent("Open Store", "Source", str, 1);

	}

	/// <summary>
	/// Scrolls the map container to the highest starred level in the chosen area. Each loop
	/// overwrites the position for every starred level, so the last one found wins; with no stars,
	/// the area's base x stays. In area 1 with level 10 the highest starred, x is 2078 - 130 * 3 =
	/// 1688. If no object is named LevelSelectContainer, Find returns null and this throws.
	/// </summary>
	private void ManageMap(){
		RectTransform mapOne = GameObject.Find ("LevelSelectContainer").GetComponent<RectTransform> ();

		switch (areaSelected) {
		case 1:
			mapOne.anchoredPosition = new Vector2 (2078.2f, 66f);
			for (int i = 8; i < 15; i++) {
				if (ScoreManager.GetStarsFor (i) > 0) {
					mapOne.anchoredPosition = new Vector2 (2078.0f - 130 * (i-7), 66f);
				}
			}
			break;
		case 2:
			mapOne.anchoredPosition = new Vector2 (1490f, 66f);
			for (int i = 15; i < 35; i++) {
				if (ScoreManager.GetStarsFor (i) > 0) {
					mapOne.anchoredPosition = new Vector2 (1490f - 100 * (i-16), 66f);
				}
			}
			break;
		case 3:
			mapOne.anchoredPosition = new Vector2 (72f, 66f);
			for (int i = 35; i <= 52; i++) {
				if (ScoreManager.GetStarsFor (i) > 0) {
					mapOne.anchoredPosition = new Vector2 (72f - 100 * (i-36), 66f);
				}
			}
			break;
		case 4:
			mapOne.anchoredPosition = new Vector2 (-835f, 66f);
			for (int i = 53; i <= 70; i++) {
				if (ScoreManager.GetStarsFor (i) > 0) {
					mapOne.anchoredPosition = new Vector2 (-835f - 100 * (i-52), 66f);
				}
			}
			// A star on any level from 71 to 75 replaces the position from the loop above with the
			// fixed x of -1974.
			for (int i = 71; i <= 75; i++) {
				if (ScoreManager.GetStarsFor (i) > 0) {
					mapOne.anchoredPosition = new Vector2 (-1974.0f, 66f);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Scans only the scenes loaded right now and compares names exactly.
	/// </summary>
	public bool GetLoadedSceneByName(string name)
	{
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			if (SceneManager.GetSceneAt( i ).name == name)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Wraps the whole texture found at the given Resources path in a sprite at 100 pixels per
	/// unit. If nothing loads as a Texture2D, texture is null and reading its width throws.
	/// </summary>
	private Sprite GetSpriteFromResources(string name){
		Texture2D texture = Resources.Load(name) as Texture2D;
		Sprite sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (texture.width / 2, texture.height / 2), 100f);
		return sprite;
	}

	/// <summary>
	/// Previews pending charges in the shown balance. hasInvested subtracts stock and investment;
	/// otherwise isStockedUp subtracts stock only. With 500 coins, stock 200, investment 100 and
	/// hasInvested set, 200 is shown. A result below 0 shows 0.
	/// </summary>
	void Update(){

		if (hasInvested == true) {
			coinBalance.text = (Mathf.Clamp ((float)(ScoreManager.GetCoinBalance () - currentStockUpCost - currentInvestmentCost), 0f, 100000000f)).ToString ();
			
		} else if (isStockedUp == true) {
			coinBalance.text = (Mathf.Clamp ((float)(ScoreManager.GetCoinBalance () - currentStockUpCost), 0f, 100000000f)).ToString ();
		} else {
			coinBalance.text = (Mathf.Clamp ((float)(ScoreManager.GetCoinBalance ()), 0f, 100000000f)).ToString ();
		}


		// Unity reports the Android back button as Escape, so it also closes popups one at a time
		// through BackButton.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			BackButton ();
		}
	}

	/// <summary>
	/// Pays the cost shown in the upgrade popup, raises the current truck one level, stores that
	/// level in the field for its type, and moves on to stock-up. The affordability test reads
	/// TotalCoins, while the charge subtracts from ScoreManager.GetCoinBalance. Without enough
	/// coins, the shortfall is logged under the open popup's name and the video offer appears.
	/// </summary>
	public void UpgradeTruck(){
		if (RALVENIXGameConstants.TotalCoins >= currentInvestmentCost) {
			RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance () - currentInvestmentCost;
			// The level rises by exactly one, not to currentUpgradeLevel. A level-1 truck on a
			// level that calls for 3 becomes level 2.
			GameplayConstants.currentLevelTruck = new Truck (GameplayConstants.currentLevelTruck.truckType, GameplayConstants.currentLevelTruck.truckUpgradeLevel+ 1);
			if (GameplayConstants.currentLevelTruck.truckType == TruckType.HotDog) {
				GameplayConstants.HotDogTruckLevel = GameplayConstants.currentLevelTruck.truckUpgradeLevel;
			} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.IceCream) {
				GameplayConstants.IceCreamTruckLevel = GameplayConstants.currentLevelTruck.truckUpgradeLevel;
			} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.Chinese) {
				GameplayConstants.ChineseTruckLevel = GameplayConstants.currentLevelTruck.truckUpgradeLevel;
			} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.Mexican) {
				GameplayConstants.MexicanTruckLevel = GameplayConstants.currentLevelTruck.truckUpgradeLevel;
			}
			ShowStockUpPopup();
		} else {

			// With none of the three popups open, nothing is logged, but the video offer still
			// appears.
			if (!marketingPopup.activeSelf && !stockPopup.activeSelf && !investmentPopup.activeSelf) {

			} else if (marketingPopup.activeSelf) {

				GAHelper.LogEvent("No Enough Coins - Shown", "Marketing", "Level " + RALVENIXGameConstants.startLevelNo, 1);

			} else if (investmentPopup.activeSelf) {

				GAHelper.LogEvent("No Enough Coins - Shown", "Investment", "Level " + RALVENIXGameConstants.startLevelNo, 1);

			} else if (stockPopup.activeSelf) {

				GAHelper.LogEvent("No Enough Coins - Shown", "Stock Up", "Level " + RALVENIXGameConstants.startLevelNo, 1);
			}

			watchVideoPopup.SetActive (true);
		}
	}

	/// <summary>
	/// Decides how an Upgrade level begins. If the current truck already has the type trkType
	/// names, or an owned truck of that type can be switched in (Cars entries 0 to 3 are checked
	/// for HotDog, IceCream, Chinese and Mexican), the upgrade popup shows only when
	/// currentUpgradeLevel is above that truck's level; otherwise stock-up follows. If no truck of
	/// that type is owned, the player goes to Garage with changedTruck set.
	/// </summary>
	private void TruckUpgradePopup(){
		levelBrief.DisplayTexts (RALVENIXGameConstants.startLevelNo);

		if (GameplayConstants.currentLevelTruck.truckType == trkType) {
		
			if (currentUpgradeLevel > GameplayConstants.currentLevelTruck.truckUpgradeLevel) {
				textUpgradeCost.text = currentInvestmentCost.ToString ();
				upgradePopup.SetActive (true);
			} else {
				ShowStockUpPopup ();
			}
		} else {
		
			// Switching stores both the CurrentCar preference and a new currentLevelTruck at the
			// level saved for that type. The upgrade check below therefore compares against the
			// switched-in truck.
			if (trkType == TruckType.HotDog && CarProperties._instance.Cars [0]._IsCarUnlocked == true) {
				PlayerPrefs.SetString ("CurrentCar", "Burger_Truck");
				GameplayConstants.currentLevelTruck = new Truck (TruckType.HotDog, GameplayConstants.HotDogTruckLevel);
				
				if (currentUpgradeLevel > GameplayConstants.currentLevelTruck.truckUpgradeLevel) {
					textUpgradeCost.text = currentInvestmentCost.ToString ();
					upgradePopup.SetActive (true);
				} else {
					ShowStockUpPopup ();
				}
			} else if (trkType == TruckType.IceCream && CarProperties._instance.Cars [1]._IsCarUnlocked == true) {
				PlayerPrefs.SetString ("CurrentCar", "IceCream_Truck");
				GameplayConstants.currentLevelTruck = new Truck (TruckType.IceCream, GameplayConstants.IceCreamTruckLevel);
			
				if (currentUpgradeLevel > GameplayConstants.currentLevelTruck.truckUpgradeLevel) {
					textUpgradeCost.text = currentInvestmentCost.ToString ();
					upgradePopup.SetActive (true);
				} else {
					ShowStockUpPopup ();
				}
			} else if (trkType == TruckType.Chinese && CarProperties._instance.Cars [2]._IsCarUnlocked == true) {
				PlayerPrefs.SetString ("CurrentCar", "Chinese_Truck");
				GameplayConstants.currentLevelTruck = new Truck (TruckType.Chinese, GameplayConstants.ChineseTruckLevel);
			
				if (currentUpgradeLevel > GameplayConstants.currentLevelTruck.truckUpgradeLevel) {
					textUpgradeCost.text = currentInvestmentCost.ToString ();
					upgradePopup.SetActive (true);
				} else {
					ShowStockUpPopup ();
				}
			} else if (trkType == TruckType.Mexican && CarProperties._instance.Cars [3]._IsCarUnlocked == true) {
				PlayerPrefs.SetString ("CurrentCar", "Mexican_Truck");
				GameplayConstants.currentLevelTruck = new Truck (TruckType.Mexican, GameplayConstants.MexicanTruckLevel);
			
				if (currentUpgradeLevel > GameplayConstants.currentLevelTruck.truckUpgradeLevel) {
					textUpgradeCost.text = currentInvestmentCost.ToString ();
					upgradePopup.SetActive (true);
				} else {
					ShowStockUpPopup ();
				}
			} else {
			
				changedTruck = trkType;
				SceneManager.LoadScene ("Garage");
			}
		}	
	}

	/// <summary>
	/// Handles FoodTruck levels. A current truck of the matching type goes straight to stock-up. An
	/// owned truck of the level's type only updates the CurrentCar preference before stock-up, and
	/// BeginGameplay rebuilds currentLevelTruck later. Otherwise the purchase popup is filled for
	/// the missing truck and shown.
	/// </summary>
	private void PurchaseTruckPopup(){
		if (GameplayConstants.currentLevelTruck.truckType != trkType) {

			if(trkType == TruckType.HotDog && CarProperties._instance.Cars[0]._IsCarUnlocked == true){
				PlayerPrefs.SetString ("CurrentCar", "Burger_Truck");
				ShowStockUpPopup ();
				return;
			}

			if(trkType == TruckType.IceCream && CarProperties._instance.Cars[1]._IsCarUnlocked == true){
				PlayerPrefs.SetString ("CurrentCar", "IceCream_Truck");
				ShowStockUpPopup ();
				return;
			}

			if(trkType == TruckType.Chinese && CarProperties._instance.Cars[2]._IsCarUnlocked == true){
				PlayerPrefs.SetString ("CurrentCar", "Chinese_Truck");
				ShowStockUpPopup ();
				return;
			}

			if(trkType == TruckType.Mexican && CarProperties._instance.Cars[3]._IsCarUnlocked == true){
				PlayerPrefs.SetString ("CurrentCar", "Mexican_Truck");
				ShowStockUpPopup ();
				return;
			}

			// HotDog has no branch here, so for it the popup keeps whatever name, text and icon it
			// last held.
			if (trkType == TruckType.IceCream) {
				levelBrief.newTruckName.text = "The Kream Kart";
				levelBrief.newTruckText.text = "Wow, The Kream Kart is now available! Let's purchase it!";
				newTruckIcon.sprite = defaultTrucks[1];
			} else if (trkType == TruckType.Chinese) {
				levelBrief.newTruckName.text = "The Noodle Wheel";
				levelBrief.newTruckText.text = "Yippiee! The Noodle Wheel is now available! Let's make this purchase!";
				newTruckIcon.sprite = defaultTrucks[2];
			} else if (trkType == TruckType.Mexican) {
				levelBrief.newTruckName.text = "TheTex-Mex Wagon";
				levelBrief.newTruckText.text = "The Tex-Mex Wagon is now available! Let's go ahead and purchase it!";
				newTruckIcon.sprite = defaultTrucks[3];
			}
			truckPurchasePopup.SetActive (true);

		} else {
			ShowStockUpPopup ();	 
		}
	}


	/// <summary>
	/// Purchase popup button handler. changedTruck stays set to the level's type while Garage
	/// loads.
	/// </summary>
	public void PurchaseTruck(){
		changedTruck = trkType;
		SceneManager.LoadScene("Garage");
	}

	/// <summary>
	/// Leaves the stock-up popup as the only one open among the five it manages and sets the
	/// investment icon. The upsell and watch-video popups are left as they are.
	/// </summary>
	private void ShowStockUpPopup(){

		levelBrief.DisplayTexts (RALVENIXGameConstants.startLevelNo);
		levelNoText.text = "Level " + RALVENIXGameConstants.startLevelNo.ToString ();

		stockPopup.SetActive (true);
		investmentPopup.SetActive(false);
		truckPurchasePopup.SetActive (false);
		upgradePopup.SetActive (false);
		marketingPopup.SetActive(false);

		ShowIcon(currentInvestmentType);
	}

	/// <summary>
	/// Opens the upsell popup with the picture and line for the given level. On levels 4, 8, 19,
	/// 23, 39, 44, 59 and 63, the popup closes again and marketing opens instead when trkType is
	/// HotDog and the named truck's health is above 3 or 4. Levels 14, 34 and 52 never skip. An
	/// unlisted level shows the popup with the previous sprite and text.
	/// </summary>
	public void ShowUpSellPopup(int thisLevel){
		upsellPopup.SetActive (true);

		if (thisLevel == 4) {
			upsellTruckIcon.sprite = burgerTruckUpgradeIcons [0];
			textUpsellTruckName.text =  "With an upgrade, we'll soon be serving Sandwiches & Coffee!";

			if (trkType == TruckType.HotDog && GameplayConstants.HotDogTruckHealth > 3) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}
		} else if (thisLevel == 8) {
			upsellTruckIcon.sprite = burgerTruckUpgradeIcons [1];		
			textUpsellTruckName.text =  "Wohoo, we’re close to upgrading The Burger Shack!";

			if (trkType == TruckType.HotDog && GameplayConstants.HotDogTruckHealth > 4) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}
		} else if (thisLevel == 14) {
			upsellTruckIcon.sprite = defaultTrucks[1];		
			textUpsellTruckName.text =  "Gear up to unlock The Kream Kart, we're really close!";
		} else if (thisLevel == 19) {
			upsellTruckIcon.sprite = iceCreamTruckUpgradeIcons [0];		
			textUpsellTruckName.text =  "The Kream Kart upgrade is just a few steps away!";

			if (trkType == TruckType.HotDog && GameplayConstants.IceCreamTruckHealth > 3) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}
		} else if (thisLevel == 23) {
			upsellTruckIcon.sprite = iceCreamTruckUpgradeIcons [1];		
			textUpsellTruckName.text =  "After an upgrade, we'll be serving Sundaes & Chocochip icecream.";

			if (trkType == TruckType.HotDog && GameplayConstants.IceCreamTruckHealth > 4) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}
		} else if (thisLevel == 34) {
			upsellTruckIcon.sprite = defaultTrucks[2];		
			textUpsellTruckName.text =  "Wow, we are very close to unlocking The Noodle Wheel now!";
		} else if (thisLevel == 39) {
			upsellTruckIcon.sprite = chineseTruckUpgradeIcons [0];		
			textUpsellTruckName.text =  "We're moments away from upgrading The Noodle Wheel.";

			if (trkType == TruckType.HotDog && GameplayConstants.ChineseTruckHealth > 3) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}
		} else if (thisLevel == 44) {
			upsellTruckIcon.sprite = chineseTruckUpgradeIcons [1];		
			textUpsellTruckName.text =  "With a upgrade, we'll soon be serving Rice & Noodle!";

			if (trkType == TruckType.HotDog && GameplayConstants.ChineseTruckHealth > 4) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}
		} else if (thisLevel == 52) {
			upsellTruckIcon.sprite = defaultTrucks[3];		
			textUpsellTruckName.text =  "Superb. The Tex-Mex Wagon is almost ready to be unlocked.";
		} else if (thisLevel == 59) {
			upsellTruckIcon.sprite = mexicanTruckUpgradeIcons [0];		
			textUpsellTruckName.text =  "We'll be able to upgrade The Tex-Mex Wagon soon!";

			if (trkType == TruckType.HotDog && GameplayConstants.MexicanTruckHealth > 3) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}
		} else if (thisLevel == 63) {
			upsellTruckIcon.sprite = mexicanTruckUpgradeIcons [1];		
			textUpsellTruckName.text =  "Serve new food items! An upgrade is making its way.";

			if (trkType == TruckType.HotDog && GameplayConstants.MexicanTruckHealth > 4) {
				upsellPopup.SetActive (false);
				ShowMarketingPopup ();
			}	
		}
	}

	/// <summary>
	/// Handles confirming stock-up. On a first play (play count 0 or less), TotalCoins must cover
	/// the stock cost; the stock preview is then set and the flow routes on. A replay skips the
	/// coin check and goes straight to marketing.
	/// </summary>
	public void ShowInvestmentPopup(){
		if (GameplayConstants.GetPlayCount (RALVENIXGameConstants.startLevelNo) <= 0) {
			if (RALVENIXGameConstants.TotalCoins >= currentStockUpCost) {
				isStockedUp = true;
				AudioManager.aud.PlayFX (AudioManager.aud.investmentFX);	
				if(RALVENIXGameConstants.startLevelNo <= 15){
					GAHelper.LogEvent("Area 1 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Stock & Inv", "Tapped");
				}
				else if(RALVENIXGameConstants.startLevelNo>15 && RALVENIXGameConstants.startLevelNo<=36){
					GAHelper.LogEvent("Area 2 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Stock & Inv", "Tapped");
				}
				else if(RALVENIXGameConstants.startLevelNo>36 && RALVENIXGameConstants.startLevelNo<=56){
					GAHelper.LogEvent("Area 3 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Stock & Inv", "Tapped");
				}
				else{
					GAHelper.LogEvent("Area 4 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Stock & Inv", "Tapped");
				}

				//upsell check
				if (RALVENIXGameConstants.startLevelNo == 1 || currentInvestmentType.Contains ("Regular") || currentInvestmentType.Contains ("FoodTruck") || currentInvestmentType.Contains ("Upgrade")) {
					//cannot upsell
			
					if (currentInvestmentType.Contains ("Regular") || currentInvestmentType.Contains ("Upgrade")) {
						// On these five levels, Regular and Upgrade types open the upsell popup.
						// Level 1 and FoodTruck types always go on to marketing.
						if (RALVENIXGameConstants.startLevelNo == 4 || RALVENIXGameConstants.startLevelNo == 8 || RALVENIXGameConstants.startLevelNo == 14 || RALVENIXGameConstants.startLevelNo == 34 || RALVENIXGameConstants.startLevelNo == 52) {
							ShowUpSellPopup (RALVENIXGameConstants.startLevelNo);
							return;
						}
					}
					ShowMarketingPopup ();

					return;
				}
			
				// Investable types close the open popups and log the separate investment step
				// before marketing.
				stockPopup.SetActive (false);
				investmentPopup.SetActive (false);
				marketingPopup.SetActive (false);
				if(RALVENIXGameConstants.startLevelNo <= 15){
					GAHelper.LogEvent("Area 1 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Inv", "Tapped");
				}
				else if(RALVENIXGameConstants.startLevelNo>15 && RALVENIXGameConstants.startLevelNo<=36){
					GAHelper.LogEvent("Area 2 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Inv", "Tapped");
				}
				else if(RALVENIXGameConstants.startLevelNo>36 && RALVENIXGameConstants.startLevelNo<=56){
					GAHelper.LogEvent("Area 3 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Inv", "Tapped");
				}
				else{
					GAHelper.LogEvent("Area 4 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Inv", "Tapped");
				}

				ShowMarketingPopup ();
			} else {
				
				// The shortfall event names the popup that was open.
				if (!marketingPopup.activeSelf && !stockPopup.activeSelf && !investmentPopup.activeSelf) {
				} else if (marketingPopup.activeSelf) {
					
					GAHelper.LogEvent("No Enough Coins - Shown", "Marketing", "Level " + RALVENIXGameConstants.startLevelNo, 1);
					
				} else if (investmentPopup.activeSelf) {
					
					GAHelper.LogEvent("No Enough Coins - Shown", "Investment", "Level " + RALVENIXGameConstants.startLevelNo, 1);
					
				} else if (stockPopup.activeSelf) {
					
					GAHelper.LogEvent("No Enough Coins - Shown", "Stock Up", "Level " + RALVENIXGameConstants.startLevelNo, 1);
				}

				watchVideoPopup.SetActive (true);
			}
		} else {
			isStockedUp = true;
			AudioManager.aud.PlayFX (AudioManager.aud.investmentFX);	
			ShowMarketingPopup ();
		}
	}

	/// <summary>
	/// Opens the marketing step, or starts gameplay without marketing when the marketing cost is 0.
	/// For investable types, the wallet left after stock-up must cover the investment cost. On a
	/// first play of any level but 1, that sets hasInvested. Regular, FoodTruck and Upgrade types
	/// open the popup with no coin check, and anything else falls to the video offer.
	/// </summary>
	public void ShowMarketingPopup(){
		if (currentMarketingCost > 0) {
			int investment = 0;
			int walletBalance = 0;
			if (GameplayConstants.GetPlayCount (RALVENIXGameConstants.startLevelNo) <= 0) {
				// On a first play, the wallet is TotalCoins minus stock. With 400 coins, stock 200
				// and investment 250, that leaves 200, which is below 250, so the video offer
				// appears.
				walletBalance = RALVENIXGameConstants.TotalCoins - currentStockUpCost;
				investment = !currentInvestmentType.Contains ("Regular") && !currentInvestmentType.Contains ("FoodTruck") && !currentInvestmentType.Contains ("Upgrade") ? currentInvestmentCost : 0;
			} else {
				walletBalance = RALVENIXGameConstants.TotalCoins;
				investment = 0;
			}

			if (walletBalance >= currentInvestmentCost && !currentInvestmentType.Contains ("Regular") && !currentInvestmentType.Contains ("FoodTruck") && !currentInvestmentType.Contains ("Upgrade")) {
				if (RALVENIXGameConstants.startLevelNo == 1 || currentInvestmentType.Contains ("Regular") || currentInvestmentType.Contains ("FoodTruck") || currentInvestmentType.Contains ("Upgrade")) {
					//free level, no investment amount
					hasInvested = false;
				} else {
					if (GameplayConstants.GetPlayCount (RALVENIXGameConstants.startLevelNo) <= 0) {
						hasInvested = true;

					}
					AudioManager.aud.PlayFX (AudioManager.aud.investmentFX);	
				}
			
				stockPopup.SetActive (false);
				investmentPopup.SetActive (false);
				upsellPopup.SetActive (false);
				marketingPopup.SetActive (true);
			} else if (currentInvestmentType.Contains ("Regular") || currentInvestmentType.Contains ("FoodTruck") || currentInvestmentType.Contains ("Upgrade")) {
				hasInvested = false;
				stockPopup.SetActive (false);
				investmentPopup.SetActive (false);
				marketingPopup.SetActive (true);
			} else {
				watchVideoPopup.SetActive (true);
			}
			// This sound plays on every path with a marketing cost, including the video offer.
			AudioManager.aud.PlayFX (AudioManager.aud.investmentFX);	

		} else {
			BeginGameplay (false);
		}
	}

	/// <summary>
	/// Charges the level and launches it; isMarketing says whether marketing was bought. It first
	/// zeroes the refundable total. Only when marketing was chosen does it check the wallet left
	/// after first-play stock and investment against the marketing cost. For example, 1000 coins
	/// minus stock 200 and investment 100 leaves 700, enough for marketing 150. Failing the check
	/// shows the video offer and charges nothing.
	/// </summary>
	public void BeginGameplay(bool isMarketing ){

		GameplayConstants.currentLevelTotalInvestment = 0;
		if(RALVENIXGameConstants.startLevelNo <= 15){
			GAHelper.LogEvent("Area 1 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Marketing", "Action",isMarketing?"Invest":"Later");
		}
		else if(RALVENIXGameConstants.startLevelNo>15 && RALVENIXGameConstants.startLevelNo<=36){
			GAHelper.LogEvent("Area 2 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Marketing", "Action",isMarketing?"Invest":"Later");
		}
		else if(RALVENIXGameConstants.startLevelNo>36 && RALVENIXGameConstants.startLevelNo<=56){
			GAHelper.LogEvent("Area 3 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Marketing", "Action",isMarketing?"Invest":"Later");
		}
		else{
			GAHelper.LogEvent("Area 4 Level " + RALVENIXGameConstants.startLevelNo.ToString () + " - Marketing", "Action",isMarketing?"Invest":"Later");
		}

		int investment = 0;
		int walletBalance = 0;

		if (GameplayConstants.GetPlayCount (RALVENIXGameConstants.startLevelNo) <= 0) {
			investment = !currentInvestmentType.Contains ("Regular") && !currentInvestmentType.Contains ("FoodTruck") && !currentInvestmentType.Contains ("Upgrade") ? currentInvestmentCost : 0;
			walletBalance = RALVENIXGameConstants.TotalCoins - currentStockUpCost - investment;
		} else {
			walletBalance = RALVENIXGameConstants.TotalCoins;
			investment = 0;
		}

		if ((walletBalance >= currentMarketingCost && isMarketing == true) || isMarketing == false) {
			// Sets the CurrentCar preference and picks the stored level for the level's truck
			// type. On Upgrade levels, a stored level below currentUpgradeLevel is raised to it.
			// last*Level records this level number for that truck type.
			int truckLevel = 0;

			if (trkType == TruckType.Chinese) {
				PlayerPrefs.SetString ("CurrentCar", "Chinese_Truck");
				truckLevel = GameplayConstants.ChineseTruckLevel;
				if (currentInvestmentType.Contains ("Upgrade") && GameplayConstants.ChineseTruckLevel < currentUpgradeLevel) {
					truckLevel = currentUpgradeLevel;
					GameplayConstants.ChineseTruckLevel = truckLevel;
				}
				GameplayConstants.lastChineseLevel = RALVENIXGameConstants.startLevelNo;
			} else if (trkType == TruckType.HotDog) {
				PlayerPrefs.SetString ("CurrentCar", "Burger_Truck");
				truckLevel = GameplayConstants.HotDogTruckLevel;
				if (currentInvestmentType.Contains ("Upgrade") && GameplayConstants.HotDogTruckLevel < currentUpgradeLevel) {	
					truckLevel = currentUpgradeLevel;
					GameplayConstants.HotDogTruckLevel = truckLevel;
				}
				GameplayConstants.lastBurgerLevel = RALVENIXGameConstants.startLevelNo;
			} else if (trkType == TruckType.IceCream) {
				PlayerPrefs.SetString ("CurrentCar", "IceCream_Truck");
				truckLevel = GameplayConstants.IceCreamTruckLevel;
				if (currentInvestmentType.Contains ("Upgrade") && GameplayConstants.IceCreamTruckLevel < currentUpgradeLevel) {	
					truckLevel = currentUpgradeLevel;
					GameplayConstants.IceCreamTruckLevel = truckLevel;
				}
				GameplayConstants.lastIceCreamLevel = RALVENIXGameConstants.startLevelNo;
			} else if (trkType == TruckType.Mexican) {
				PlayerPrefs.SetString ("CurrentCar", "Mexican_Truck");
				truckLevel = GameplayConstants.MexicanTruckLevel;
				if (currentInvestmentType.Contains ("Upgrade") && GameplayConstants.MexicanTruckLevel < currentUpgradeLevel) {	
					truckLevel = currentUpgradeLevel;
					GameplayConstants.MexicanTruckLevel = truckLevel;
				}
				GameplayConstants.lastMexicanLevel = RALVENIXGameConstants.startLevelNo;
			}
			// A trkType outside the four handled types gets a Truck of level 0.
			Truck truck = new Truck (trkType, truckLevel);
			GameplayConstants.currentLevelTruck = truck;

			// Investment is charged only on levels other than 1 that are not "Regular",
			// "FoodTruck" or "Upgrade" levels. Coins are taken, and added to the refundable
			// total, on a first play only.
			if (RALVENIXGameConstants.startLevelNo != 1 && !currentInvestmentType.Contains ("Regular") && !currentInvestmentType.Contains ("FoodTruck") && !currentInvestmentType.Contains ("Upgrade")) {
				if(GameplayConstants.GetPlayCount(RALVENIXGameConstants.startLevelNo) <= 0) {
					RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance () - currentInvestmentCost;
					GameplayConstants.currentLevelTotalInvestment += currentInvestmentCost;
				}
			}
		
			isStockedUp = false;
			hasInvested = false;
			// Each TotalCoins write starts from ScoreManager.GetCoinBalance, so the stock and
			// marketing charges here depend on the order of these lines. Stock, like investment,
			// is charged on a first play only.
			if (GameplayConstants.GetPlayCount (RALVENIXGameConstants.startLevelNo) <= 0) {
				RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance () - currentStockUpCost;
				GameplayConstants.currentLevelTotalInvestment += currentStockUpCost;
			}
			GameplayConstants.isMarketingDone = isMarketing;
			// With marketing on a first play of an investable level, currentLevelTotalInvestment
			// ends as investment + stock + marketing, for example 100 + 200 + 150 = 450. Awake
			// refunds that sum if play is abandoned.
			if (isMarketing) {
				AudioManager.aud.PlayFX (AudioManager.aud.investmentFX);	
				RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance () - currentMarketingCost;
				GameplayConstants.currentLevelTotalInvestment += currentMarketingCost;
				// CoinCount and MarketCoinCount add the listed costs on every call, whether it is
				// a first play or a replay.
				RALVENIXGameConstants.CoinCount += currentStockUpCost + currentInvestmentCost + currentMarketingCost;
				RALVENIXGameConstants.MarketCoinCount += currentMarketingCost;
			} else {
				RALVENIXGameConstants.CoinCount += currentStockUpCost + currentInvestmentCost;
			}

			// SmartSpend covers totals from 60000 to 99999 and SwiftSpend 100000 upward, so one
			// call unlocks at most one of the two. MarketGenius needs 20000 marketing coins.
			if (RALVENIXGameConstants.CoinCount >= 60000 && RALVENIXGameConstants.CoinCount < 100000) {

				GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ach_SmartSpend);

			} else if (RALVENIXGameConstants.CoinCount >= 100000) {

				GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ach_SwiftSpend);
			}

			if (RALVENIXGameConstants.MarketCoinCount >= 20000) {
				GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ach_MarketGenius);
			}

			FoodOrdersLoader.dynamicData.LoadValues();
			// This flag keeps the charges refundable through ConsolidateAbandonCoins. The Loading
			// scene is added over this one while StartSceneCo waits with the name StartLevel
			// stored.
			GameplayConstants.currentGameplayActive = true;
			SceneManager.LoadScene("Loading", LoadSceneMode.Additive);
			RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
			StartCoroutine("StartSceneCo", currentLevelName);
		} else {
			watchVideoPopup.SetActive (true);	
		}
	}

	/// <summary>
	/// Entry point for a level button; levelNo is a scene name such as Level_1_12. The regex splits
	/// it into letters, digits, letters and digits; for Level_1_12 those are Level_, 1, _ and 12,
	/// so startLevelNo becomes 12. A name without a second number leaves Number2 empty, and
	/// Convert.ToInt32 throws FormatException.
	/// </summary>
	public void StartLevel(string levelNo)
	{
		currentLevelName = levelNo;
		RALVENIXGameConstants.reviveCounter = 0;
		print ("Level number "+levelNo);

		print("added loading scene");


		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<Alpha_1>[a-zA-Z_]*)(?<Numeric_1>[0-9]*)(?<Alpha_2>[a-zA-Z_]*)(?<Numeric_2>[0-9]*)");

		System.Text.RegularExpressions.Match m = regex.Match(levelNo);

		string Alpha1 = m.Groups["Alpha_1"].Value;
		string Number1 = m.Groups["Numeric_1"].Value;
		string Alpha2 = m.Groups["Alpha_2"].Value;
		string Number2 = m.Groups["Numeric_2"].Value;

		RALVENIXGameConstants.startLevelNo = System.Convert.ToInt32(Number2);
		FetchValues (RALVENIXGameConstants.startLevelNo);

		// FetchValues must run before this choice, because it sets currentInvestmentType and
		// trkType. FoodTruck is tested before Upgrade, so a type containing both takes the
		// purchase path.
		if (currentInvestmentType.Contains ("FoodTruck")) {
			PurchaseTruckPopup ();
		} else if (currentInvestmentType.Contains ("Upgrade")) {
			TruckUpgradePopup ();
		} else {
			
			ShowStockUpPopup ();
		}

	}


	/// <summary>
	/// After a 0.1-second wait, loads roadsigns in single mode, which unloads every open scene
	/// including this one, then requests the level scene as an additive load on top of it.
	/// </summary>
	IEnumerator StartSceneCo(string levelno)
	{
		int tempRandomLevel = UnityEngine.Random.Range (0, 1);
		yield return new WaitForSeconds(0.1f);

		if (levelno == "Level_1_3" || levelno == "Level_1_5" || levelno == "Level_1_6" || levelno == "Level_1_7" || levelno == "Level_1_10" || levelno == "Level_1_11" || levelno == "Level_1_13" || levelno == "Level_1_15" || levelno == "Level_1_16" || levelno == "Level_1_20" || levelno == "Level_1_23" || levelno == "Level_1_24" || levelno == "Level_1_25" || levelno == "Level_1_28" || levelno == "Level_1_29" || levelno == "Level_1_31" || levelno == "Level_1_32" || levelno == "Level_1_34" || levelno == "Level_1_38" || levelno == "Level_1_39") {
			if (tempRandomLevel == 0)
				SceneManager.LoadScene ("roadsigns");
			else
				SceneManager.LoadScene ("roadsigns");
		} else {
			SceneManager.LoadScene ("roadsigns");
		}
		// Levels above 40 reuse earlier scenes through GetLevelNumber. Up to 40, the given name is
		// loaded as it is.
		if (RALVENIXGameConstants.startLevelNo > 40) {			
			SceneManager.LoadScene (GetLevelNumber (), LoadSceneMode.Additive);
		} else {
			SceneManager.LoadScene (levelno, LoadSceneMode.Additive);
		}
	
	}

	/// <summary>
	/// Maps each level from 41 to 75 onto an earlier scene; for example, 54 loads Level_1_5 and 64
	/// loads Level_1_40. Numbers outside the table keep Level_1_ plus their own number. Every scene
	/// from 5 to 40 except 11 is a target exactly once.
	/// </summary>
	private string GetLevelNumber(){
		string levelScene="Level_1_"+ RALVENIXGameConstants.startLevelNo;

		if (RALVENIXGameConstants.startLevelNo == 54) {
			levelScene = "Level_1_5";
		} else if (RALVENIXGameConstants.startLevelNo == 44) {
			levelScene = "Level_1_6";
		} else if (RALVENIXGameConstants.startLevelNo == 46) {
			levelScene = "Level_1_7";
		} else if (RALVENIXGameConstants.startLevelNo == 52) {
			levelScene = "Level_1_8";
		} else if (RALVENIXGameConstants.startLevelNo == 51) {
			levelScene = "Level_1_9";
		} else if (RALVENIXGameConstants.startLevelNo == 45) {
			levelScene = "Level_1_10";
		} else if (RALVENIXGameConstants.startLevelNo == 62) {
			levelScene = "Level_1_12";
		} else if (RALVENIXGameConstants.startLevelNo == 66) {
			levelScene = "Level_1_13";
		} else if (RALVENIXGameConstants.startLevelNo == 42) {
			levelScene = "Level_1_14";
		} else if (RALVENIXGameConstants.startLevelNo == 48) {
			levelScene = "Level_1_15";
		} else if (RALVENIXGameConstants.startLevelNo == 61) {
			levelScene = "Level_1_16";
		} else if (RALVENIXGameConstants.startLevelNo == 57) {
			levelScene = "Level_1_17";
		} else if (RALVENIXGameConstants.startLevelNo == 67) {
			levelScene = "Level_1_18";
		} else if (RALVENIXGameConstants.startLevelNo == 47) {
			levelScene = "Level_1_19";
		} else if (RALVENIXGameConstants.startLevelNo == 43) {
			levelScene = "Level_1_20";
		} else if (RALVENIXGameConstants.startLevelNo == 41) {
			levelScene = "Level_1_21";
		} else if (RALVENIXGameConstants.startLevelNo == 55) {
			levelScene = "Level_1_22";
		} else if (RALVENIXGameConstants.startLevelNo == 65) {
			levelScene = "Level_1_23";
		} else if (RALVENIXGameConstants.startLevelNo == 63) {
			levelScene = "Level_1_24";
		} else if (RALVENIXGameConstants.startLevelNo == 53) {
			levelScene = "Level_1_25";
		} else if (RALVENIXGameConstants.startLevelNo == 49) {
			levelScene = "Level_1_26";
		} else if (RALVENIXGameConstants.startLevelNo == 72) {
			levelScene = "Level_1_27";
		} else if (RALVENIXGameConstants.startLevelNo == 68) {
			levelScene = "Level_1_28";
		} else if (RALVENIXGameConstants.startLevelNo == 58) {
			levelScene = "Level_1_29";
		} else if (RALVENIXGameConstants.startLevelNo == 70) {
			levelScene = "Level_1_30";
		} else if (RALVENIXGameConstants.startLevelNo == 74) {
			levelScene = "Level_1_31";
		} else if (RALVENIXGameConstants.startLevelNo == 50) {
			levelScene = "Level_1_32";
		} else if (RALVENIXGameConstants.startLevelNo == 73) {
			levelScene = "Level_1_33";
		} else if (RALVENIXGameConstants.startLevelNo == 71) {
			levelScene = "Level_1_34";
		} else if (RALVENIXGameConstants.startLevelNo == 56) {
			levelScene = "Level_1_35";
		} else if (RALVENIXGameConstants.startLevelNo == 60) {
			levelScene = "Level_1_36";
		} else if (RALVENIXGameConstants.startLevelNo == 75) {
			levelScene = "Level_1_37";
		} else if (RALVENIXGameConstants.startLevelNo == 69) {
			levelScene = "Level_1_38";
		} else if (RALVENIXGameConstants.startLevelNo == 59) {
			levelScene = "Level_1_39";
		} else if (RALVENIXGameConstants.startLevelNo == 64) {
			levelScene = "Level_1_40";
		}
		return levelScene;
	}

	/// <summary>
	/// Unlike BeginGameplay, this charges nothing, builds no truck and leaves currentGameplayActive
	/// as it is.
	/// </summary>
	public void LevelCarUnlockedPanelPopup()
	{
		// Starts the level that StartLevel chose.
		SceneManager.LoadScene("Loading", LoadSceneMode.Additive);
		RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
		StartCoroutine("StartSceneCo", currentLevelName);
	}

	/// <summary>
	/// Uses the same roadsigns-plus-level load as StartSceneCo but skips StartLevel, so no costs
	/// are read or charged and startLevelNo keeps its old value.
	/// </summary>
	public void StartLevelWhiteHouse(string levelNo)
	{
		SceneManager.LoadScene("Loading", LoadSceneMode.Additive);
		print("added loading scene");
		RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
		StartCoroutine("StartSceneWhiteHouse", levelNo);
	}

	IEnumerator StartSceneWhiteHouse(string levelno)
	{	
		yield return new WaitForSeconds(0.1f);
		SceneManager.LoadScene("roadsigns");
		SceneManager.LoadScene(levelno, LoadSceneMode.Additive);
	}

	/// <summary>
	/// Offers a rewarded video to cover a shortfall. With a connection, the counter rises on every
	/// attempt, even when no video is ready, and isRewardFromLevelSelect is set just before the
	/// video shows. Offline, an alert appears and the video popup stays open.
	/// </summary>
	public void WatchVideo(){
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (!marketingPopup.activeSelf && !stockPopup.activeSelf && !investmentPopup.activeSelf) {
			} else if (marketingPopup.activeSelf) {
			
				GAHelper.LogEvent("No Enough Coins - Video", "Marketing", "Level " + RALVENIXGameConstants.startLevelNo, 1);
			
			} else if (investmentPopup.activeSelf) {
			
				GAHelper.LogEvent("No Enough Coins - Video", "Investment", "Level " + RALVENIXGameConstants.startLevelNo, 1);
			
			} else if (stockPopup.activeSelf) {
			
				GAHelper.LogEvent("No Enough Coins - Video", "Stock Up", "Level " + RALVENIXGameConstants.startLevelNo, 1);
			}
			
			RALVENIXGameConstants.NoOFAdsWatchedForCoins++;
			if (IronSource.Agent.isRewardedVideoAvailable()) {
				RALVENIXGameConstants.isRewardFromLevelSelect = true;
				RALVENIXAdHelper.ShowRewardedVideo ();
			} else {	
				EtceteraAndroid.showAlert("No Video Available.", "Please Try Again Later.", "OK");
			}
			watchVideoPopup.SetActive (false);
		} else {
			
			GAHelper.LogEvent("Level Select", "No Internet");
			EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}

	/// <summary>
	/// Logs which popup the store opened from, testing marketing, investment and stock in that
	/// order. The Store scene is added over this one, so the popups and state here stay in place.
	/// </summary>
	public void OpenStore()
	{
		if (!marketingPopup.activeSelf && !stockPopup.activeSelf && !investmentPopup.activeSelf) {
			GAHelper.LogEvent("Open Store", "Source", "Level Select", 1);
		} else if (marketingPopup.activeSelf) {
			GAHelper.LogEvent("Open Store", "Source", "Marketing Popup", 1);
			GAHelper.LogEvent("No Enough Coins - Buy", "Marketing", "Level " + RALVENIXGameConstants.startLevelNo, 1);
		} else if (investmentPopup.activeSelf) {
			GAHelper.LogEvent("Open Store", "Source", "Invest Popup", 1);
			GAHelper.LogEvent("No Enough Coins - Buy", "Investment", "Level " + RALVENIXGameConstants.startLevelNo, 1);
		} else if (stockPopup.activeSelf) {
			GAHelper.LogEvent("Open Store", "Source", "Stocking Popup", 1);
			GAHelper.LogEvent("No Enough Coins - Buy", "Stock Up", "Level " + RALVENIXGameConstants.startLevelNo, 1);
		}

		RALVENIXGameConstants.gameState = GameStates.STORE;
		SceneManager.LoadScene("Store",LoadSceneMode.Additive);
	}

	/// <summary>
	/// Reopens the flow for the level before the current one. From level 1 the result is 0, and
	/// nothing happens.
	/// </summary>
	public void PreviousLevel(){
		int previous = RALVENIXGameConstants.startLevelNo - 1;
		if (previous > 0 && previous <= 76) {
			StartLevel ("Level_1_" + previous.ToString());
		}
	}

	/// <summary>
	/// Drops the balance preview. The text set here holds only until Update rewrites it from
	/// ScoreManager.GetCoinBalance on the next frame.
	/// </summary>
	public void ResetCoins(){
		hasInvested = false;
		isStockedUp = false;
		coinBalance.text = RALVENIXGameConstants.TotalCoins.ToString ();
	}
		
	/// <summary>
	/// Each press closes only the first open popup in this order, so stacked popups need several
	/// presses. With none open, it returns to ChapterSelect and clears the game mode. The preview
	/// flags are cleared on every press, whichever branch runs.
	/// </summary>
	public void BackButton(){
		hasInvested = false;
		isStockedUp = false;
		if (marketingPopup.activeSelf == true) {
			marketingPopup.SetActive (false);
		} else if (investmentPopup.activeSelf == true) {	
			investmentPopup.SetActive (false);
		} else if (stockPopup.activeSelf == true) {
			stockPopup.SetActive (false);
		} else if (upgradePopup.activeSelf == true) {
			upgradePopup.SetActive (false);
		} else if (truckPurchasePopup.activeSelf == true) {
			truckPurchasePopup.SetActive (false);
		} else if (upsellPopup.activeSelf == true) {
			upsellPopup.SetActive (false);
		} else if (watchVideoPopup.activeSelf == true) {
			watchVideoPopup.SetActive (false);
		} else {
			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
			RALVENIXGameConstants.gameModePF = GameModePF.GAME_MODE_NONE;
			SceneManager.LoadScene("ChapterSelect");
		}
		ResetCoins ();
	}

	/// <summary>
	/// Flags the Garage load as coming from level select. The Garage scene replaces this one.
	/// </summary>
	public void GarageBtn() {
		GAHelper.LogEvent("Open Garage", "Source", "Level Select" , 1);
		RALVENIXGameConstants.GarageFromLevelSelect = true;
		SceneManager.LoadScene("Garage");
	}

	/// <summary>
	/// Settings is added over this screen rather than replacing it.
	/// </summary>
	public void SettingsBtn()
	{
		GAHelper.LogEvent("Select Settings", "Source", "Level Select Screen" , 1);
    
		SceneManager.LoadScene("Settings", LoadSceneMode.Additive);
	}

	/// <summary>
	/// Picks the icon by case-sensitive substring, and the first match wins, so order matters. A
	/// type containing both Renew and Insurance fails the plain Insurance test and lands on
	/// renewInsurance. FoodTruck is tested early and is also the fallback, so unknown types show
	/// the buyTruck icon.
	/// </summary>
	private void ShowIcon(string investmentType){
		if (investmentType.Contains ("Blogger")) {
			investmentIcon.sprite = blogger;
		} else if (investmentType.Contains ("FoodTruck")) {
			investmentIcon.sprite = buyTruck;
		} else if (investmentType.Contains ("Charitable")) {
			investmentIcon.sprite = charity;
		} else if (investmentType.Contains ("Critic")) {
			investmentIcon.sprite = critic;
		} else if (investmentType.Contains ("FDA")) {
			investmentIcon.sprite = FDA;
		} else if (investmentType.Contains ("Fest")) {
			investmentIcon.sprite = fest;
		} else if (investmentType.Contains ("Fuel")) {
			investmentIcon.sprite = fuel;
		} else if (investmentType.Contains ("Generator")) {
			investmentIcon.sprite = generator;
		} else if (investmentType.Contains ("Insurance") && investmentType.Contains ("Renew") == false) {
			investmentIcon.sprite = insurance;
		} else if (investmentType.Contains ("License") && investmentType.Contains ("Renew") == false) {
			investmentIcon.sprite = license;
		} else if (investmentType.Contains ("Parking")) {
			investmentIcon.sprite = parking;
		} else if (investmentType.Contains ("Insurance") && investmentType.Contains ("Renew")) {
			investmentIcon.sprite = renewInsurance;
		} else if (investmentType.Contains ("License") && investmentType.Contains ("Renew")) {
			investmentIcon.sprite = renewLicense;
		} else if (investmentType.Contains ("Repair")) {
			investmentIcon.sprite = repair;
		} else if (investmentType.Contains ("Tax")) {
			investmentIcon.sprite = tax;
		} else if (investmentType.Contains ("Tyre")) {
			investmentIcon.sprite = tyre;
		} else if (investmentType.Contains ("Upgrade")) {
			investmentIcon.sprite = upgrade;
		} else if (investmentType.Contains ("Wash")) {
			investmentIcon.sprite = wash;
		} else if (investmentType.Contains ("Extinguisher")) {
			investmentIcon.sprite = extinguisher;
		} else {		//FoodTruck
			investmentIcon.sprite = buyTruck;
		}
	}

    /// <summary>
    /// FetchValues passes the level's truck type to this through ChangeItems at its end.
    /// </summary>
    public InvestmentScreenFoodStockIconChanger iconChanger;

    /// <summary>
    /// FetchValues parses this truck type. It is compared with GameplayConstants.currentLevelTruck
    /// to choose the purchase, switch or upgrade path.
    /// </summary>
    private TruckType trkType;
}
