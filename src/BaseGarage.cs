/*
 * Runs the garage screen, where the player browses food trucks, buys them with coins or an in-app
 * purchase, and upgrades them through three levels. Awake loads the prices. Start picks which
 * truck to show from static state and saved prefs, and _PreInitializing then builds
 * LocalGarageOrder sorted by garage number and calls Init. Init sets the unlock buttons and hands
 * off to DisplayCurrentTruckDetails for stats and prices. RALVENIXGameConstants.Last_Current_Index
 * is the shared cursor into LocalGarageOrder that every handler reads, and _Next and _Previous
 * move it and respawn the prefab. DisplayTruck records the chosen level and its price in
 * currentChosenUpgradeLevel and currentUpgradeLevelValue, which the purchase and upgrade handlers
 * then charge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;
/// <summary>
/// BaseGarage controls all the actions in the Garage Scene
/// </summary>
public class BaseGarage : MonoBehaviour
{
	/// <summary>
	/// Position and rotation at which every truck prefab is instantiated whenever the viewed entry
	/// changes.
	/// </summary>
	public Transform carSpawnPoint;
 
	//UIElements
	public Text TruckServingRange;
	public Text CarHealth;
	public Text TruckEarnPotential;
	public Text truckUpgradeDetail01;
	public Text truckUpgradeDetail02;
	public Text IAPButtonText;
	public Text CoinButtonText;
	public GameObject ColorSliderPurchase;
	public Color ColorFromSlider;
	public Color DemoColorFromSlider;
	public Slider DemoSlider;
	public Button IAPButton;
	public Button CoinsButton;
	public Button SelectCurrentCar;
	public GameObject unlockByLevel;
	public Text unlockByLevelText;
	public Button NextButton;
	public Button PreviousButton;
	public Button  Btnback;
    public Button  replay;
	/// <summary>
	/// Number of cars in CarProperties, set only after the first frame of _PreInitializing ends.
	/// The unlock-flag loops in Reiterate_Cars and ReInit iterate this many entries, so before it
	/// is set those loops do nothing.
	/// </summary>
	private int CurrentListSize;
	/// <summary>
	/// Remaining self-restarts of Reiterate_Cars. It starts at the car count and drops by one on
	/// each pass.
	/// </summary>
	private int counter;

	public Text coinBalance;
	/// <summary>
	/// Five bar images are expected, because every fill loop below indexes 0 to 4. Bar i is lit
	/// when i is below the health value, so health 3 shows three ON bars and two OFF bars.
	/// </summary>
	public GameObject[] healthBars,speedBars;
	public Sprite barON,barOFF;

	public GameObject CarLockedPopUp;
	public Text CarNumber;
	/// <summary>
	/// One-based number shown in CarNumber, recomputed every frame in Update from
	/// Last_Current_Index plus 1.
	/// </summary>
	private int carnumb;
	/// <summary>
	/// Every car from CarProperties, sorted by _CarNumbInGarage so that the list index equals the
	/// garage number minus one. Last_Current_Index indexes this list, not the CarProperties Cars
	/// array.
	/// </summary>
	public List<_CarProperties> LocalGarageOrder = new List<_CarProperties>();

	public Sprite WhiteSelected;
	public Sprite YellowUnselected;

	public GameObject OrText;

	public Text ComboPrice;


	public Text ColorSliderDynamic;

	public GameObject ComboButton;

	/// <summary>
	/// Spawned prefab of the car on screen. It is destroyed and replaced on every navigation and is
	/// assigned only at runtime.
	/// </summary>
	[HideInInspector]
	public GameObject CurrentVisibleCar;

	public GameObject newItemsObject;

	/// <summary>
	/// Two slots that preview the items a level adds. Each of the four item sprite arrays below
	/// holds four sprites: entries 0 and 1 belong to level 2 and entries 2 and 3 to level 3.
	/// </summary>
	public Image[] newItems;
	public Sprite[] newHotDogItems;
	public Sprite[] newIceCreamItems;
	public Sprite[] newChineseItems;
	public Sprite[] newMexicanItems;

	/// <summary>
	/// DisplayTruck shows this only when the chosen level is above the truck's stored level and the
	/// first-play tutorial is over. Init and Update hide it.
	/// </summary>
	public GameObject upgradeButton;

	/// <summary>
	/// Entry 0 is the sprite for a level not yet reached, and entry 1 is the sprite for a reached
	/// level.
	/// </summary>
	public Sprite[] buttonSelections;

	/// <summary>
	/// The three level buttons, in level order. Their local positions also place the highlighter.
	/// </summary>
	public Image[] upgradeLevelButtons;

	public Text upgradeNum;

	public Text upgradeAmt;

	public Text upgradeAmt2;

	public Renderer truckMaterialRenderer;
	public Texture2D[] truckLevelTextures;

	public GameObject[] truckPurchseOptions;

	public Text upgradeAtText01;
	public Text upgradeAtText02;

	public GameObject truckProp;

	public GameObject watchVideoPopup;

	/// <summary>
	/// Set by the first BaseGarage that wakes while it is null, so a later instance never replaces
	/// it.
	/// </summary>
	public static BaseGarage _inst = null;

	/// <summary>
	/// Shown only while the viewed truck is unlocked.
	/// </summary>
	public Transform upgradeTick;

	public Transform highlighter;
	public Image[] tutorialArrows;

	public GameObject tutorialPopup;

	public Button buyButton;

	public GameObject noCoinsPopupTutorial;

	/// <summary>
	/// Level (1 to 3) the player last picked through DisplayTruck. It is static, so it survives a
	/// scene reload and is shared by every BaseGarage. The purchase and upgrade handlers write it
	/// into the truck's stored level.
	/// </summary>
	private static int currentChosenUpgradeLevel;
	/// <summary>
	/// Extra cost of levels 2 and 3 for the burger truck. Entry 0 is the level-2 price and entry 1
	/// the level-3 price, which matches the index currentChosenUpgradeLevel - 2 used in
	/// CoinPurchaseButton. The literals are defaults that Awake may overwrite; the next three
	/// arrays follow the same layout for the other trucks.
	/// </summary>
	private int[] burgerTruckUpgradeVals = {6000,7500};
	private int[] iceCreamTruckUpgradeVals = {8000,12000};
	private	int[] chineseTruckUpgradeVals = {13500,16000};
	private int[] mexicanTruckUpgradeVals = {18000,23000};

	/// <summary>
	/// Coin price of the currently highlighted level. DisplayTruck parses it from the on-screen
	/// price texts, and UpgradeTruck and CoinPurchaseButton compare the balance against it.
	/// </summary>
	public int currentUpgradeLevelValue;

    private void Awake()
    {
		// Each upgrade price comes from a fixed slot of GameplayConstants.InvestmentAmounts when
		// that slot exists and holds a positive value; otherwise the literal fallback is kept. A
		// short array, or a zero or negative entry, therefore leaves the default in place. This
		// runs before Start, so every price text built later already uses these values.
		burgerTruckUpgradeVals[0] = (GameplayConstants.InvestmentAmounts.Length > 4 && GameplayConstants.InvestmentAmounts[4] > 0) ? GameplayConstants.InvestmentAmounts[4] : 6000;
		burgerTruckUpgradeVals[1] = (GameplayConstants.InvestmentAmounts.Length > 8 && GameplayConstants.InvestmentAmounts[8] > 0) ? GameplayConstants.InvestmentAmounts[8] : 7500;

		iceCreamTruckUpgradeVals[0] = (GameplayConstants.InvestmentAmounts.Length > 18 && GameplayConstants.InvestmentAmounts[18] > 0) ? GameplayConstants.InvestmentAmounts[18] : 8000;
		iceCreamTruckUpgradeVals[1] = (GameplayConstants.InvestmentAmounts.Length > 22 && GameplayConstants.InvestmentAmounts[22] > 0) ? GameplayConstants.InvestmentAmounts[22] : 12000;

		chineseTruckUpgradeVals[0] = (GameplayConstants.InvestmentAmounts.Length > 38 && GameplayConstants.InvestmentAmounts[38] > 0) ? GameplayConstants.InvestmentAmounts[38] : 13500;
		chineseTruckUpgradeVals[1] = (GameplayConstants.InvestmentAmounts.Length > 43 && GameplayConstants.InvestmentAmounts[43] > 0) ? GameplayConstants.InvestmentAmounts[43] : 16000;

		mexicanTruckUpgradeVals[0] = (GameplayConstants.InvestmentAmounts.Length > 58 && GameplayConstants.InvestmentAmounts[58] > 0) ? GameplayConstants.InvestmentAmounts[58] : 18000;
		mexicanTruckUpgradeVals[1] = (GameplayConstants.InvestmentAmounts.Length > 62 && GameplayConstants.InvestmentAmounts[62] > 0) ? GameplayConstants.InvestmentAmounts[62] : 23000;

		// Base purchase prices are written straight into the shared CarProperties entries by array
		// position, not by garage order. They follow the same exists-and-positive fallback rule.
		CarProperties._instance.Cars[0].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 0 && GameplayConstants.InvestmentAmounts[0] > 0) ? GameplayConstants.InvestmentAmounts[0] : 9000;

		CarProperties._instance.Cars[1].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 14 && GameplayConstants.InvestmentAmounts[14] > 0) ? GameplayConstants.InvestmentAmounts[14] : 15000;

		CarProperties._instance.Cars[2].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 34 && GameplayConstants.InvestmentAmounts[34] > 0) ? GameplayConstants.InvestmentAmounts[34] : 19000;

		CarProperties._instance.Cars[3].CoinValue = (GameplayConstants.InvestmentAmounts.Length > 52 && GameplayConstants.InvestmentAmounts[52] > 0) ? GameplayConstants.InvestmentAmounts[52] : 23500;

		// Only the first garage to wake claims the static instance. A second BaseGarage leaves
		// _inst pointing at the first.
		if(_inst == null)
            _inst = this;

		#region TUTORIAL_CODE
		// Both arrows start hidden and buying is allowed. While the driving tutorial is
		// unfinished, the block below reverses that: it shows the first arrow, disables the buy
		// button and hides Back, so the player must follow the tutorial path.
		tutorialArrows[0].gameObject.SetActive(false);
		tutorialArrows[1].gameObject.SetActive(false);

		buyButton.interactable = true;

		if(!GameplayConstants.isNotDrivingTutorial){
			
			tutorialArrows[0].gameObject.SetActive(true);
			tutorialArrows[1].gameObject.SetActive(true);

			tutorialArrows[0].enabled = true;
			tutorialArrows[1].enabled = false;
            buyButton.interactable = false;
			Btnback.gameObject.SetActive(false);
		}
		#endregion

		// The time scale is forced back to 1 because StartSceneCo waits with WaitForSeconds, which
		// runs on scaled time and would never finish at a scale of 0.
		Time.timeScale = 1;
    }

	// Use this for initialization
	void Start ()
	{
		// The balance is filled in at once, and Update keeps refreshing it every frame.
		coinBalance.text = ScoreManager.GetCoinBalance().ToString();

		ComboPrice.text = G2WIAPHelper.DynamicPrices[5] .ToString();

		// Chooses which truck is shown first. A truck type requested through
		// LevelSelect.changedTruck wins, mapping HotDog, IceCream, Chinese and Mexican to indexes
		// 0 to 3. Otherwise the saved CurrentCar is looked up by name, or the car from the unlock
		// pop-up is shown once. With no saved car, the first entry is used.
		if (LevelSelect.changedTruck == TruckType.HotDog) {
			RALVENIXGameConstants.Last_Current_Index = 0;
		} else if (LevelSelect.changedTruck == TruckType.IceCream) {
			RALVENIXGameConstants.Last_Current_Index = 1;
		} else if (LevelSelect.changedTruck == TruckType.Chinese) {
			RALVENIXGameConstants.Last_Current_Index = 2;
		} else if (LevelSelect.changedTruck == TruckType.Mexican) {
			RALVENIXGameConstants.Last_Current_Index = 3;
		} else if (PlayerPrefs.HasKey ("CurrentCar") && !RALVENIXGameConstants.CarUnlockBlip) {
			for (int i = 0; i < CarProperties._instance.Cars.Length; i++) {
				if (PlayerPrefs.GetString ("CurrentCar") == CarProperties._instance.Cars [i]._CarName) {
					// _CarNumbInGarage is one-based, so subtracting 1 gives the index into
					// LocalGarageOrder once that list is sorted. If no car name matches,
					// Last_Current_Index keeps whatever static value it already had.
					RALVENIXGameConstants.Last_Current_Index = CarProperties._instance.Cars [i]._CarNumbInGarage - 1;
				}
			}
		} else if (PlayerPrefs.HasKey ("CurrentCar") && RALVENIXGameConstants.CarUnlockBlip) {
			// CarUnlockPopUpNumber indexes the Cars array. The blip flag is cleared so the pop-up
			// car is forced only on this one visit.
			RALVENIXGameConstants.Last_Current_Index = CarProperties._instance.Cars [RALVENIXGameConstants.CarUnlockPopUpNumber]._CarNumbInGarage - 1;
			RALVENIXGameConstants.CarUnlockBlip = false;
		} else {
			RALVENIXGameConstants.Last_Current_Index = 0;
		}

		GAHelper.LogEvent ("View Car " + (RALVENIXGameConstants.Last_Current_Index + 1).ToString (), "Tapped");

		// Clearing the requested truck makes later visits fall back to the saved car.
		LevelSelect.changedTruck = TruckType.None;
		// The list and the first Init are built over the following frames, so the UI is not final
		// when Start returns.
		StartCoroutine (_PreInitializing ());
        // On the very first play the player can neither leave nor replay. Back and Replay stay
        // hidden until SelectCar or EndTutorial sets isNotFirstGameplay.
        if (!GameplayConstants.isNotFirstGameplay)
        {
            Btnback.gameObject.SetActive(false);
            replay.gameObject.SetActive(false);
        }
		Debug.Log ("count : " + LocalGarageOrder.Count);
		Debug.Log ("last current val : " + RALVENIXGameConstants.Last_Current_Index);
		Debug.Log ("Coin Val : " + Prime31.P31Prefs.getInt (RALVENIXGameConstants.KEY_COINBALANCE, 0));

		// The all-trucks combo offer is hidden once it has been bought.
		if (RALVENIXGameConstants.ComboPurchased) {
			ComboButton.SetActive (false);
		} else {
			ComboButton.SetActive (true);
		}
	}

	/// <summary>
	/// Builds LocalGarageOrder and loads the saved unlock state. Sorting by _CarNumbInGarage lines
	/// the list up with the index chosen in Start.
	/// </summary>
	IEnumerator _PreInitializing()
	{
		Debug.Log ("PRE INIT");
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
		{
			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}

		LocalGarageOrder = LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();
		// Finds the first car whose CarIsUnlock_ flag is saved and marks it unlocked with no
		// purchase route. It then starts Reiterate_Cars, which applies the same to every other car
		// over the next frames, and the loop stops at that first hit.
		for (int j = 0; j < CarProperties._instance.Cars.Length; j++) {
			if (Prime31.P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [j]._CarName) && Prime31.P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [j]._CarName)) {
				CarProperties._instance.Cars [j]._IsCarUnlocked = true;
				CarProperties._instance.Cars [j]._UnlockByCoin = false;
				CarProperties._instance.Cars [j]._UnlockByIAP = false;
				CarProperties._instance.Cars [j]._UnlockByLevel = false;
				StartCoroutine (Reiterate_Cars ());
				break;
			}


		}
		// Waiting until the end of the frame lets the scene's objects start before Init searches
		// them. The car count and the restart budget are set only after this wait.
		yield return new WaitForEndOfFrame ();
		CurrentListSize = CarProperties._instance.Cars.Length;
		counter = CurrentListSize;
		Init ();

        // Any car already on screen is destroyed, and the prefab named after the chosen entry's
        // _CarName is loaded from Resources/CarsPrefab. Each _CarName must therefore match a
        // prefab file name in that folder.
        Destroy(CurrentVisibleCar);
        CurrentVisibleCar = Instantiate(Resources.Load("CarsPrefab/" + LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName), carSpawnPoint.position, carSpawnPoint.rotation) as GameObject;
    }

	/// <summary>
	/// Applies saved unlocks, rebuilds and sorts LocalGarageOrder, then at the end of the frame
	/// starts a fresh copy of itself while counter is not negative, and calls Init after each pass.
	/// Each pass lowers counter by one, so the chain ends once counter drops below zero. With four
	/// cars, counter starts at 4.
	/// </summary>
	IEnumerator Reiterate_Cars()
	{
		
		// The list is cleared and refilled from CarProperties so it picks up the unlock flags just
		// written. Sorting again keeps each index equal to the garage number minus one.
		LocalGarageOrder.Clear ();
		for (int i = 0; i < CurrentListSize; i++){
			if (Prime31.P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName) && Prime31.P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName)) {
				CarProperties._instance.Cars [i]._IsCarUnlocked = true;
				CarProperties._instance.Cars [i]._UnlockByCoin = false;
				CarProperties._instance.Cars [i]._UnlockByIAP = false;
				CarProperties._instance.Cars [i]._UnlockByLevel = false;
			}
		}
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
		{
			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}

		LocalGarageOrder = LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();
		yield return new WaitForEndOfFrame ();
		// counter is lowered after the next pass has already started, so each link of the chain
		// spends exactly one unit of the budget.
		if (counter >= 0) {
			StartCoroutine (Reiterate_Cars ());
			counter--;
		}
		Init ();
	}
	/// <summary>
	/// Single-pass version of Reiterate_Cars, used after a purchase. It applies saved unlock flags,
	/// rebuilds and sorts LocalGarageOrder at once, then waits for the end of the frame and runs
	/// Init so the buttons match the new state. Callers must start it with StartCoroutine.
	/// </summary>
	public IEnumerator ReInit()
	{
		
		LocalGarageOrder.Clear ();
		for (int i = 0; i < CurrentListSize; i++){
			if (Prime31.P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName) && Prime31.P31Prefs.getBool ("CarIsUnlock_" + CarProperties._instance.Cars [i]._CarName)) {
				CarProperties._instance.Cars [i]._IsCarUnlocked = true;
				CarProperties._instance.Cars [i]._UnlockByCoin = false;
				CarProperties._instance.Cars [i]._UnlockByIAP = false;
				CarProperties._instance.Cars [i]._UnlockByLevel = false;
			}
		}
		for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
		{
			LocalGarageOrder.Add (CarProperties._instance.Cars [i]);
		}

		LocalGarageOrder = LocalGarageOrder.OrderBy (x => x._CarNumbInGarage).ToList ();
		yield return new WaitForEndOfFrame ();
		Init ();
	}

	/// <summary>
	/// Draws stats, level buttons and prices for the truck at Last_Current_Index. For an owned
	/// truck it reads the stored level and health from GameplayConstants. For a locked truck it
	/// shows level 1 figures and prices that bundle the purchase with each upgrade. Only the four
	/// truck names below get truck-specific text; any other car name leaves those texts as they
	/// were.
	/// </summary>
	void DisplayCurrentTruckDetails()
	{
		if (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {

			// An owned truck cannot be bought again, so the coin and upgrade buttons give way to
			// the select button and the tick.
			CoinsButton.gameObject.SetActive (false);

			upgradeButton.gameObject.SetActive (false);

			SelectCurrentCar.gameObject.SetActive (true);

			upgradeTick.gameObject.SetActive (true);

			// The "Available at Level" texts are written here, but every case below hides them.
			// DisplayTruck decides when upgradeAtText01 is shown.
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck") {
                upgradeAtText01.text = "Available at Level 5";
                upgradeAtText02.text = "Available at Level 9";
				// The truck model shows the parts for its stored level. FindObjectOfType returns
				// null when no Cars object is in the scene, and that case is checked before use.
				Cars c = FindObjectOfType<Cars>();
                if (c != null)
                {
                    c.TruckUpgradeDisplays(GameplayConstants.HotDogTruckLevel);
                }
				// Stored health lights that many of the five bars; for example, 4 lights bars 0 to
				// 3.
				for (int i = 0; i < 5; i++) {
					if (i < GameplayConstants.HotDogTruckHealth) {
						healthBars [i].GetComponent<Image>().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image>().sprite = barOFF;
					}
				}

				// The stored level picks which button is highlighted and how many level buttons
				// use the reached sprite: one at level 1, two at level 2, all three at level 3.
				switch (GameplayConstants.HotDogTruckLevel) {
				case 1:
	
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);

					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[0];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					// At level 1 both upgrade prices are shown. They are the bare upgrade costs,
					// since the truck is already owned.
					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = burgerTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = burgerTruckUpgradeVals[1].ToString();

					newItemsObject.SetActive(false);

					break;
				// Level 2 is owned, so its price is hidden and only the level-3 price stays
				// visible. The hidden text is still written so DisplayTruck can parse it.
				case 2:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[1].transform.localPosition.x,upgradeLevelButtons[1].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newHotDogItems[0];
					newItems[1].sprite = newHotDogItems[1];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = burgerTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = burgerTruckUpgradeVals[1].ToString();
					break;
				// At level 3 nothing is left to buy, so both price texts are hidden.
				case 3:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[2].transform.localPosition.x,upgradeLevelButtons[2].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[1];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newHotDogItems[2];
					newItems[1].sprite = newHotDogItems[3];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(false);

					upgradeAmt.text = burgerTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = burgerTruckUpgradeVals[1].ToString();
					break;

				// Any other stored level, such as 0, falls back to level 1 stats and prices but
				// leaves the level button sprites as they were.
				default:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = burgerTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = burgerTruckUpgradeVals[1].ToString();

					newItemsObject.SetActive(false);

					break;

				}

			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "IceCream_Truck") {

                // Same layout as the burger truck, using the ice cream truck's stored level,
                // health and upgrade costs.
                upgradeAtText01.text = "Available at Level 19";
                upgradeAtText02.text = "Available at Level 23";

                Cars c = FindObjectOfType<Cars>();
                if (c != null)
                {
                    c.TruckUpgradeDisplays(GameplayConstants.IceCreamTruckLevel);
                }
				for (int i = 0; i < 5; i++) {
					if (i < GameplayConstants.IceCreamTruckHealth) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				switch (GameplayConstants.IceCreamTruckLevel) {
				case 1:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);

					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[0];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = iceCreamTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = iceCreamTruckUpgradeVals[1].ToString();

					newItemsObject.SetActive(false);
					break;
				case 2:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[1].transform.localPosition.x,upgradeLevelButtons[1].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newIceCreamItems[0];
					newItems[1].sprite = newIceCreamItems[1];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = iceCreamTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = iceCreamTruckUpgradeVals[1].ToString();
					break;
				case 3:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[2].transform.localPosition.x,upgradeLevelButtons[2].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[1];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newIceCreamItems[2];
					newItems[1].sprite = newIceCreamItems[3];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(false);

					upgradeAmt.text = iceCreamTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = iceCreamTruckUpgradeVals[1].ToString();
					break;
				default:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);

					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = iceCreamTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = iceCreamTruckUpgradeVals[1].ToString();

					newItemsObject.SetActive(false);

					break;

				}
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Chinese_Truck") {

                // Same layout again, using the Chinese truck's stored values and upgrade costs.
                upgradeAtText01.text = "Available at Level 39";
                upgradeAtText02.text = "Available at Level 44";

                Cars c = FindObjectOfType<Cars>();
                if (c != null)
                {
                    c.TruckUpgradeDisplays(GameplayConstants.ChineseTruckLevel);
                }
				for (int i = 0; i < 5; i++) {
					if (i < GameplayConstants.ChineseTruckHealth) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}
				switch (GameplayConstants.ChineseTruckLevel) {
				case 1:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[0];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = chineseTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = chineseTruckUpgradeVals[1].ToString();

					newItemsObject.SetActive(false);
					break;
				case 2:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[1].transform.localPosition.x,upgradeLevelButtons[1].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newChineseItems[0];
					newItems[1].sprite = newChineseItems[1];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = chineseTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = chineseTruckUpgradeVals[1].ToString();
					break;
				case 3:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[2].transform.localPosition.x,upgradeLevelButtons[2].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[1];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newChineseItems[2];
					newItems[1].sprite = newChineseItems[3];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(false);

					upgradeAmt.text = chineseTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = chineseTruckUpgradeVals[1].ToString();
					break;
				default:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);

					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = chineseTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = chineseTruckUpgradeVals[1].ToString();

					newItemsObject.SetActive(false);

					break;

				}
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Mexican_Truck") {

                // Same layout again, using the Mexican truck's stored values and upgrade costs.
                upgradeAtText01.text = "Available at Level 59";
                upgradeAtText02.text = "Available at Level 63";

                Cars c = FindObjectOfType<Cars>();
                if (c != null)
                {
                    c.TruckUpgradeDisplays(GameplayConstants.MexicanTruckLevel);
                }
				for (int i = 0; i < 5; i++) {
					if (i < GameplayConstants.MexicanTruckHealth) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				switch (GameplayConstants.MexicanTruckLevel) {
				case 1:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[0];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					newItemsObject.SetActive(false);

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = mexicanTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = mexicanTruckUpgradeVals[1].ToString();
					break;
				case 2:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);
					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[1].transform.localPosition.x,upgradeLevelButtons[1].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[0];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newMexicanItems[0];
					newItems[1].sprite = newMexicanItems[1];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = mexicanTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = mexicanTruckUpgradeVals[1].ToString();
					break;
				case 3:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);

					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[2].transform.localPosition.x,upgradeLevelButtons[2].transform.localPosition.y);

					upgradeLevelButtons[0].sprite = buttonSelections[1];
					upgradeLevelButtons[1].sprite = buttonSelections[1];
					upgradeLevelButtons[2].sprite = buttonSelections[1];

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

					newItemsObject.SetActive(true);

					newItems[0].sprite = newMexicanItems[2];
					newItems[1].sprite = newMexicanItems[3];

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(false);
					upgradeAmt2.gameObject.SetActive(false);

					upgradeAmt.text = mexicanTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = mexicanTruckUpgradeVals[1].ToString();
					break;
				default:
					upgradeAtText01.gameObject.SetActive(false);
					upgradeAtText02.gameObject.SetActive(false);

					highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

					TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
					TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

					newItemsObject.SetActive(false);

					CoinButtonText.gameObject.SetActive(false);
					upgradeAmt.gameObject.SetActive(true);
					upgradeAmt2.gameObject.SetActive(true);

					upgradeAmt.text = mexicanTruckUpgradeVals[0].ToString();
					upgradeAmt2.text = mexicanTruckUpgradeVals[1].ToString();

					break;

				}
			}
				
		} else {

			// A locked truck is shown as a fresh level-1 truck: no tick, every level button on the
			// unreached sprite, level 1 ranges, and three lit health bars regardless of stored
			// values.
			upgradeTick.gameObject.SetActive (false);

			CoinButtonText.gameObject.SetActive(true);
			upgradeAmt.gameObject.SetActive(true);
			upgradeAmt2.gameObject.SetActive(true);

			upgradeLevelButtons[0].sprite = buttonSelections[0];
			upgradeLevelButtons[1].sprite = buttonSelections[0];
			upgradeLevelButtons[2].sprite = buttonSelections[0];
			highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

			upgradeAtText01.gameObject.SetActive(false);
			upgradeAtText02.gameObject.SetActive(false);

			TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
			TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();
			for (int i = 0; i < 5; i++) {
				if (i < 3) {
					healthBars [i].GetComponent<Image> ().sprite = barON;
				} else {
					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}
			}

			newItemsObject.SetActive(false);

			if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck"){
                upgradeAtText01.text = "Available at Level 5";
                upgradeAtText02.text = "Available at Level 9";

				// Prices for a locked truck include the purchase. With the fallback values, the
				// burger truck shows 9000 to buy, 9000 + 6000 = 15000 for level 2 and 9000 + 7500
				// = 16500 for level 3. CoinPurchaseButton charges the same totals.
				CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();

				upgradeAmt.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + burgerTruckUpgradeVals[0]).ToString();
				upgradeAmt2.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + burgerTruckUpgradeVals[1]).ToString();
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "IceCream_Truck") {

                upgradeAtText01.text = "Available at Level 19";
                upgradeAtText02.text = "Available at Level 23";

                CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();

				upgradeAmt.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + iceCreamTruckUpgradeVals[0]).ToString();
				upgradeAmt2.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + iceCreamTruckUpgradeVals[1]).ToString();
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Chinese_Truck") {

                upgradeAtText01.text = "Available at Level 39";
                upgradeAtText02.text = "Available at Level 44";

                CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();

				upgradeAmt.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + chineseTruckUpgradeVals[0]).ToString();
				upgradeAmt2.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + chineseTruckUpgradeVals[1]).ToString();
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Mexican_Truck") {

                upgradeAtText01.text = "Available at Level 59";
                upgradeAtText02.text = "Available at Level 63";

                CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();

				upgradeAmt.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + mexicanTruckUpgradeVals[0]).ToString();
				upgradeAmt2.text = (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue + mexicanTruckUpgradeVals[1]).ToString();
			}

			// The view starts again at level 1, so the chosen level and its price do too.
			currentChosenUpgradeLevel = 1;
			currentUpgradeLevelValue = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue;
		}
	}

	/// <summary>
	/// Called by the level buttons with 1, 2 or 3. It moves the highlighter, sets
	/// currentUpgradeLevelValue from the matching price text and records lvl as
	/// currentChosenUpgradeLevel. It then previews that level's stats and decides whether the
	/// upgrade button appears. Any other value still becomes the chosen level but skips the price
	/// update.
	/// </summary>
	public void DisplayTruck(int lvl){

		// In the driving tutorial only level 1 can be bought, so the second arrow and the buy
		// button are enabled just for lvl 1.
		if (!GameplayConstants.isNotDrivingTutorial) {
            tutorialArrows[0].enabled = false;
            tutorialArrows[1].enabled = true;

			if(lvl != 1){
				buyButton.interactable = false;
				tutorialArrows[1].enabled = false;
			} else {
                buyButton.interactable = true;
                tutorialArrows[1].enabled = true;
			}

		}

		
		if (lvl == 1) {

			highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[0].transform.localPosition.x,upgradeLevelButtons[0].transform.localPosition.y);

			// int.Parse needs the price text to hold a plain integer, as written from CoinValue by
			// Init and DisplayCurrentTruckDetails; any other text throws FormatException. For a
			// locked burger truck this gives 9000 with the fallback prices.
			currentUpgradeLevelValue = int.Parse(CoinButtonText.text);

			// During the first-play tutorial, the highlighter points at the coin button instead,
			// and only the burger truck can be bought.
			if (!GameplayConstants.isNotFirstGameplay)
            {
				
				highlighter.transform.localPosition = new Vector3(CoinsButton.transform.localPosition.x,CoinsButton.transform.localPosition.y);

                CoinsButton.interactable = true;

                upgradeButton.GetComponent<Button>().interactable = true;

				if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName != "Burger_Truck"){
				     	CoinsButton.interactable = false;
				     	upgradeButton.GetComponent<Button>().interactable = false;
				}
			}

		} else if (lvl == 2) {

			highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[1].transform.localPosition.x,upgradeLevelButtons[1].transform.localPosition.y);
			// For an owned truck, upgradeAmt holds the bare level-2 cost; for a locked one, it
			// holds purchase plus upgrade. The same parse serves both cases.
			currentUpgradeLevelValue = int.Parse(upgradeAmt.text);


			// The tutorial allows only the level-1 purchase, so the coin and upgrade buttons are
			// disabled for levels 2 and 3.
			if (!GameplayConstants.isNotFirstGameplay)
            {

			    CoinsButton.interactable = false;

			    upgradeButton.GetComponent<Button>().interactable = false;

				if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName != "Burger_Truck"){
					CoinsButton.interactable = false;
					upgradeButton.GetComponent<Button>().interactable = false;
				}
			}

		} else if (lvl == 3) {

			highlighter.transform.localPosition = new Vector3(upgradeLevelButtons[2].transform.localPosition.x,upgradeLevelButtons[2].transform.localPosition.y);
			currentUpgradeLevelValue = int.Parse(upgradeAmt2.text);


			if (!GameplayConstants.isNotFirstGameplay)
            {

			    CoinsButton.interactable = false;

			    upgradeButton.GetComponent<Button>().interactable = false;

				if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName != "Burger_Truck"){
					CoinsButton.interactable = false;
					upgradeButton.GetComponent<Button>().interactable = false;
				}

			}
		} 

		// Stored for UpgradeTruck and the purchase handlers, which apply this level.
		currentChosenUpgradeLevel = lvl;

		Debug.Log (currentChosenUpgradeLevel);

		// The model previews the picked level, not the stored one.
		Cars c = FindObjectOfType<Cars>();
        if (c != null)
        {
            c.TruckUpgradeDisplays(lvl);
        }
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck") {

			// The upgrade button appears only for a level above the stored one, and never during
			// the first-play tutorial. For example, with HotDogTruckLevel at 1, picking 3 shows it
			// and picking 1 hides it.
			if (lvl > GameplayConstants.HotDogTruckLevel) {

				if (GameplayConstants.isNotFirstGameplay) {
					upgradeButton.SetActive (true);
				} else {
					upgradeButton.SetActive (false);
				}

			} else {
				upgradeButton.SetActive (false);
			}

			// Preview health is fixed by level instead of read from storage: 3 bars at level 1, 4
			// at level 2, 5 at level 3. The lock hint appears only for levels 2 and 3 above the
			// stored level; at level 1 it is always hidden.
			switch (lvl) {
			case 1:
				if (lvl > GameplayConstants.HotDogTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 5";
					upgradeAtText01.gameObject.SetActive (false);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				// At level 1 the item sprites are still assigned, but their container is hidden.
				newItemsObject.SetActive(false);
				newItems[0].sprite = newHotDogItems[0];
				newItems[1].sprite = newHotDogItems[1];
				break;
			case 2:
				if (lvl > GameplayConstants.HotDogTruckLevel) {

					upgradeAtText01.text = "Available at Lvl 5";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 4) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();
				newItemsObject.SetActive(true);

				newItems[0].sprite = newHotDogItems[0];
				newItems[1].sprite = newHotDogItems[1];
				break;
			case 3:
				if (lvl > GameplayConstants.HotDogTruckLevel) {

					upgradeAtText01.text = "Available at Lvl 9";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 5) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

				newItemsObject.SetActive(true);

				newItems[0].sprite = newHotDogItems[2];
				newItems[1].sprite = newHotDogItems[3];
				break;

			default:
				
				if (lvl > GameplayConstants.HotDogTruckLevel) {

					upgradeAtText01.text = "Available at Lvl 5";
					upgradeAtText01.gameObject.SetActive (false);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				newItemsObject.SetActive(false);

				newItems[0].sprite = newHotDogItems[0];
				newItems[1].sprite = newHotDogItems[1];

				break;

			}
		} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "IceCream_Truck") {

			// Same preview rules as the burger truck, with the ice cream truck's stored level and
			// item sprites.
			if (lvl > GameplayConstants.IceCreamTruckLevel) {

				if (GameplayConstants.isNotFirstGameplay) {
					upgradeButton.SetActive (true);
				} else {
					upgradeButton.SetActive (false);
				}

			} else {
				upgradeButton.SetActive (false);
			}



			switch (lvl) {
			case 1:
				if (lvl > GameplayConstants.IceCreamTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 5";
					upgradeAtText01.gameObject.SetActive (false);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				newItemsObject.SetActive(false);


				newItems[0].sprite = newIceCreamItems[0];
				newItems[1].sprite = newIceCreamItems[1];
				break;
			case 2:
				if (lvl > GameplayConstants.IceCreamTruckLevel) {

					upgradeAtText01.text = "Available at Lvl 19";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 4) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();
				newItemsObject.SetActive(true);

				newItems[0].sprite = newIceCreamItems[0];
				newItems[1].sprite = newIceCreamItems[1];
				break;
			case 3:
				if (lvl > GameplayConstants.IceCreamTruckLevel) {

					upgradeAtText01.text = "Available at Lvl 23";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 5) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

				newItemsObject.SetActive(true);

				newItems[0].sprite = newIceCreamItems[2];
				newItems[1].sprite = newIceCreamItems[3];
				break;
			default:
				if (lvl > GameplayConstants.IceCreamTruckLevel) {

					upgradeAtText01.text = "Available at Lvl 5";
					upgradeAtText01.gameObject.SetActive (false);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				newItemsObject.SetActive(false);

				newItems[0].sprite = newIceCreamItems[0];
				newItems[1].sprite = newIceCreamItems[1];

				break;

			}
		} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Chinese_Truck") {

			// Same preview rules, with the Chinese truck's stored level and item sprites.
			if (lvl > GameplayConstants.ChineseTruckLevel) {

				if (GameplayConstants.isNotFirstGameplay) {
					upgradeButton.SetActive (true);
				} else {
					upgradeButton.SetActive (false);
				}

			} else {
				upgradeButton.SetActive (false);
			}


			switch (lvl) {
			case 1:
				if (lvl > GameplayConstants.ChineseTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 39";
					upgradeAtText01.gameObject.SetActive (false);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				newItemsObject.SetActive(false);

				newItems[0].sprite = newChineseItems[0];
				newItems[1].sprite = newChineseItems[1];
				break;
			case 2:
				if (lvl > GameplayConstants.ChineseTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 39";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 4) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();
				newItemsObject.SetActive(true);

				newItems[0].sprite = newChineseItems[0];
				newItems[1].sprite = newChineseItems[1];
				break;
			case 3:
				if (lvl > GameplayConstants.ChineseTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 44";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 5) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

				newItemsObject.SetActive(true);

				newItems[0].sprite = newChineseItems[2];
				newItems[1].sprite = newChineseItems[3];
				break;
			default:
				if (lvl > GameplayConstants.ChineseTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 5";
					upgradeAtText01.gameObject.SetActive (false);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				newItemsObject.SetActive(false);
				newItems[0].sprite = newChineseItems[0];
				newItems[1].sprite = newChineseItems[1];

				break;

			}
		} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Mexican_Truck") {

			// Same preview rules, with the Mexican truck's stored level and item sprites. Its
			// default case leaves upgradeAtText01 untouched.
			if (lvl > GameplayConstants.MexicanTruckLevel) {

				if (GameplayConstants.isNotFirstGameplay) {
					upgradeButton.SetActive (true);
				} else {
					upgradeButton.SetActive (false);
				}

			} else {
				upgradeButton.SetActive (false);
			}
			switch (lvl) {
			case 1:
				if (lvl > GameplayConstants.MexicanTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 5";
					upgradeAtText01.gameObject.SetActive (false);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				newItemsObject.SetActive(false);

				newItems[0].sprite = newMexicanItems[0];
				newItems[1].sprite = newMexicanItems[1];
				break;
			case 2:
				if (lvl > GameplayConstants.MexicanTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 59";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 4) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl2.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl2.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl2.ToString ();
				newItemsObject.SetActive(true);

				newItems[0].sprite = newMexicanItems[0];
				newItems[1].sprite = newMexicanItems[1];
				break;
			case 3:
				if (lvl > GameplayConstants.MexicanTruckLevel) {
					upgradeAtText01.text = "Available at Lvl 63";
					upgradeAtText01.gameObject.SetActive (true);
				} else {
					upgradeAtText01.gameObject.SetActive (false);
				}
				for (int i = 0; i < 5; i++) {
					if (i < 5) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl3.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl3.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl3.ToString ();

				newItemsObject.SetActive(true);


				newItems[0].sprite = newMexicanItems[2];
				newItems[1].sprite = newMexicanItems[3];
				break;
			default:
				for (int i = 0; i < 5; i++) {
					if (i < 3) {
						healthBars [i].GetComponent<Image> ().sprite = barON;
					} else {
						healthBars [i].GetComponent<Image> ().sprite = barOFF;
					}
				}

				TruckServingRange.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].servingRangeMaxLvl1.ToString ();
				TruckEarnPotential.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMinLvl1.ToString () + " - " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].EarnMaxLvl1.ToString ();

				newItemsObject.SetActive(false);
				newItems[0].sprite = newMexicanItems[0];
				newItems[1].sprite = newMexicanItems[1];

				break;

			}
		}
		Debug.Log(currentUpgradeLevelValue);	
	}

	/// <summary>
	/// Buys the level picked in DisplayTruck for an owned truck. It charges
	/// currentUpgradeLevelValue from TotalCoins only when the stored level is below the chosen one,
	/// so levels never drop and picking the current or a lower level costs nothing. Afterwards it
	/// redraws the screen and calls SelectCar, which can leave the scene. Without enough coins, the
	/// watch-video pop-up opens instead.
	/// </summary>
	public void UpgradeTruck()
	{
		
		int value = currentUpgradeLevelValue;
		

		if (RALVENIXGameConstants.TotalCoins >= value) {
			AudioManager.aud.PlayFX (AudioManager.aud.investmentFX);
			// _Health is raised on the Cars array entry at the same index before the level check,
			// so it rises on every call that passes the balance test.
			CarProperties._instance.Cars [RALVENIXGameConstants.Last_Current_Index]._Health ++;
		if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck"){
				if(GameplayConstants.HotDogTruckLevel < currentChosenUpgradeLevel){
					GameplayConstants.HotDogTruckLevel = currentChosenUpgradeLevel;
					RALVENIXGameConstants.TotalCoins -= value;
					// The event label is the truck number followed by the new level minus one; for
					// example, a burger truck raised to level 3 logs "Upgrade Truck - 1.2".
					GAHelper.LogEvent("Upgrade Truck - 1."+(currentChosenUpgradeLevel-1).ToString(),"Last unlocked level",RALVENIXGameConstants.lastUnlockedLevel,1);
					GAHelper.LogEvent("Upgrade Truck","Tapped");
				}
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "IceCream_Truck"){
				if(GameplayConstants.IceCreamTruckLevel < currentChosenUpgradeLevel){
					GameplayConstants.IceCreamTruckLevel = currentChosenUpgradeLevel;
					RALVENIXGameConstants.TotalCoins -= value;
					GAHelper.LogEvent("Upgrade Truck - 2."+(currentChosenUpgradeLevel-1).ToString(),"Last unlocked level",RALVENIXGameConstants.lastUnlockedLevel,1);
					GAHelper.LogEvent("Upgrade Truck","Tapped");
				}
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Chinese_Truck"){
				if(GameplayConstants.ChineseTruckLevel < currentChosenUpgradeLevel){
					GameplayConstants.ChineseTruckLevel = currentChosenUpgradeLevel;
					RALVENIXGameConstants.TotalCoins -= value;
					GAHelper.LogEvent("Upgrade Truck - 3."+(currentChosenUpgradeLevel-1).ToString(),"Last unlocked level",RALVENIXGameConstants.lastUnlockedLevel,1);
					GAHelper.LogEvent("Upgrade Truck","Tapped");

				}
			} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Mexican_Truck"){
				if(GameplayConstants.MexicanTruckLevel < currentChosenUpgradeLevel){
					GameplayConstants.MexicanTruckLevel = currentChosenUpgradeLevel;
					RALVENIXGameConstants.TotalCoins -= value;
					GAHelper.LogEvent("Upgrade Truck - 4."+(currentChosenUpgradeLevel-1).ToString(),"Last unlocked level",RALVENIXGameConstants.lastUnlockedLevel,1);
					GAHelper.LogEvent("Upgrade Truck","Tapped");
				}
			}
				
			

			// The level buttons are reset to unreached and then filled up to the chosen level; for
			// level 2, buttons 0 and 1 get the reached sprite.
			foreach(Image currentImage in upgradeLevelButtons){
				currentImage.sprite = buttonSelections[0];
			}

			if(currentChosenUpgradeLevel == 1){
				upgradeLevelButtons[0].sprite = buttonSelections[1];
			} else if (currentChosenUpgradeLevel == 2) {
				upgradeLevelButtons[0].sprite = buttonSelections[1];
				upgradeLevelButtons[1].sprite = buttonSelections[1];
			} else if (currentChosenUpgradeLevel == 3) {
				upgradeLevelButtons[0].sprite = buttonSelections[1];
				upgradeLevelButtons[1].sprite = buttonSelections[1];
				upgradeLevelButtons[2].sprite = buttonSelections[1];
			}

			GAHelper.LogEvent("Upgrade Car - Cumulative","Tapped");
            
            // Order matters here. The details are redrawn with the new stored level, BuyButton
            // marks the garage as the source for LevelSelect, and SelectCar then saves the car and
            // may load another scene.
            DisplayCurrentTruckDetails();
            BuyButton();
            SelectCar();
		} else {
            watchVideoPopup.SetActive(true);
		}
	}

	/// <summary>
	/// Sets up the screen for the car at Last_Current_Index: health bars from the scene's Cars
	/// object, the navigation button state, and which unlock controls show. For a locked car, the
	/// four flag checks pick one route: level only, coins only, IAP only, or coins and IAP
	/// together. An unlocked car shows the select button, may trigger a level that needs a specific
	/// car, and has its unlock saved. DisplayCurrentTruckDetails runs last.
	/// </summary>
	void Init ()
	{
		// The scene car may not exist yet on the first call; in that case the health bars are left
		// as they are.
		Cars carInScene = FindObjectOfType<Cars> ();
		if(carInScene != null){
			
			int CarHealth = carInScene.health;
			for (int i = 0; i < 5; i++) {
				if (i < CarHealth) {
					healthBars [i].GetComponent<Image> ().sprite = barON;
				} else {
					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}
			}

		}

		upgradeButton.gameObject.SetActive(false);

		// Previous is disabled at the first entry and Next at the last. For a middle index,
		// neither button is changed here.
		if (RALVENIXGameConstants.Last_Current_Index == 0) {
			PreviousButton.interactable = false;
			NextButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1) {
			NextButton.interactable = false;
			PreviousButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index == 0) {
			PreviousButton.interactable = false;
			NextButton.interactable = true;
		} 
		// A car that unlocks only through level progress shows the level-lock panel and no buy
		// buttons.
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel){
			if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {							
						CoinsButton.gameObject.SetActive (false);
						IAPButton.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (false);
						unlockByLevel.gameObject.SetActive (true);
					}
				}
			}
		}
		if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
						unlockByLevel.gameObject.SetActive (false);
						CoinsButton.gameObject.SetActive (true);
						IAPButton.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (false);
						CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();

					} 
				}
			}
		}
		if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
			if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
						unlockByLevel.gameObject.SetActive (false);
						CoinsButton.gameObject.SetActive (false);
						IAPButton.gameObject.SetActive (true);
						SelectCurrentCar.gameObject.SetActive (false);
						// The IAP price label is read from PlayerPrefs under the scene car's
						// carName plus "_IAP"; GetString returns an empty string when the key is
						// absent.
						string key = FindObjectOfType<Cars> ().carName + "_IAP";
						IAPButtonText.text = PlayerPrefs.GetString (key);
					}
				}
			}
		}
		if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
						unlockByLevel.gameObject.SetActive (false);
						CoinsButton.gameObject.SetActive (true);
						IAPButton.gameObject.SetActive (true);
						SelectCurrentCar.gameObject.SetActive (false);
						CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();

						if (FindObjectOfType<Cars> () != null) {
							string key = FindObjectOfType<Cars> ().carName + "_IAP";
							// Here a missing saved price falls back to the DynamicPrices entry at
							// the garage index.
							IAPButtonText.text = PlayerPrefs.GetString (key, G2WIAPHelper.DynamicPrices [RALVENIXGameConstants.Last_Current_Index]);
						}
					}
				}
			}
		}
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
			unlockByLevel.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (false);
			IAPButton.gameObject.SetActive (false);
			SelectCurrentCar.gameObject.SetActive (true);
			// Requiredcarlevel marks a pending level that must be played with a particular car,
			// and each block below handles one level number the same way. Coming from level
			// select, the flags are cleared. If the saved CurrentCar is the required name, the
			// loading scene is added and StartSceneCo loads the level. Otherwise the flags are
			// restored and Init returns early, skipping the unlock save and the details redraw.
			// When not coming from level select, a matching nextLevelNo loads the level through
			// LevelDataManager.
			if (RALVENIXGameConstants.Requiredcarlevel) {
				if (RALVENIXGameConstants.GarageFromLevelSelect && RALVENIXGameConstants.startLevelNo == 20) {
					RALVENIXGameConstants.Requiredcarlevel =false;
					RALVENIXGameConstants.GarageFromLevelSelect = false;
					if (Prime31.P31Prefs.getString ("CurrentCar") != "Kahn_WB_12_Vengeance") {
						RALVENIXGameConstants.GarageFromLevelSelect = true;
						RALVENIXGameConstants.Requiredcarlevel = true;
						return;
					}
					// StartSceneCo is started by its name as a string, so renaming that coroutine
					// breaks this call without a compile error.
					SceneManager.LoadScene ("Loading", LoadSceneMode.Additive);
					RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
					StartCoroutine ("StartSceneCo",RALVENIXGameConstants.startLevelNo);
				} else if (RALVENIXGameConstants.nextLevelNo == 20) {
					if (Prime31.P31Prefs.getString ("CurrentCar") == "Kahn_WB_12_Vengeance") {
						RALVENIXGameConstants.Requiredcarlevel = false;
						LevelDataManager.instance.LoadNextLevel (20);
					}
				}
				if (RALVENIXGameConstants.GarageFromLevelSelect && RALVENIXGameConstants.startLevelNo == 27) {
					RALVENIXGameConstants.Requiredcarlevel =false;
					RALVENIXGameConstants.GarageFromLevelSelect = false;
					if (Prime31.P31Prefs.getString ("CurrentCar") != "Jeep_Compass") {
						RALVENIXGameConstants.GarageFromLevelSelect = true;
						RALVENIXGameConstants.Requiredcarlevel = true;
						return;
					}
					SceneManager.LoadScene ("Loading", LoadSceneMode.Additive);
					RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
					StartCoroutine ("StartSceneCo",RALVENIXGameConstants.startLevelNo);
				} else if (RALVENIXGameConstants.nextLevelNo == 27) {
					if (Prime31.P31Prefs.getString ("CurrentCar") == "Jeep_Compass") {
						RALVENIXGameConstants.Requiredcarlevel = false;
						LevelDataManager.instance.LoadNextLevel (27);
					}
				}
				if (RALVENIXGameConstants.GarageFromLevelSelect && RALVENIXGameConstants.startLevelNo == 36) {
					RALVENIXGameConstants.Requiredcarlevel =false;
					RALVENIXGameConstants.GarageFromLevelSelect = false;
					if (Prime31.P31Prefs.getString ("CurrentCar") != "Dodge_Charger") {
						RALVENIXGameConstants.GarageFromLevelSelect = true;
						RALVENIXGameConstants.Requiredcarlevel = true;
						return;
					}
					SceneManager.LoadScene ("Loading", LoadSceneMode.Additive);
					RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
					StartCoroutine ("StartSceneCo",RALVENIXGameConstants.startLevelNo);
				} else if (RALVENIXGameConstants.nextLevelNo == 36) {
					if (Prime31.P31Prefs.getString ("CurrentCar") == "Dodge_Charger") {
						RALVENIXGameConstants.Requiredcarlevel =false;
						LevelDataManager.instance.LoadNextLevel (36);
					}
				}
				if (RALVENIXGameConstants.GarageFromLevelSelect && RALVENIXGameConstants.startLevelNo == 75) {
					RALVENIXGameConstants.Requiredcarlevel =false;
					RALVENIXGameConstants.GarageFromLevelSelect = false;
					if (Prime31.P31Prefs.getString ("CurrentCar") != "Audi_R8") {
						RALVENIXGameConstants.GarageFromLevelSelect = true;
						RALVENIXGameConstants.Requiredcarlevel = true;
						return;
					}
					SceneManager.LoadScene ("Loading", LoadSceneMode.Additive);
					RALVENIXGameConstants.gameState = GameStates.GAME_PLAY;
					StartCoroutine ("StartSceneCo",RALVENIXGameConstants.startLevelNo);
				} else if (RALVENIXGameConstants.nextLevelNo == 75) {
					if (Prime31.P31Prefs.getString ("CurrentCar") == "Audi_R8") {
						RALVENIXGameConstants.Requiredcarlevel =false;
						LevelDataManager.instance.LoadNextLevel (75);
					}
				}
			}
			// Writing the unlock key keeps this car unlocked the next time flags are rebuilt from
			// prefs.
			Prime31.P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);
		}

		DisplayCurrentTruckDetails ();
	}

	/// <summary>
	/// Loads the scene for levelNo after a 0.1 second wait. Random.Range with int bounds excludes
	/// the upper one, so tempRandomLevel is always 0, and every level, listed or not, loads
	/// "roadsigns" first. That single-mode load replaces all loaded scenes, and "Level_1_" plus the
	/// number is then added on top; for example, 20 gives "Level_1_20".
	/// </summary>
	IEnumerator StartSceneCo(int levelNo)
	{
		int tempRandomLevel = Random.Range(0,1);
		yield return new WaitForSeconds(0.1f);
		string levelno = "Level_1_" + levelNo;
		if(levelno == "Level_1_3" || levelno == "Level_1_5" || levelno == "Level_1_6" || levelno == "Level_1_7" || levelno == "Level_1_10" ||
			levelno == "Level_1_11" || levelno == "Level_1_13" || levelno == "Level_1_15" || levelno == "Level_1_16" || levelno == "Level_1_20" ||
			levelno == "Level_1_23" || levelno == "Level_1_24" || levelno == "Level_1_25" || levelno == "Level_1_28" || levelno == "Level_1_29" ||
			levelno == "Level_1_31" || levelno == "Level_1_32" || levelno == "Level_1_34" || levelno == "Level_1_38" || levelno == "Level_1_39" ||
			levelno == "Level_1_41" || levelno == "Level_1_44" || levelno == "Level_1_46" || levelno == "Level_1_47" || levelno == "Level_1_49" ||
			levelno == "Level_1_52" || levelno == "Level_1_53" || levelno == "Level_1_54" || levelno == "Level_1_57" || levelno == "Level_1_59" ||
			levelno == "Level_1_60" || levelno == "Level_1_62" || levelno == "Level_1_66" || levelno == "Level_1_67" || levelno == "Level_1_68" ||
			levelno == "Level_1_71" || levelno == "Level_1_73" || levelno == "Level_1_76" || levelno == "Level_1_78" || levelno == "Level_1_80"){
				
			if(tempRandomLevel == 0){
				SceneManager.LoadScene("roadsigns");
			} else {
				SceneManager.LoadScene("roadsigns");
			}
			 
		} else {
			SceneManager.LoadScene("roadsigns");
		}

		// A scene with exactly this "Level_1_N" name must be in the build settings, or the load
		// fails.
		SceneManager.LoadScene(levelno,LoadSceneMode.Additive);
    
	}

	// Update is called once per frame
	void Update ()
	{
		// Runs every frame. It keeps the select button label, the one-based car number and the
		// coin balance current, and during the driving tutorial it blocks buying or selecting any
		// truck other than the burger truck.
		if (PlayerPrefs.GetString ("CurrentCar") == LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName && LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
			SelectCurrentCar.GetComponentInChildren<Text> (true).text = "DRIVE";
		} else {
			SelectCurrentCar.GetComponentInChildren<Text> (true).text = "DRIVE";
		}
		carnumb = RALVENIXGameConstants.Last_Current_Index+1;
		CarNumber.text = carnumb.ToString();
		coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();

		if (!GameplayConstants.isNotDrivingTutorial) {
			// During the driving tutorial, non-burger trucks lose their coin button, upgrade
			// button, select button and second arrow every frame, so enabling them elsewhere has
			// no lasting effect.
			if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName != "Burger_Truck")
            {
				CoinsButton.interactable = false;
				upgradeButton.gameObject.SetActive(false);
                SelectCurrentCar.gameObject.SetActive(false);
				tutorialArrows[1].gameObject.SetActive(false);
			} else {
				upgradeButton.gameObject.SetActive(false);
				tutorialArrows[1].gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Moves one entry forward, respawns the prefab and sets the unlock controls the way Init does.
	/// It also shows the "or" text when both the coin and IAP routes apply, and shows the car's
	/// _UnlockByLevelText for level-locked cars. The index is raised before any check, so callers
	/// rely on Next being disabled at the last entry.
	/// </summary>
	public void _Next ()
	{
		RALVENIXGameConstants.Last_Current_Index++;
        tutorialArrows[0].gameObject.SetActive(false);
        tutorialArrows[1].gameObject.SetActive(false);

		GAHelper.LogEvent ("View Car " + (RALVENIXGameConstants.Last_Current_Index + 1).ToString (), "Tapped");

		Debug.Log ("last index next : " + RALVENIXGameConstants.Last_Current_Index);

		// In the first-play tutorial, browsing away disables buying until _Previous brings the
		// burger truck back.
		if (!GameplayConstants.isNotFirstGameplay) {
			CoinsButton.interactable = false;

			upgradeButton.GetComponent<Button>().interactable = false;
		}

		Destroy (CurrentVisibleCar);
		CurrentVisibleCar = Instantiate (Resources.Load ("CarsPrefab/" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName),carSpawnPoint.position,carSpawnPoint.rotation) as GameObject;
		if (RALVENIXGameConstants.Last_Current_Index < LocalGarageOrder.Count) {

			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
				if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
						if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {							
							unlockByLevel.gameObject.SetActive (true);
							CoinsButton.gameObject.SetActive (false);
							IAPButton.gameObject.SetActive (false);
							SelectCurrentCar.gameObject.SetActive (false);
							unlockByLevelText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevelText;
						}
					}
				}
			}
			if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
						if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
							unlockByLevel.gameObject.SetActive (false);
							CoinsButton.gameObject.SetActive (true);
							IAPButton.gameObject.SetActive (false);
							SelectCurrentCar.gameObject.SetActive (false);
							CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
							OrText.SetActive (false);
						} 
					}
				}
			}
			if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
				if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
					if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
						if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
							unlockByLevel.gameObject.SetActive (false);
							CoinsButton.gameObject.SetActive (false);
							IAPButton.gameObject.SetActive (true);
							SelectCurrentCar.gameObject.SetActive (false);
							string key = FindObjectOfType<Cars> ().carName + "_IAP";
							IAPButtonText.text = PlayerPrefs.GetString (key);
							OrText.SetActive (false);
						}
					}
				}
			}
			if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
					if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
						if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
							unlockByLevel.gameObject.SetActive (false);
							CoinsButton.gameObject.SetActive (true);
							IAPButton.gameObject.SetActive (true);
							SelectCurrentCar.gameObject.SetActive (false);
							CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
							print ("car name : " + FindObjectOfType<Cars> ().carName + "_IAP");
							string key2 = FindObjectOfType<Cars> ().carName + "_IAP";
							IAPButtonText.text = PlayerPrefs.GetString (key2, G2WIAPHelper.DynamicPrices [RALVENIXGameConstants.Last_Current_Index]);
							OrText.SetActive (true);
						}
					}
				}
			}
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
				unlockByLevel.gameObject.SetActive (false);
				CoinsButton.gameObject.SetActive (false);
				IAPButton.gameObject.SetActive (false);
				SelectCurrentCar.gameObject.SetActive (true);
			}
			// Here the bars come from the list entry's _Health, not from the scene car as in Init.
			for (int i = 0; i < 5; i++) {
				if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health) {
					healthBars [i].GetComponent<Image> ().sprite = barON;
				} else {
					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}
			}

			DisplayCurrentTruckDetails ();
				
		}

		// At the last entry Next is disabled; otherwise Previous is enabled once the index is past
		// the first entry.
		if (RALVENIXGameConstants.Last_Current_Index >= LocalGarageOrder.Count - 1) {
			NextButton.interactable = false;
			PreviousButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index > 0) {
			PreviousButton.interactable = true;
		} else {
			NextButton.interactable = true;
		}
	}

	/// <summary>
	/// Moves one entry back and mirrors _Next. The tutorial arrow check runs on the entry being
	/// left, before the index drops. It also re-enables the coin button for the burger truck during
	/// the tutorials, undoing what _Next disabled.
	/// </summary>
	public void _Previous ()
	{
        if (LocalGarageOrder[RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck") {
            tutorialArrows[0].gameObject.SetActive(false);
            tutorialArrows[1].gameObject.SetActive(true);
        }

		RALVENIXGameConstants.Last_Current_Index--;
		GAHelper.LogEvent ("View Car " + (RALVENIXGameConstants.Last_Current_Index + 1).ToString (), "Tapped");

		Destroy (CurrentVisibleCar);
		CurrentVisibleCar = Instantiate (Resources.Load ("CarsPrefab/" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName),carSpawnPoint.position,carSpawnPoint.rotation) as GameObject;

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
			if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {							
						unlockByLevel.gameObject.SetActive (true);
						CoinsButton.gameObject.SetActive (false);
						IAPButton.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (false);
						unlockByLevelText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevelText;
					}
				}
			}
		}
		if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
						unlockByLevel.gameObject.SetActive (false);
						CoinsButton.gameObject.SetActive (true);
						IAPButton.gameObject.SetActive (false);
						SelectCurrentCar.gameObject.SetActive (false);
						CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();
						OrText.SetActive (false);
					} 
				}
			}
		}
		if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
			if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
						unlockByLevel.gameObject.SetActive (false);
						CoinsButton.gameObject.SetActive (false);
						IAPButton.gameObject.SetActive (true);
						SelectCurrentCar.gameObject.SetActive (false);
						string key = FindObjectOfType<Cars> ().carName + "_IAP";
						IAPButtonText.text = PlayerPrefs.GetString (key);
						OrText.SetActive (false);
					}
				}
			}
		}
		if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByLevel) {
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
					if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
						unlockByLevel.gameObject.SetActive (false);
						CoinsButton.gameObject.SetActive (true);
						IAPButton.gameObject.SetActive (true);
						SelectCurrentCar.gameObject.SetActive (false);
						CoinButtonText.text = LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue.ToString ();

						string key2 = FindObjectOfType<Cars> ().carName + "_IAP";
						IAPButtonText.text = PlayerPrefs.GetString (key2, G2WIAPHelper.DynamicPrices [RALVENIXGameConstants.Last_Current_Index]);
						OrText.SetActive (true);
					}
				}
			}
		}
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
			unlockByLevel.gameObject.SetActive (false);
			CoinsButton.gameObject.SetActive (false);
			IAPButton.gameObject.SetActive (false);
			SelectCurrentCar.gameObject.SetActive (true);
		}

		// The burger truck gets its coin button back when it is locked during the driving
		// tutorial, or at any time during the first-play tutorial.
		if (!LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IsCarUnlocked) {
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck" && !GameplayConstants.isNotDrivingTutorial) {
				CoinsButton.interactable = true;
			}
		}

		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck" && !GameplayConstants.isNotFirstGameplay) {
			CoinsButton.interactable = true;
		}

		if (RALVENIXGameConstants.Last_Current_Index >= 0 && RALVENIXGameConstants.Last_Current_Index< LocalGarageOrder.Count) {
			
			for (int i = 0; i < 5; i++) {
				if (i < LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._Health) {
					healthBars [i].GetComponent<Image> ().sprite = barON;
				} else {
					healthBars [i].GetComponent<Image> ().sprite = barOFF;
				}
			}
			DisplayCurrentTruckDetails ();
		}

		// At index 0 Previous is disabled; above 0, Next is enabled again.
		if (RALVENIXGameConstants.Last_Current_Index == 0) {
			PreviousButton.interactable = false;
			NextButton.interactable = true;
		} else if (RALVENIXGameConstants.Last_Current_Index > 0) {
			NextButton.interactable = true;
		} else {
			PreviousButton.interactable = true;
		}
	}

	/// <summary>
	/// Starts a store purchase for an IAP-unlockable car when the device reports a network
	/// connection. The callback runs when the store answers. On success it saves the unlock and
	/// CurrentCar, applies the chosen level, counts the car, logs analytics and starts ReInit; on
	/// failure it only logs. SelectCar is called right after the request, without waiting for the
	/// callback.
	/// </summary>
	public void IAPPurchaseButton()
	{
		// Back is shown again so the player can leave even if the tutorial hid it.
		if(!Btnback.gameObject.activeSelf){
			Btnback.gameObject.SetActive(true);
		}
		GAHelper.LogEvent("Get Truck " + (RALVENIXGameConstants.Last_Current_Index + 1).ToString (), "Tapped");

		// internetReachability only reports whether a network route exists, not whether the store
		// answers. With no route, an Android alert is shown instead.
		if(Application.internetReachability != NetworkReachability.NotReachable ){
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByIAP) {
				if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IAP_id != null) {
					IAP.purchaseNonconsumableProduct (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._IAP_id, (didSucceed, error) => {
						if (!didSucceed) {
							Debug.Log ("purchase error: " + error);

						} else {
							Prime31.P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);

							PlayerPrefs.SetString ("CurrentCar", LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName);
							// The level chosen in DisplayTruck becomes the stored level, so buying
							// with level 3 highlighted gives level 3.
							if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck") {
								GameplayConstants.HotDogTruckLevel = currentChosenUpgradeLevel;
							} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "IceCream_Truck"){
								GameplayConstants.IceCreamTruckLevel = currentChosenUpgradeLevel;
							} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Chinese_Truck"){
								GameplayConstants.ChineseTruckLevel = currentChosenUpgradeLevel;
							} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Mexican_Truck") {
								GameplayConstants.MexicanTruckLevel = currentChosenUpgradeLevel;
							}

							PlayerPrefs.Save ();
							Profile.CarsOwned = Profile.CarsOwned + 1;

							GAHelper.LogEvent("Buy Truck " + (int)(RALVENIXGameConstants.Last_Current_Index + 1), "GamePlayCount", ((int)RALVENIXGameConstants.GamePlayCounter).ToString(), 1);
							GAHelper.LogEvent("Buy Truck " + (int)(RALVENIXGameConstants.Last_Current_Index + 1), "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
							GAHelper.LogEvent("Buy Truck " + (int)(RALVENIXGameConstants.Last_Current_Index + 1), "Session", ((int)RALVENIXGameConstants.SessionCounter).ToString(), 1);
							GAHelper.LogEvent("Buy Truck " + (int)(RALVENIXGameConstants.Last_Current_Index + 1), "Day", ((int)RALVENIXGameConstants.DayCounter).ToString(), 1);

						    StartCoroutine(ReInit());
						}
					});
					SelectCar();
				}
			}
		}
		else {
			
			EtceteraAndroid.showAlert( "NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK" );
		}
	}

	/// <summary>
	/// Buys the viewed car with coins, together with the level chosen in DisplayTruck. The car must
	/// be coin-unlockable with a non-zero CoinValue, and the ScoreManager balance must cover both
	/// CoinValue and currentUpgradeLevelValue. It deducts CoinValue and then the extra level cost,
	/// saves the unlock, starts ReInit and selects the car. A short balance opens the tutorial
	/// no-coins pop-up on first play, and the locked-car pop-up otherwise.
	/// </summary>
	public void CoinPurchaseButton()
	{
		if (!GameplayConstants.isNotDrivingTutorial) {
			GAHelper.LogEvent("Tutorial 3","Tapped");
		}
		if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._UnlockByCoin) {
			
			if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue != 0) {

				Debug.Log ("coin blanc :" + Prime31.P31Prefs.getInt (RALVENIXGameConstants.KEY_COINBALANCE, 0) + "current coins : " + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue);

				// currentUpgradeLevelValue already includes CoinValue for a locked truck, so this
				// second test is the binding one when a higher level is highlighted; for example,
				// 16500 against a CoinValue of 9000 with the fallback burger prices.
				if (ScoreManager.GetCoinBalance () >= LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue && ScoreManager.GetCoinBalance () >= currentUpgradeLevelValue) {
					AudioManager.aud.PlayFX (AudioManager.aud.investmentFX);
					RALVENIXGameConstants.TotalCoins = RALVENIXGameConstants.TotalCoins - LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue;
					RALVENIXGameConstants.TotalCreditsUsed += LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index].CoinValue;
					Profile.CarsOwned = Profile.CarsOwned + 1;


					Prime31.P31Prefs.setBool ("CarIsUnlock_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName, true);
					PlayerPrefs.SetString ("CurrentCar", LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName);
						if(LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Burger_Truck") {
							GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ach_ProudOwner);
							GameplayConstants.HotDogTruckLevel = currentChosenUpgradeLevel;
							// The level extra comes from the upgrade table at the chosen level
							// minus 2: level 2 uses entry 0 and level 3 uses entry 1. With the
							// fallback burger values, level 3 costs 9000 + 7500 = 16500 in total,
							// the same as the displayed price.
							if(currentChosenUpgradeLevel > 1){
								RALVENIXGameConstants.TotalCoins -= burgerTruckUpgradeVals[currentChosenUpgradeLevel - 2];
							}
						} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "IceCream_Truck"){
							GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ach_SweetTooth);
							// Buying the ice cream, Chinese or Mexican truck also unlocks chapter
							// 2, 3 or 4 through ScoreManager.
							ScoreManager.UnlockChapters(2);
						GameplayConstants.IceCreamTruckLevel = currentChosenUpgradeLevel;
							if(currentChosenUpgradeLevel > 1){
								RALVENIXGameConstants.TotalCoins -= iceCreamTruckUpgradeVals[currentChosenUpgradeLevel - 2];
							}
						} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Chinese_Truck"){
							GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ach_SavoryDelight);
							ScoreManager.UnlockChapters(3);
						GameplayConstants.ChineseTruckLevel = currentChosenUpgradeLevel;
							if(currentChosenUpgradeLevel > 1){
								RALVENIXGameConstants.TotalCoins -= chineseTruckUpgradeVals[currentChosenUpgradeLevel - 2];
							}
						} else if (LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName == "Mexican_Truck"){
							GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ach_TexMex);
							ScoreManager.UnlockChapters(4);
						GameplayConstants.MexicanTruckLevel = currentChosenUpgradeLevel;
							if(currentChosenUpgradeLevel > 1){
								RALVENIXGameConstants.TotalCoins -= mexicanTruckUpgradeVals[currentChosenUpgradeLevel - 2];
							}
						}

						
						
					PlayerPrefs.Save ();
					coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
					GAHelper.LogEvent("Unlock Truck " + RALVENIXGameConstants.Last_Current_Index,"Last unlocked level",RALVENIXGameConstants.lastUnlockedLevel,1);
					GAHelper.LogEvent("Unlock Truck","Tapped");

					// currentLevelTruck is set at level 1 here; SelectCar below rebuilds it with
					// the stored level.
					if (PlayerPrefs.GetString ("CurrentCar") == "Burger_Truck") {
						GameplayConstants.currentLevelTruck = new Truck (TruckType.HotDog, 1);
					} else if (PlayerPrefs.GetString ("CurrentCar") == "IceCream_Truck") {
						GameplayConstants.currentLevelTruck = new Truck (TruckType.IceCream, 1);
					} else if (PlayerPrefs.GetString ("CurrentCar") == "Chinese_Truck") {
						GameplayConstants.currentLevelTruck = new Truck (TruckType.Chinese, 1);
					} else if (PlayerPrefs.GetString ("CurrentCar") == "Mexican_Truck") {
						GameplayConstants.currentLevelTruck = new Truck (TruckType.Mexican, 1);
					}
						GAHelper.LogEvent ("Unlock Car - Cumulative", "Tapped");

						// ReInit rebuilds the list at once but defers its Init to the end of the
						// frame, after SelectCar has run.
						StartCoroutine(ReInit());

						SelectCar ();
				}
				else {
                    if (!GameplayConstants.isNotFirstGameplay)
                    {
                        noCoinsPopupTutorial.SetActive(true);
                    } else
                    {
                        CarLockedPopUp.SetActive(true);
                    }
                }
			}
		}
	}

	public void LaterCar(){
		CarLockedPopUp.SetActive(false);
	}

	/// <summary>
	/// Closes the pop-up and opens the store scene on top of the garage.
	/// </summary>
	public void CarPopUpStore(){
		CarLockedPopUp.SetActive(false);
		OpenStore ();
	}

	/// <summary>
	/// Saves the scene car's carName as CurrentCar and builds GameplayConstants.currentLevelTruck
	/// with that truck's stored level. It then routes the player. On first play it opens the
	/// tutorial pop-up and marks the first play done. After the driving tutorial it goes to level
	/// select for that truck. Otherwise BackToChapterSelectButton picks the destination.
	/// </summary>
	public void SelectCar ()
	{
		SelectCurrentCar.GetComponentInChildren<Text> (true).text = "SELECTED";

		// The name comes from the Cars object found in the scene, not from LocalGarageOrder, so it
		// follows whichever car prefab is spawned.
		PlayerPrefs.SetString ("CurrentCar", FindObjectOfType<Cars> ().carName);
		PlayerPrefs.Save ();

		Debug.Log ("CurrentCar " + PlayerPrefs.GetString ("CurrentCar"));

		if (PlayerPrefs.GetString ("CurrentCar") == "Burger_Truck") {
			GameplayConstants.currentLevelTruck = new Truck (TruckType.HotDog, GameplayConstants.HotDogTruckLevel);
		} else if (PlayerPrefs.GetString ("CurrentCar") == "IceCream_Truck") {
			GameplayConstants.currentLevelTruck = new Truck (TruckType.IceCream, GameplayConstants.IceCreamTruckLevel);
		} else if (PlayerPrefs.GetString ("CurrentCar") == "Chinese_Truck") {
			GameplayConstants.currentLevelTruck = new Truck (TruckType.Chinese, GameplayConstants.ChineseTruckLevel);
		} else if (PlayerPrefs.GetString ("CurrentCar") == "Mexican_Truck") {
			GameplayConstants.currentLevelTruck = new Truck (TruckType.Mexican, GameplayConstants.MexicanTruckLevel);
		}
		
        if (!GameplayConstants.isNotFirstGameplay)
        {
            tutorialPopup.SetActive(true);
            // Once this is set, the next SelectCar call takes the level-select or chapter routes
            // instead of the pop-up.
            GameplayConstants.isNotFirstGameplay = true;
        } else if (GameplayConstants.isNotDrivingTutorial) {
			StartTruckLevel ();
		} else {
			BackToChapterSelectButton ();
		}

	}
    
	public void CloseSlider(){

	}

	public void DriveButton ()
	{
		// Clears the flag that BuyButton sets; UpgradeTruck calls BuyButton before selecting the
		// car.
		LevelSelect.isFromGarage = false;
	}

	public void BuyButton ()
	{
		LevelSelect.isFromGarage = true;
	}

	/// <summary>
	/// Sends the player to LevelSelect at the last level played with the current truck, never below
	/// that truck's first level: 1, 15, 35 or 53. The area follows from the level: below 15 is area
	/// 1, 15 to 34 area 2, 35 to 51 area 3, and 52 or higher area 4. For example, a Chinese truck
	/// with lastChineseLevel 40 opens level 40 in area 3, and a new Mexican truck opens level 53 in
	/// area 4.
	/// </summary>
	public void StartTruckLevel ()
	{
		RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
		// currentLevelTruck must already be set, as SelectCar does. For any other truck type, the
		// previous nextLevelNumber is kept.
		if (GameplayConstants.currentLevelTruck.truckType == TruckType.HotDog) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastBurgerLevel > 1) ? GameplayConstants.lastBurgerLevel : 1;
		} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.IceCream) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastIceCreamLevel > 15) ? GameplayConstants.lastIceCreamLevel : 15;
		} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.Chinese) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastChineseLevel > 35) ? GameplayConstants.lastChineseLevel : 35;
		} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.Mexican) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastMexicanLevel > 53) ? GameplayConstants.lastMexicanLevel : 53;
		}
		if (LevelSelect.nextLevelNumber < 15) {
			LevelSelect.areaSelected = 1;
		} else if (LevelSelect.nextLevelNumber >= 15 && LevelSelect.nextLevelNumber < 35) {
			LevelSelect.areaSelected = 2;
		} else if (LevelSelect.nextLevelNumber >= 35 && LevelSelect.nextLevelNumber < 52) {
			LevelSelect.areaSelected = 3;
		} else if (LevelSelect.nextLevelNumber >= 52) {
			LevelSelect.areaSelected = 4;
		}
		print ("lvn no" + LevelSelect.nextLevelNumber);
		SceneManager.LoadScene ("LevelSelect");
	}

	/// <summary>
	/// Leaves the garage. Challenge mode always returns to LevelSelect_Challenge, and story mode
	/// after the first play returns to LevelSelect. Otherwise, a visit from level select or from a
	/// level end returns to the matching level select and clears its flag. Anything else goes to
	/// ChapterSelect, which is told when the visit came from the garage tutorial. Earlier branches
	/// win, so GarageFromLevelEnd is cleared only on its own path.
	/// </summary>
	public void BackToChapterSelectButton ()
	{
		if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
			RALVENIXGameConstants.GarageFromLevelSelect = false;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
            SceneManager.LoadScene("LevelSelect_Challenge");
		} else if (RALVENIXGameConstants.gameModePF == GameModePF.STORY && GameplayConstants.isNotFirstGameplay) {
            RALVENIXGameConstants.GarageFromLevelSelect = false;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
            SceneManager.LoadScene("LevelSelect");
        } else if (RALVENIXGameConstants.GarageFromLevelSelect) {
            RALVENIXGameConstants.GarageFromLevelSelect = false;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
            if (RALVENIXGameConstants.gameModePF == GameModePF.STORY)
            {
                SceneManager.LoadScene("LevelSelect");
            } else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
                SceneManager.LoadScene("LevelSelect_Challenge");
            }
        } else if (RALVENIXGameConstants.GarageFromLevelEnd) {
			RALVENIXGameConstants.GarageFromLevelSelect = false;
            RALVENIXGameConstants.gameState = GameStates.LEVEL_SELECT;
			RALVENIXGameConstants.GarageFromLevelEnd = false;

			if (RALVENIXGameConstants.gameModePF == GameModePF.STORY)
			{
                SceneManager.LoadScene("LevelSelect");
			} else if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE) {
                SceneManager.LoadScene("LevelSelect_Challenge");
			}
        }
		 else {
			RALVENIXGameConstants.gameState = GameStates.CHAPTER_SELECT;
            if (!GameplayConstants.isNotFirstGameplay)
            {
				ChapterSelect.isComingFromGarageTutorial = true;
            }
            SceneManager.LoadScene("ChapterSelect");
		}
	}

	public void CloseSliderPurchaseButton()
	{		
		// Restores the viewed car's saved colour code, stored under "CurrentColorOf_" plus its
		// name; PlayerPrefs.GetInt returns 0 when the key is missing.
		int tempData = PlayerPrefs.GetInt ("CurrentColorOf_" + LocalGarageOrder [RALVENIXGameConstants.Last_Current_Index]._CarName);
		Debug.Log ("Color code : " + tempData);
		FindObjectOfType<Cars> ().SwitchColor (tempData);
	}
		
	public void ColorSliderPurchaseButton ()
	{
		// Charges colorsliderunlock_coins from the ScoreManager balance and marks the colour
		// picker as bought. With too few coins, nothing happens.
		if (ScoreManager.GetCoinBalance () >= RALVENIXGameConstants.colorsliderunlock_coins) {
			RALVENIXGameConstants.IsColorPickerPurchased = true;

			Color tempColor = new Color (1, 0, 0, 1F);
			RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance () - RALVENIXGameConstants.colorsliderunlock_coins; 

			PlayerPrefs.Save ();

			RALVENIXGameConstants.TotalCreditsUsed = RALVENIXGameConstants.TotalCreditsUsed + RALVENIXGameConstants.colorsliderunlock_coins;
			coinBalance.text = ScoreManager.GetCoinBalance ().ToString ();
		} else {
			
		}

	}
    
	public void OpenStore ()
	{
		// The store is loaded additively, so the garage stays loaded underneath and keeps its
		// state.
		GAHelper.LogEvent("Open Store","Source","Garage",1);
		RALVENIXGameConstants.gameState = GameStates.STORE;
		SceneManager.LoadScene ("Store",LoadSceneMode.Additive);
	}

	/// <summary>
	/// Buys the all-trucks pack. On success it logs analytics, removes the banner and exit ads,
	/// sets the combo and ad-free flags, and unlocks all levels. It then hides the combo button,
	/// saves every car's unlock, sets all cars to unlocked with no purchase route, and starts
	/// ReInit.
	/// </summary>
	public void IAP_Combo(){
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Get IAP 6", "Tapped");
            GAHelper.LogRichEvent("Get IAP 6", new string[0]);
            IAP.purchaseNonconsumableProduct("com.ralnovan.unloackalltruckcoinpack1", (didSucceed, error) =>
            {
                Debug.Log("Purchasing: com.ralnovan.unloackalltruckcoinpack1");
                if (!didSucceed)
                {
                    // For any error string, empty or not, one side of this test is true, so a
                    // failed purchase always returns here.
                    if (error != string.Empty || string.IsNullOrEmpty(error))
                    {
                        Debug.Log("Purchase Error: " + error);
                        return;
                    }
                }
                GAHelper.LogRichEvent("Buy IAP 6", new string[0]);
                GAHelper.LogEvent("Buy IAP 6", "GamePlayCount", ((int)RALVENIXGameConstants.GamePlayCounter).ToString(), 1);
                GAHelper.LogEvent("Buy IAP 6", "Last unlocked level", RALVENIXGameConstants.lastUnlockedLevel, 1);
                GAHelper.LogEvent("Buy IAP 6", "Session", ((int)RALVENIXGameConstants.SessionCounter).ToString(), 1);
                GAHelper.LogEvent("Buy IAP 6", "Day", ((int)RALVENIXGameConstants.DayCounter).ToString(), 1);
                MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubBannerPhoneID : RALVENIXGameConstants.mopubBannerTabID);
                MoPub.destroyBanner(DeviceSize.isPhone() ? RALVENIXGameConstants.mopubExitAdPhoneID : RALVENIXGameConstants.mopubExitAdTabID);
                RALVENIXGameConstants.ComboPurchased = true;
                RALVENIXGameConstants.AdsPurchased = true;
                ScoreManager.UnlockLevels();
                ComboButton.SetActive(false);
                // The saved unlock key takes its name from LocalGarageOrder while the flags go to
                // the Cars array. Both hold the same cars, so every car ends up both saved and
                // flagged.
                for (int i = 0; i < CarProperties._instance.Cars.Length; i++)
                {
                    Prime31.P31Prefs.setBool("CarIsUnlock_" + LocalGarageOrder[i]._CarName, true);
                    PlayerPrefs.Save();
                    CarProperties._instance.Cars[i]._IsCarUnlocked = true;
                    CarProperties._instance.Cars[i]._UnlockByCoin = false;
                    CarProperties._instance.Cars[i]._UnlockByIAP = false;
                    CarProperties._instance.Cars[i]._UnlockByLevel = false;
                }
                StartCoroutine(ReInit());
            });
        } else {
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
        }
		//combopack with adremove
	}

	/// <summary>
	/// Offers a rewarded video after an upgrade could not be paid. The watch counter rises on every
	/// online attempt, even when no video is ready, and the pop-up closes either way.
	/// isRewardFromLevelSelect is set before RALVENIXAdHelper shows the ad.
	/// </summary>
	public void WatchVideo() {
			if (Application.internetReachability != NetworkReachability.NotReachable) {
            RALVENIXGameConstants.NoOFAdsWatchedForCoins++;

            if (IronSource.Agent.isRewardedVideoAvailable())
            {
                RALVENIXGameConstants.isRewardFromLevelSelect = true;
                RALVENIXAdHelper.ShowRewardedVideo();
            } else
            {
                EtceteraAndroid.showAlert("No Video Available.", "Please Try Again Later.", "OK");
            }
            watchVideoPopup.SetActive(false);
        } else {
            GAHelper.LogEvent("Garage", "No Internet");
            EtceteraAndroid.showAlert("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
	}

	public void FireEvent(string evt){
		GAHelper.LogEvent(evt, "Tapped");
		Debug.Log(evt);
	}

	/// <summary>
	/// Marks both tutorials as done, unlocking the achievement only the first time. It then sends
	/// the player to LevelSelect at the current truck's last level, with the same floors as
	/// StartTruckLevel, and also saves that level as startLevelNo. currentLevelTruck must already
	/// be set.
	/// </summary>
	public void EndTutorial(){
        if (!GameplayConstants.isNotDrivingTutorial)
        {
            RALVENIXGameConstants.showFirstTimeArrow = true;
            GameServicesHelper.UnlockAchievements(RALVENIXGameConstants.ach_PerfectDriver);

        }
        GameplayConstants.isNotDrivingTutorial = true;
		GameplayConstants.isNotFirstGameplay = true;
		LevelSelect.isFromGameOver = true;

		if (GameplayConstants.currentLevelTruck.truckType == TruckType.HotDog) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastBurgerLevel > 1) ? GameplayConstants.lastBurgerLevel : 1;
		} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.IceCream) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastIceCreamLevel > 15) ? GameplayConstants.lastIceCreamLevel : 15;
		} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.Chinese) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastChineseLevel > 35) ? GameplayConstants.lastChineseLevel : 35;
		} else if (GameplayConstants.currentLevelTruck.truckType == TruckType.Mexican) {
			LevelSelect.nextLevelNumber = (GameplayConstants.lastMexicanLevel > 53) ? GameplayConstants.lastMexicanLevel : 53;
		}

        RALVENIXGameConstants.startLevelNo = LevelSelect.nextLevelNumber;

		SceneManager.LoadScene ("LevelSelect");
	}

	public void AddCoins()
	{
		// Adds CoinPack_3 to the balance read from ScoreManager and writes the sum back as
		// TotalCoins.
		RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance () + RALVENIXGameConstants.CoinPack_3;
		PlayerPrefs.Save ();
	}
}
