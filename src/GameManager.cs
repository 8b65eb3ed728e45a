/*
 * Runs one driving level from load to result. At load it sets up music, analytics and the player's
 * truck. Each frame it drives a state machine through play, revive, win and loss, and it tracks
 * the ordered chain of parking spots the player must finish. Awake publishes the static
 * gameManager and picks free-drive or level mode. Start spawns the truck named by the "CurrentCar"
 * pref, reads its health and applies challenge timers or minimum speeds by level number. Update
 * then turns steering input into car steering and moves currentGameState, while Parked, given a
 * spot index, completes spots in order and sets GAMEWIN once none is left enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using StarterAssets;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Awake sets this to the newest instance, and other code reaches the level through it; Start
	/// and the loss branch of Update also read it. It is null until a level's Awake has run.
	/// </summary>
	public static GameManager gameManager = null;
	
	private enum DOWNLOAD_ASSET_TYPE
	{
		PACK_1,
		PACK_2,
		PACK_3,
		ASSET_TYPE_NONE
	}

	string _Text = "STAY TUNED TO EXPLORE MORE OF CITY WITH YOUR FRIENDS!";

	DOWNLOAD_ASSET_TYPE assetType = DOWNLOAD_ASSET_TYPE.ASSET_TYPE_NONE;

	/// <summary>
	/// Update has a case for every value but PAUSED, which falls to the default and does nothing.
	/// GAMELOSE and GAMEWIN do their end-of-level work in one frame and then move on to OTHER (or,
	/// for a loss, first to REVIVE).
	/// </summary>
	public enum AllGameStates
	{
		WAITING,
		INGAME,
		PAUSED,
		GAMEWIN,
		GAMELOSE,
		REVIVE,
		OTHER
	}

	public AllGameStates currentGameState;

	/// <summary>
	/// During INGAME with hasTimer set and isTimetrial off, this is maxTimeInSeconds minus whole
	/// seconds since load plus timeToStartGame, so 120 − 45 + 3 = 78. Otherwise settimer sets it.
	/// </summary>
	[HideInInspector] public int timeRemaining;
	[HideInInspector] public int timeToStartGame;
	/// <summary>
	/// Awake overwrites the inspector value with 4, and Start then replaces it with the health
	/// constant for a known truck name.
	/// </summary>
	public int maxDamage = 3;
	public int maxTimeInSeconds = 120;
	/// <summary>
	/// Awake and Start reset this to maxDamage, and accuracy tests set it to 1. The loss analytics
	/// read 2, 1 and 0 as the first, second and third crash.
	/// </summary>
	[HideInInspector] public int currentDamage = 5;
	public int notificationTime = 5;

	/// <summary>
	/// currentDrive holds this type, but Update's steering branches look only at currentDriveLocal.
	/// </summary>
	public enum allDrives
	{
		// PreviousCode
		LEFT_HAND,
		RIGHT_HAND,
		ACCELEROMETER,
		BUTTONS,

		BUTTONS_RIGHT
	}

	/// <summary>
	/// In Update, ACCELEROMETER steers by tilt and BUTTONS by buttonSensitivity. STEERING, handled
	/// by the final else, reads the on-screen wheel.
	/// </summary>
	public enum allDrivesLocal
	{
		STEERING,
		BUTTONS,
		ACCELEROMETER
	}
	/// <summary>
	/// Serializable so the inspector shows a flag and a sprite array for each companion; justin
	/// starts out true.
	/// </summary>
	[Serializable]
	public class characterSlect
	{
		public bool justin = true;
		public bool olivia;
		public bool micheal;
		public bool Mia;

		public Sprite[] sp_justin;
		public Sprite[] sp_olivia;
		public Sprite[] sp_micheal;
		public Sprite[] sp_mia;
	}
	public allDrives currentDrive;
	public allDrivesLocal currentDriveLocal;
	public bool isFirstLevel;
	/// <summary>
	/// For single-car levels Start fills this, curCar and myCar from the spawned truck. Otherwise
	/// chagecarfortimetrial or SwitchCar sets them.
	/// </summary>
	[HideInInspector] public Rigidbody myCarRigidbody;
	[HideInInspector] public Cars curCar;

	/// <summary>
	/// The array order is the route order and index 0 is the first target. Parked treats an enabled
	/// MainParker as a spot not yet completed, and Awake and Start both need at least one entry.
	/// </summary>
	public MainParker[] allParkings;
	/// <summary>
	/// Placed 5 units above the current target spot.
	/// </summary>
	public Transform arrow;
	public String startupText;
	/// <summary>
	/// Static flag reset to false in Start and set to true on a win, on a finished loss and by
	/// TimeUp.
	/// </summary>
	public static bool levelEnd;
	public bool manualSelect;

	/// <summary>
	/// Index into carsContainer.allCars that _displayPointer uses when manualSelect is on.
	/// </summary>
	public int carCounter;
	public GameObject pointercompass;     //Reverse pointer
	private GameObject tempObject;              //Gameobject in which enabled reverse pointer will be placed

	/// <summary>
	/// The active target: allParkings[0] at startup, then advanced by Parked when the next spot is
	/// revealed.
	/// </summary>
	[HideInInspector] public GameObject currentParkingspot;

	[HideInInspector] public VehicleControl myCar;
	[HideInInspector] public Steering steer;

	private int currentCarNumber;
	public bool isRaining;
	/// <summary>
	/// hasTimer and isTimetrial pick the timer formula in Update, and a time trial that reaches
	/// zero triggers the revive offer.
	/// </summary>
	public bool hasTimer = false;
	public bool isTimetrial = false;
	public TimeTrail tt;

	private int successCount;
	public Sprite character;
	public UnityEngine.UI.Image AssignCharater;

	private AllCarsContainer carsContainer;
	[HideInInspector] public int carNumber;

	/// <summary>
	/// On a free-drive loss, GetCollectedStarsRange turns this into a bucket label.
	/// </summary>
	[HideInInspector] public int starCollectedInFreeDrive = 0;
	public characterSlect CompanionSelect;
	public bool isFreeMode;

	/// <summary>
	/// Level time at which the revive panel opened; REVIVE ends 3 seconds after it.
	/// </summary>
	[HideInInspector] private float reviveStartTimer = 0;

	[HideInInspector] public bool ignoredRule = false;

	public bool headlightsON;
	/// <summary>
	/// Stays false until a revive window runs out. Once it is true, GAMELOSE no longer offers a
	/// revive and goes on to the loss summary.
	/// </summary>
	private bool revived;

	[HideInInspector] public bool addedNewHud;
	[HideInInspector] public int HudCounter = 0;

	[HideInInspector] public bool hasStartButton;

	public Sprite normalInstructorImage;
	public Sprite happyInstructorImage;
	public Sprite angryInstructorImage;
	public GameObject map;
	public bool hasInstructor;
	public int thisLevelNumber;
	public int nextLevelNumber;
	public bool multiParkingLevel;

	// RALVENIX - Level UI Score Display
	[HideInInspector] public int coinsDeductedForSeatBelt;
	[HideInInspector] public int coinsDeductedForBlinker;
	[HideInInspector] public int coinsDeductedForRoadsigns;
	[HideInInspector] public int totalCreditsDeducted;
	[HideInInspector] public int coinsAddedForBlinkers;
	[HideInInspector] public int coinsAddedForSeatBelt;
	[HideInInspector] public int coinsAddedForRoadSigns;
	[HideInInspector] public int totalCreditsEarned;

	public bool isChallengeLevel;
	[HideInInspector] public bool timerStarted;
	public bool isSpeedLimitLevel;
	/// <summary>
	/// Defaults to 140; in challenge mode Start overrides it for levels 4, 9, 14, 19 and 23.
	/// </summary>
	[HideInInspector] public int minSpeedLimit = 140;
	/// <summary>
	/// Captured from ScoreManager when a win or a loss is handled.
	/// </summary>
	[HideInInspector] public int oldCoinsBalance;

	private float startTime;
	public static String timeString;
	private float guiTime;
	private int min;
	private int sec;
	private int frac;
	/// <summary>
	/// Drives steering in BUTTONS mode, where Update scales it by 10 and by a frame-time factor.
	/// </summary>
	[HideInInspector] public float buttonSensitivity;

	/// <summary>
	/// On reaching a later spot in levels 33, 56, 58 or 70, Parked shows this popup with page_1 and
	/// a level-specific passenger line.
	/// </summary>
	public GameObject secondParkingPopup;
	public GameObject page_1;
	public Text secondParkingPopupText;

	public GameObject driveTutorialPopup;
	public GameObject gameStartDialogue;

	public InGameHUD gameHUD;

	// RALVENIX - GA - Level Time
	public DateTime levelStartTime;
	/// <summary>
	/// On a loss, the gap between levelStartTime and this time is logged in milliseconds.
	/// </summary>
	public DateTime levelOverTime;
	bool comboPurchased;

	public bool isAccuracyTest;
	/// <summary>
	/// Found lazily in Parked and cycled off and on whenever the target changes.
	/// </summary>
	private Compass tempCompass;
	private GameObject temp_ref_obj;
	/// <summary>
	/// The last index passed to Parked. TimeTrail.carchanging receives it plus one.
	/// </summary>
	[HideInInspector] public int currentParkingNumber = 0;
	/// <summary>
	/// Adds up frame time only while timerStarted is true, so the countdown holds still until
	/// something sets that flag.
	/// </summary>
	[HideInInspector] public float timer = 0;
	int starsCount = 0;
	[HideInInspector] public bool gotHitwithAi = false;
	public int NoOfcheckpoints;

	/// <summary>
	/// AdjustLevelNumber runs first so that Start's challenge lookups by thisLevelNumber see the
	/// adjusted number. A driving tutorial hides the start dialogue and goes straight to INGAME
	/// instead of waiting for a tap.
	/// </summary>
	void Awake()
	{
		AdjustLevelNumber();

		if(!GameplayConstants.isNotDrivingTutorial)
		{
			gameStartDialogue.SetActive(false);
			driveTutorialPopup.SetActive(false);
			currentGameState = AllGameStates.INGAME;
		}

		// Set during Awake so other scripts can use the static handle from their Start, which
		// Unity runs after every Awake in the loaded scene.
		gameManager = this;
		
		// Random.Range with int bounds excludes the upper bound, so this picks any valid index
		// into DrivingAudio.
		AudioManager.aud.PlayMusic(AudioManager.aud.DrivingAudio[UnityEngine.Random.Range(0, AudioManager.aud.DrivingAudio.Length)]);
		AudioManager.aud.PlayFX(AudioManager.aud.truckStartFX);

		// This value only holds until Start reads the truck's health; known trucks replace it.
		maxDamage = 4;
		currentDamage = maxDamage;
		RALVENIXGameConstants.gameOverByPedestrian = false;

		if (isFreeMode)
		{
			RALVENIXGameConstants.isPlayingFreeDrive = true;
			// Free drive adds the HUD scene on top of the level scene.
			SceneManager.LoadScene("HUD", LoadSceneMode.Additive);
		}
		else
		{
			RALVENIXGameConstants.isPlayingFreeDrive = false;
		}


		currentParkingspot = allParkings[0].gameObject;

		// GameConstants.constants may be absent, and then the scene marker is skipped.
		if (GameConstants.constants)
			GameConstants.constants.currentScene = GameConstants.Scenes.LEVEL_SELECT;

		// The analytics area comes from the start level: 1–15 is area 1, 16–36 area 2, 37–56 area
		// 3 and anything else area 4. Level 20, for example, logs "Area 2 Level 20 - Drive Start".
		if(RALVENIXGameConstants.startLevelNo <= 15)
		{
			GAHelper.LogEvent("Area 1 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - Drive Start", "Tapped");
		}
		else if(RALVENIXGameConstants.startLevelNo > 15 && RALVENIXGameConstants.startLevelNo <= 36)
		{
			GAHelper.LogEvent("Area 2 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - Drive Start", "Tapped");
		}
		else if (RALVENIXGameConstants.startLevelNo > 36 && RALVENIXGameConstants.startLevelNo <= 56)
		{
			GAHelper.LogEvent("Area 3 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - Drive Start", "Tapped");
		}
		else
		{
			GAHelper.LogEvent("Area 4 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - Drive Start", "Tapped");
		}
	}

	void Start()
	{
		// RALVENIX - GameA - Level Start
		levelStartTime = System.DateTime.Now;

		// This container gives the spawn pose and becomes the truck's parent, so it must exist on
		// single-car levels.
		carsContainer = FindObjectOfType<AllCarsContainer>();

		// In challenge mode, levels 2, 5, 8, 12, 15, 18, 22 and 24 take their time limit from
		// constants, and levels 4, 9, 14, 19 and 23 take a minimum speed. Other levels keep their
		// inspector values.
		if (RALVENIXGameConstants.gameModePF == GameModePF.CHALLENGE)
		{
			{
				if(thisLevelNumber == 2)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_2;
				}
				if(thisLevelNumber == 5)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_5;
				}
				if(thisLevelNumber == 8)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_8;
				}
				if(thisLevelNumber == 12)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_12;
				}
				if(thisLevelNumber == 15)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_15;
				}
				if(thisLevelNumber == 18)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_18;
				}
				if(thisLevelNumber == 22)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_22;
				}
				if(thisLevelNumber == 24)
				{
					maxTimeInSeconds = RALVENIXGameConstants.Challenges_Timer_Level_24;
				}

				if(thisLevelNumber == 4)
				{
					minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_4;
				}
				if(thisLevelNumber == 9)
				{
					minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_9;
				}
				if(thisLevelNumber == 14)
				{
					minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_14;
				}
				if(thisLevelNumber == 19)
				{
					minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_19;
				}
				if(thisLevelNumber == 23)
				{
					minSpeedLimit = RALVENIXGameConstants.Minimum_Speed_Level_23;
				}
			}
		}

		// Free drive loads the star spawner scene for newyork or washington; any other city loads
		// none.
		if (isFreeMode)
		{
			if (RALVENIXGameConstants.freeDriveCity == "newyork")
			{
				Application.LoadLevelAdditive("StarSpawn");
			}
			else if (RALVENIXGameConstants.freeDriveCity == "washington")
			{
				Application.LoadLevelAdditive("StarSpawn_washington");
			}
		}

		// Multi-parking levels skip this spawn and get their car from TimeTrail through SwitchCar
		// or chagecarfortimetrial. Here the prefab comes from Resources under "CarsPrefab/" plus
		// the saved car name.
		if (!multiParkingLevel)
		{
			carNumber = PlayerPrefs.GetInt("Car", 0);		
			// A missing key makes GetString return an empty string, so a first run falls back to
			// Burger_Truck.
			if(PlayerPrefs.GetString("CurrentCar") == null || PlayerPrefs.GetString("CurrentCar") == String.Empty)
			{
				PlayerPrefs.SetString("CurrentCar", "Burger_Truck");
			}

			Debug.Log("CurrentCar " + PlayerPrefs.GetString("CurrentCar"));
			GameObject newCar = (GameObject)Instantiate(Resources.Load("CarsPrefab/" + PlayerPrefs.GetString("CurrentCar")), carsContainer.allCars[0].transform.position, carsContainer.allCars[0].transform.rotation);
			newCar.transform.parent = carsContainer.transform;
			// Raised 0.55 units above the first container car's position.
			newCar.transform.position = new Vector3(newCar.transform.position.x, newCar.transform.position.y + 0.55f, newCar.transform.position.z);
			
			newCar.SetActive(true);
			myCar = newCar.GetComponent<VehicleControl>();
			curCar = newCar.GetComponent<Cars>();
			myCarRigidbody = myCar.GetComponent<Rigidbody>();
		}

		// The rain follows the truck, which is only in place from here on.
		if (isRaining)
		{
			GameObject.Find("Rain").transform.parent = myCar.transform;
		}

		// RALVENIX - Damage Notification
		if (myCar != null)
		{
			if (curCar.carName == "Burger_Truck")
			{
				maxDamage = GameplayConstants.HotDogTruckHealth;
			}
			else if (curCar.carName == "IceCream_Truck")
			{
				maxDamage = GameplayConstants.IceCreamTruckHealth;
			}
			else if (curCar.carName == "Chinese_Truck")
			{
				maxDamage = GameplayConstants.ChineseTruckHealth;
			}
			else if (curCar.carName == "Mexican_Truck")
			{
				maxDamage = GameplayConstants.MexicanTruckHealth;
			}
		}

		print("Max damage " + maxDamage);
		
		GameObject trafficContainer = GameObject.Find("TrafficCarsContainer");
		GameObject trffLights = GameObject.Find("trafficlights");
		if (trffLights == null)
		{
			trffLights = GameObject.Find("trafficlights (1)");
		}
		// The traffic container goes into a new runtime scene named "traffic".
		if (trafficContainer != null)
		{
			Scene s = SceneManager.CreateScene("traffic");
			SceneManager.MoveGameObjectToScene(trafficContainer, s);
		}

		print(maxDamage + " health");
		// RALVENIX -- Combo
		comboPurchased = GameConstants.ComboPurchased;

		// Reset only now, because maxDamage has its final value at this point.
		currentDamage = maxDamage;
		levelEnd = false;


		if (isFirstLevel)
			Time.timeScale = 1;
		else
			Time.timeScale = 1;


		if (arrow != null)
			arrow.position = new Vector3(allParkings[0].transform.position.x, allParkings[0].transform.position.y + 5,
				allParkings[0].transform.position.z);


		// Counts level starts across sessions.
		int launches = PlayerPrefs.GetInt("playcount", 0);
		PlayerPrefs.SetInt("playcount", launches + 1);
		Dictionary<string, string> playCount = new Dictionary<string, string>();


		// --------------------------SENDING GA EVENT ----------------------------
		currentCarNumber = PlayerPrefs.GetInt("Car");

		if (myCar != null)
		{
			playCount.Add("Vehicle ", myCar.GetComponent<Cars>().carName);
		}

		// unloading pause gameobjects if the are loaded already
		if (GetLoadedSceneByName("Pause"))
		{
			SceneManager.UnloadScene("Pause");
			Time.timeScale = 1;
		}

		starsCount = 0;
		gotHitwithAi = false;
		// This object's AudioSource is turned on 2 seconds after Start.
		Invoke("StartAudio", 2f);
		if (UIManager.ui != null)
		{
			// The STEERING branch of Update fetches this lazily if it is still null.
			steer = UIManager.ui.steering;
		}

		currentParkingspot = allParkings[0].gameObject;

		if(isAccuracyTest)
		{
			// An accuracy test leaves a single hit before a loss.
			currentDamage = 1;
		}

		// These counters feed the "Reason to lose" text for city, snow, rain, free and road-sign
		// modes.
		GameConstants.citydamage = 0;
		GameConstants.signaldemage = 0;
		GameConstants.gameplayCount++;

		if (GameObject.Find("Map") != null)
		{
			map = GameObject.Find("Map");

			map.SetActive(false);
		}

		RALVENIXGameConstants.currentStarCount = 0;

		// Only a free-drive restart clears its flag and starts the car cameras here.
		if (GameManager.gameManager.isFreeMode && RALVENIXGameConstants.isFreeDriveRestart)
		{
			RALVENIXGameConstants.isFreeDriveRestart = false;
			Camera.main.GetComponent<CarCameras>().StartCam();
		}

		timeString = string.Empty;
		startTime = Time.time;

		// Picks 0, 1 or 2.
		GameplayConstants.currentBGID = UnityEngine.Random.Range(0, 3);
	}

	/// <summary>
	/// CancelInvoke drops any further pending calls before the AudioSource is enabled.
	/// </summary>
	void StartAudio()
	{
		CancelInvoke("StartAudio");
		GetComponent<AudioSource>().enabled = true;
	}

	/// <summary>
	/// Only start levels 41–75 overwrite the inspector numbers, so 50 gives thisLevelNumber 50 and
	/// nextLevelNumber 51.
	/// </summary>
	void AdjustLevelNumber()
	{
		if (RALVENIXGameConstants.startLevelNo > 40 && RALVENIXGameConstants.startLevelNo <= 75)
		{
			thisLevelNumber = RALVENIXGameConstants.startLevelNo;
			nextLevelNumber = RALVENIXGameConstants.startLevelNo + 1;
		}
	}

	private void Update()
	{
		switch (currentGameState)
		{
			case AllGameStates.WAITING:
				if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
				{
						currentGameState = AllGameStates.INGAME;
				}
				break;
			case AllGameStates.INGAME:
				// Escape is tried in a fixed order. It pauses when not already paused and no popup
				// is open, else closes the auto-drive popup, else closes the video popup, else
				// resumes a pause made by Escape.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					if(!UIManager.IsEscapePause && UIManager.ui != null && !UIManager.ui.autoDrivePopup.activeSelf && !UIManager.ui.watchVideoPopup02.activeSelf)
					{
						UIManager.ui._Pause();
						UIManager.IsEscapePause = true;
					}
					else if(Input.GetKeyDown(KeyCode.Escape) && UIManager.ui.autoDrivePopup.activeSelf && !UIManager.ui.watchVideoPopup02.activeSelf)
					{
						UIManager.ui.HideAutoDrivePopup();
					}
					else if(Input.GetKeyDown(KeyCode.Escape) && UIManager.ui.watchVideoPopup02.activeSelf)
					{
						UIManager.ui.watchVideoPopup02.SetActive(false);
					}
					else if(UIManager.IsEscapePause)
					{
						UIManager.ui.Resume();
					}
				}

				if (currentDriveLocal == allDrivesLocal.ACCELEROMETER)
				{
					if (myCar != null)
						myCar.CarSteer((Input.acceleration.x) * Mathf.Abs(Input.acceleration.x) *
									   RALVENIXGameConstants.sensitivity[RALVENIXGameConstants.tiltSensitivity] * 2);
									   
					if (curCar != null)
					{
						// The wheel model turns by −steer × 200 degrees around z.
						curCar.steeringWheel.localEulerAngles = new Vector3(curCar.steeringWheel.localEulerAngles.x, curCar.steeringWheel.localEulerAngles.y, -myCar.steer * 200);
					}
				}
				else if (currentDriveLocal == allDrivesLocal.BUTTONS)
				{
					if (myCar != null)
					{
						int tempSens = 0;
						if (RALVENIXGameConstants.tiltSensitivity >= 4)
						{
							tempSens = 4;
						}
						else
						{
							tempSens = RALVENIXGameConstants.tiltSensitivity;
						}
						// Lerp from 0 with t = 2·deltaTime is buttonSensitivity × 10 × 2·deltaTime
						// while t ≤ 1. At 1 and 0.02 s per frame that is 0.4, times the
						// sensitivity entry.
						myCar.CarSteer(Mathf.Lerp(0, buttonSensitivity * 10, 2 * Time.deltaTime) * RALVENIXGameConstants.sensitivity[RALVENIXGameConstants.tiltSensitivity]);

						curCar.steeringWheel.localEulerAngles = new Vector3(curCar.steeringWheel.localEulerAngles.x, curCar.steeringWheel.localEulerAngles.y, -myCar.steer * 200);

						// The wheel model's angle is held at ∓200 once steer × 200 goes past ±180.
						if (myCar.steer * 200 > 180)
						{
							curCar.steeringWheel.localEulerAngles = new Vector3(curCar.steeringWheel.localEulerAngles.x, curCar.steeringWheel.localEulerAngles.y, -200);
						}
						if (myCar.steer * 200 < -180)
						{
							curCar.steeringWheel.localEulerAngles = new Vector3(curCar.steeringWheel.localEulerAngles.x, curCar.steeringWheel.localEulerAngles.y, 200);
						}

					}
				}
				else
				{
					// The wheel Steering component is looked up lazily if Start found none.
					if (steer == null && UIManager.ui!= null)
					{
						steer = UIManager.ui.steeringWheel.GetComponent<Steering>();
					}

					if (myCar != null && steer != null)
					{
						myCar.CarSteer(steer.GetAngle() * RALVENIXGameConstants.sensitivity[RALVENIXGameConstants.tiltSensitivity]);
					}
				}
				if (myCarRigidbody != null)
				{
					// Drag is zero while driving; the revive and end states raise it to bring the
					// car to rest.
					myCarRigidbody.drag = 0;
					myCarRigidbody.angularDrag = 0;
				}
				// In the macOS editor, LeftShift forces a win.
				if (Application.platform == RuntimePlatform.OSXEditor && Input.GetKeyDown(KeyCode.LeftShift))
				{
					UIManager.ui.HideGoodText();
					GameData.levelWon = true;
					currentGameState = AllGameStates.GAMEWIN;
					levelEnd = true;
				}

				if (UIManager.ui != null && myCar != null)
				{
					UIManager.ui.UpdateSpeed(Convert.ToInt16(myCar.speed));
				}
				if (hasTimer && !isTimetrial)
				{
					timeRemaining = maxTimeInSeconds - (int)Time.timeSinceLevelLoad + timeToStartGame;
				}
				else
				{
					settimer();
				}
				if (UIManager.ui != null)
				{
					if (isTimetrial)
					{
						UIManager.ui.timer.text = timeRemaining.ToString();
					}
				}
				// A time trial that runs out before any revive freezes the car. It zeroes
				// velocity, sets high drag, releases both pedals, records the revive start, shows
				// the panel and enters REVIVE.
				if (timeRemaining <= 0 && isTimetrial && !revived)
				{
					print("should show revive screen");
					Time.timeScale = 1;
					if (myCarRigidbody != null)
					{
						myCarRigidbody.velocity = Vector3.zero;
						myCarRigidbody.angularVelocity = Vector3.zero;
						myCarRigidbody.drag = 250;
						myCarRigidbody.angularDrag = 200;
						UIManager.ui.Accelerator(0);
						UIManager.ui.Brake(0);
					}
					reviveStartTimer = Time.timeSinceLevelLoad;
					UIManager.ui.ShowRevivePanel(true);
					currentGameState = AllGameStates.REVIVE;
					UIManager.ui.HideNotificationPanel();
				}
				break;
			// On the first visit revived is false, so the revive offer is shown and the frame
			// ends. When the revive window runs out, REVIVE comes back here with revived true, and
			// the summary below runs once before the state moves to OTHER.
			case AllGameStates.GAMELOSE:
				oldCoinsBalance = ScoreManager.GetCoinBalance();
				print("Current Damage ------------------------------------ " + currentDamage);
				
				if (UIManager.ui.map != null)
				{
					UIManager.ui.map.SetActive(false);
				}
				// In the macOS editor this path always goes to REVIVE, whatever revived holds.
				if (Application.platform == RuntimePlatform.OSXEditor)
				{
						print("should show revive screen");
						Time.timeScale = 1;
						if (myCarRigidbody != null)
						{
							myCarRigidbody.velocity = Vector3.zero;
							myCarRigidbody.angularVelocity = Vector3.zero;
							myCarRigidbody.drag = 250;
							myCarRigidbody.angularDrag = 200;
							UIManager.ui.Accelerator(0);
							UIManager.ui.Brake(0);
						}
						reviveStartTimer = Time.timeSinceLevelLoad;
						UIManager.ui.ShowRevivePanel(true);
						currentGameState = AllGameStates.REVIVE;
						UIManager.ui.HideNotificationPanel();
						return;
				}
				if (!revived)
				{
					print("should show revive screen");
					Time.timeScale = 1;
					if (myCarRigidbody != null)
					{
						myCarRigidbody.velocity = Vector3.zero;
						myCarRigidbody.angularVelocity = Vector3.zero;
						myCarRigidbody.drag = 250;
						myCarRigidbody.angularDrag = 200;
						UIManager.ui.Accelerator(0);
						UIManager.ui.Brake(0);
					}
					reviveStartTimer = Time.timeSinceLevelLoad;
					UIManager.ui.ShowRevivePanel(true);
					currentGameState = AllGameStates.REVIVE;
					UIManager.ui.HideNotificationPanel();
					return;
				}
				else
				{
					UIManager.ui.ShowRevivePanel(false);
				}

				if (isFreeMode)
				{
					Dictionary<string, string> starsCollectedInLevel = new Dictionary<string, string>();
					starsCollectedInLevel.Add("Properties", Convert.ToInt32(Time.timeSinceLevelLoad).ToString());
					starsCollectedInLevel.Add("Total Stars - Levels", GetCollectedStarsRange(starCollectedInFreeDrive));
				}
				levelEnd = true;
				// myCar must be set by this point, or these calls fail.
				myCar.GetComponent<AudioSource>().enabled = false;
				UIManager.ui.HideOnScreenUI();
				UIManager.ui.HideNotificationPanel();
				RALVENIXGameConstants.Level_win_lose = false;
				UIManager.ui.UpdateStars(0);

				if (GameObject.Find("Rate us Button") != null)
				{
					GameObject.Find("Rate us Button").SetActive(false);
				}
				Profile.LoseCount++;

				myCar.UpdateDistance();

				// Track Lose
				Dictionary<string, string> levelLost = new Dictionary<string, string>();
				// The loss record labels the crash by currentDamage 2, 1 or 0. For the listed
				// modes the reason is signal and city damage joined by "+", such as "2+1";
				// otherwise it is "Out of time" when a timer expired, and "Damage" in all other
				// cases.
				levelLost.Add("Vehicle ", FindObjectOfType<Cars>().carName);
				if (currentDamage == 2)
				{
					levelLost.Add("Trainer pop up", "Be Careful(1st Crash)");
				}
				else if (currentDamage == 1)
				{
					levelLost.Add("Trainer pop up", "Warning (2nd Crash)");
				}
				else if (currentDamage == 0)
				{
					levelLost.Add("Trainer pop up", "(3rd Crash)");
				}

				if (GameConstants.constants.currentMode == GameConstants.Modes.City_test || GameConstants.constants.currentMode == GameConstants.Modes.Snow || GameConstants.constants.currentMode == GameConstants.Modes.Rain || isFreeMode || GameConstants.constants.currentMode == GameConstants.Modes.Road_Signs)
				{
					levelLost.Add("Reason to lose ", GameConstants.signaldemage.ToString() + "+" + GameConstants.citydamage.ToString());
				}
				else if (timeRemaining <= 0 && hasTimer)
				{
					levelLost.Add("Reason to lose ", "Out of time");
				}
				else
				{
					levelLost.Add("Reason to lose ", "Damage");
				}

				// camCounter 1 is dash, 2 bonnet, 3 or 0 third person and 4 reverse; any other
				// value adds no camera entry.
				if (GameConstants.camCounter == 1)
				{
					levelLost.Add("Camera view ", "Dash view");
				}
				else if (GameConstants.camCounter == 2)
				{
					levelLost.Add("Camera view ", "Bonnet view");
				}
				else if (GameConstants.camCounter == 3)
				{
					levelLost.Add("Camera view ", "Third person view");
				}
				else if (GameConstants.camCounter == 4)
				{
					levelLost.Add("Camera view ", "Reverse view");
				}
				else if (GameConstants.camCounter == 0)
				{
					levelLost.Add("Camera view ", "Third person view");
				}
				// Moving to OTHER keeps the loss work from repeating on the next frame.
				currentGameState = AllGameStates.OTHER;
				RALVENIXGameConstants.Level_win_lose = false;
				UIManager.ui.levelLostPopup.SetActive(true);

				// RALVENIX - GA - Level Time
				gameManager.levelOverTime = System.DateTime.Now;

				// For example, 95.5 seconds between start and loss logs 95500.
				long levelTime = (long)(gameManager.levelOverTime - gameManager.levelStartTime).TotalMilliseconds;
				GAHelper.LogTiming("Drive Lost Level " + gameManager.thisLevelNumber.ToString(), levelTime, "Time", "1");
				break;
			case AllGameStates.GAMEWIN:
				if(UIManager.ui.map != null)
				{
					UIManager.ui.map.SetActive(false);
				}
				// In the driving tutorial a win returns to INGAME, hides the HUD, shows the
				// tutorial popup and stops time, leaving the player to continue from that popup.
				if (!GameplayConstants.isNotDrivingTutorial)
				{
					currentGameState = AllGameStates.INGAME;
					UIManager.ui.ToggleHUD(false);
					driveTutorialPopup.SetActive(true);
					Time.timeScale = 0;
					return;
				}

				oldCoinsBalance = ScoreManager.GetCoinBalance();
				Dictionary<string, string> levelWin = new Dictionary<string, string>();
				levelWin.Add("Vehicle ", FindObjectOfType<Cars>().carName);
				// Unlike the loss record, camera labels 3, 4 and 0 here also depend on the main
				// camera's isBackCam. camCounter 0 reads third person with the back camera, and
				// reverse without it.
				if (GameConstants.camCounter == 1)
				{
					levelWin.Add("Camera view ", "Dash view");
				}
				else if (GameConstants.camCounter == 2)
				{
					levelWin.Add("Camera view ", "Bonnet view");
				}
				else if (GameConstants.camCounter == 3 && Camera.main.GetComponent<CarCameras>().isBackCam == true)
				{
					levelWin.Add("Camera view ", "Third person view");
				}
				else if (GameConstants.camCounter == 4 && Camera.main.GetComponent<CarCameras>().isBackCam == false)
				{
					levelWin.Add("Camera view ", "Reverse view");
				}
				else if (GameConstants.camCounter == 0 && Camera.main.GetComponent<CarCameras>().isBackCam == true)
				{
					levelWin.Add("Camera view ", "Third person view");
				}
				else if (GameConstants.camCounter == 0 && Camera.main.GetComponent<CarCameras>().isBackCam == false)
				{
					levelWin.Add("Camera view ", "Reverse view");
				}
				UIManager.ui.ShowParkedPopup();
				// As after a loss, the win is handled once, not every frame.
				currentGameState = AllGameStates.OTHER;
				break;
			// The revive path has already set drag to 250, so the ramp here only holds it. The
			// event is logged on each frame spent in this state.
			case AllGameStates.REVIVE:
				Time.timeScale = 1;
				GAHelper.LogEvent("Revive - Popup", "Tapped");
				if (myCarRigidbody.drag < 250)
				{
					myCarRigidbody.drag += Time.deltaTime * 100;
					myCarRigidbody.angularDrag += Time.deltaTime * 100;
				}
				Time.timeScale = 1;
				// The revive offer lasts 3 seconds of level time; after that the state moves to
				// GAMELOSE, which runs the loss summary, and the lost popup is shown.
				if (Time.timeSinceLevelLoad > reviveStartTimer + 3)
				{
					revived = true;
					RALVENIXGameConstants.Level_win_lose = false;
					currentGameState = AllGameStates.GAMELOSE;
					UIManager.ui.levelLostPopup.SetActive(true);
				}
				break;
			case AllGameStates.OTHER:
				// After a win, drag starts at 0 and grows by 100 per second until it reaches at
				// least 250, about 2.5 seconds, so the car coasts to a stop.
				if (myCarRigidbody.drag < 250)
				{
					myCarRigidbody.drag += Time.deltaTime * 100;
					myCarRigidbody.angularDrag += Time.deltaTime * 100;
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Adds one to the stored achievement count and returns it as a string, so a stored 4 becomes 5
	/// and returns "5".
	/// </summary>
	public Dictionary<string, string> achievementcount()
	{
		int achievementcount = PlayerPrefs.GetInt("achievementcount");
		PlayerPrefs.SetInt("achievementcount", achievementcount + 1);
		Dictionary<string, string> achievement = new Dictionary<string, string>();
		achievement.Add("Properties:", PlayerPrefs.GetInt("achievementcount").ToString());
		return achievement;
	}

	/// <summary>
	/// Unity calls this both on pausing and on resuming, and the accelerator is released either
	/// way.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (UIManager.ui != null)
		{
			UIManager.ui.Accelerator(0);
		}
	}

	/// <summary>
	/// Buckets a star count for analytics: 12 gives "10 - 15". Counts above 40, and any count
	/// outside the earlier ranges, give "40+".
	/// </summary>
	string GetCollectedStarsRange(int tempCollectedStars)
	{
		if (tempCollectedStars == 0)
		{
			return "0";
		}
		else if (tempCollectedStars >= 1 && tempCollectedStars <= 3)
		{
			return "1 - 3";
		}
		else if (tempCollectedStars >= 4 && tempCollectedStars <= 6)
		{
			return "4 - 6";
		}
		else if (tempCollectedStars >= 7 && tempCollectedStars <= 9)
		{
			return "7 - 9";
		}
		else if (tempCollectedStars >= 10 && tempCollectedStars <= 15)
		{
			return "10 - 15";
		}
		else if (tempCollectedStars >= 16 && tempCollectedStars <= 20)
		{
			return "16 - 20";
		}
		else if (tempCollectedStars >= 21 && tempCollectedStars <= 25)
		{
			return "21 - 25";
		}
		else if (tempCollectedStars >= 26 && tempCollectedStars <= 30)
		{
			return "26 - 30";
		}
		else if (tempCollectedStars >= 31 && tempCollectedStars <= 35)
		{
			return "31 - 35";
		}
		else if (tempCollectedStars >= 36 && tempCollectedStars <= 40)
		{
			return "36 - 40";
		}
		else
		{
			return "40+";
		}
	}

	int totalstarsachieved()
	{
		return 0;
	}

	/// <summary>
	/// Acts only in INGAME. A parking spot needs the car slower than 0.2, while a checkpoint has no
	/// speed check. Spot N completes only when N−1 is already disabled, so spots finish in array
	/// order. When the next spot is still pending it becomes the target.
	/// </summary>
	public void Parked(int parkingNumber, string message, bool isCheckpoint)
	{
		currentParkingNumber = parkingNumber;
		if (tempCompass == null) tempCompass = FindObjectOfType<Compass>();
		bool check = true;
		if (currentGameState == AllGameStates.INGAME)
		{
			if (myCarRigidbody.velocity.magnitude < 0.2f && !isCheckpoint)
			{
				if (parkingNumber == 0)
				{
					allParkings[parkingNumber].enabled = false;
					UIManager.ui.ShowGoodText();
				}
				else
				{
					// Arriving at spot 2 while spot 1 is still enabled leaves spot 2 untouched.
					if (!allParkings[parkingNumber - 1].enabled)
					{
						allParkings[parkingNumber].enabled = false;
						UIManager.ui.ShowGoodText();
					}
				}
				if (message != String.Empty)
				{
					UIManager.ui.ShowNotificationPanel(message, true);
				}
				// Keeping parkingNumber below Length − 1 makes parkingNumber + 1 a valid index.
				if (parkingNumber < allParkings.Length - 1 && !allParkings[parkingNumber].enabled &&
					allParkings[parkingNumber + 1].enabled)
				{
					if (arrow != null)
						arrow.position = new Vector3(allParkings[parkingNumber + 1].transform.position.x,
							allParkings[parkingNumber + 1].transform.position.y + 5,
							allParkings[parkingNumber + 1].transform.position.z);

					if(parkingNumber > 0 && (thisLevelNumber == 33))
					{
						secondParkingPopup.gameObject.SetActive(true);
						page_1.gameObject.SetActive(true);
						secondParkingPopupText.text = "A president's work is never done! Drive me to the White House.";
					}
					else if(parkingNumber > 0 && (thisLevelNumber == 56))
					{
						secondParkingPopup.gameObject.SetActive(true);
						page_1.gameObject.SetActive(true);
						secondParkingPopupText.text = "I challenged Joe Biden to an arm wrestling contest at Franklin Square. Get me there while I’m so pumped.";
					}
					else if(parkingNumber > 0 && (thisLevelNumber == 58))
					{
						secondParkingPopup.gameObject.SetActive(true);
						page_1.gameObject.SetActive(true);
						secondParkingPopupText.text = "I’m meeting Ted Cruz at the Ritz-Carlton to remind him that I’m president and he’s not.";
					}
					else if(parkingNumber > 0  && (thisLevelNumber == 70))
					{
						secondParkingPopup.gameObject.SetActive(true);
						page_1.gameObject.SetActive(true);
						secondParkingPopupText.text = "A president's work is never done! Drive me to the White House.";
					}

					allParkings[parkingNumber + 1].gameObject.SetActive(true);
					currentParkingspot = allParkings[parkingNumber + 1].gameObject;
					if (tempCompass != null)
					{
						// Disabling and re-enabling the Compass fires Unity's OnDisable and
						// OnEnable on it, if it defines them, after the target has changed.
						tempCompass.enabled = false;
						tempCompass.enabled = true;
					}
					if (multiParkingLevel)
					{
						FindObjectOfType<TimeTrail>().carchanging(currentParkingNumber + 1);
					}

					// The reverse pointer aims at the next spot's refrence_for_compass, or at the
					// spot itself when that is unset.
					temp_ref_obj = allParkings[parkingNumber + 1].GetComponent<MainParker>().refrence_for_compass;

					if (allParkings[parkingNumber + 1].GetComponent<MainParker>().showReversePointer)
					{
						if (temp_ref_obj != null)
						{
							_displayPointer(temp_ref_obj.transform);
						}
						else
						{
							Debug.Log("No tranform object has been found for compass");
							_displayPointer(allParkings[parkingNumber + 1].transform);
						}

					}

					if (parkingNumber != allParkings.Length)
						allParkings[parkingNumber].gameObject.SetActive(false);
				}
			}
			else
			{
				// Checkpoints follow the same order rule but show no good text.
				if (isCheckpoint)
				{
					if (tempCompass != null)
					{
						tempCompass.enabled = false;
						tempCompass.enabled = true;
					}
					if (parkingNumber == 0)
					{
						allParkings[parkingNumber].enabled = false;
					}
					else if (!allParkings[parkingNumber - 1].enabled)
					{
						allParkings[parkingNumber].enabled = false;
					}

					if (multiParkingLevel)
					{
						FindObjectOfType<TimeTrail>().carchanging(currentParkingNumber + 1);
					}
					if (message != String.Empty)
					{
						UIManager.ui.ShowNotificationPanel(message, true);
					}
					if (parkingNumber < allParkings.Length - 1 && !allParkings[parkingNumber].enabled &&
						allParkings[parkingNumber + 1].enabled)
					{
						if (arrow != null)
							arrow.position = new Vector3(allParkings[parkingNumber + 1].transform.position.x,
								allParkings[parkingNumber + 1].transform.position.y + 5,
								allParkings[parkingNumber + 1].transform.position.z);

						allParkings[parkingNumber + 1].gameObject.SetActive(true);
						// With more than two entries, passing the checkpoint at Length − 3 also
						// shows the last spot early. With 5 entries, passing index 2 activates 3
						// and 4.
						if ((parkingNumber == allParkings.Length - 3) && allParkings.Length > 2)
						{
							allParkings[allParkings.Length - 1].gameObject.SetActive(true);
						}
						currentParkingspot = allParkings[parkingNumber + 1].gameObject;
						if (parkingNumber != allParkings.Length)
							allParkings[parkingNumber].gameObject.SetActive(false);
					}
				}
			}

			// check stays true only when every MainParker is disabled, which means the route is
			// complete.
			for (int i = 0; i < allParkings.Length; i++)
			{
				if (allParkings[i].enabled)
				{
					check = false;
				}
			}

			if (check)
			{
				// A win with no hits left has currentDamage restored to maxDamage.
				if (currentDamage == 0)
				{
					currentDamage = maxDamage;
				}
				UIManager.ui.HideGoodText();
				GameData.levelWon = true;
				currentGameState = AllGameStates.GAMEWIN;
				levelEnd = true;
			}
		}
	}

	/// <summary>
	/// With maxTimeInSeconds 120 and timer 30.7, timeRemaining is 120 − 30 = 90.
	/// </summary>
	public void settimer()
	{
		if (timerStarted)
		{
			timer = timer + Time.deltaTime;
		}
		timeRemaining = maxTimeInSeconds - (int)timer;
	}

	public void gamecomplete()
	{
		Next();
	}

	public void Next()
	{
		// Loads the "Loading" scene on top of the current one.
		Application.LoadLevelAdditive("Loading");
	}

	private IEnumerator StartLevelDelayed1()
	{
		// WaitForSeconds uses scaled time, then the scene at build index nextLevelNumber is added.
		yield return new WaitForSeconds(1);
		Application.LoadLevelAdditive(gameManager.nextLevelNumber);
	}

	/// <summary>
	/// Shows the loss popup and ends the level without changing currentGameState.
	/// </summary>
	public void TimeUp()
	{
		GameData.reasonToLose = "Time Up";

		UIManager.ui.levelLostPopup.SetActive(true);
		levelEnd = true;

	}

	//Process pointer position
	public void _displayPointer(Transform obj)
	{
		Debug.Log("it came to display");
		// Without manual selection the pointer message goes to the player's truck; with manual
		// selection it goes to the car at carCounter.
		if(!manualSelect)
		{
		// SendMessage needs a receiver for "EnablePointer" on the target object; with none, Unity
		// logs an error.
		myCar.gameObject.SendMessage("EnablePointer", obj);
		}
		else{
		carsContainer.allCars[carCounter].SendMessage("EnablePointer", obj);
		}
	}

	public void SaveUnlockedCars()
	{
		// Writes the pending PlayerPrefs changes to disk.
		PlayerPrefs.Save();
	}

	public void chagecarfortimetrial(GameObject car)
	{
		// Only myCar and its rigidbody are repointed; curCar keeps the spawned truck.
		myCar = car.GetComponent<VehicleControl>();
		myCarRigidbody = car.GetComponent<Rigidbody>();
	}

	string GetDuration()
	{
		// Buckets level time for analytics, so 45 seconds gives "31 - 60".
		if (Time.timeSinceLevelLoad >= 0 && Time.timeSinceLevelLoad <= 30)
		{
			return "0 - 30";
		}
		else if (Time.timeSinceLevelLoad >= 31 && Time.timeSinceLevelLoad <= 60)
		{
			return "31 - 60";
		}
		else if (Time.timeSinceLevelLoad >= 61 && Time.timeSinceLevelLoad <= 90)
		{
			return "61 - 90";
		}
		else if (Time.timeSinceLevelLoad >= 91 && Time.timeSinceLevelLoad <= 120)
		{
			return "91 - 120";
		}
		else if (Time.timeSinceLevelLoad >= 121 && Time.timeSinceLevelLoad <= 150)
		{
			return "121 - 150";
		}
		else if (Time.timeSinceLevelLoad >= 151 && Time.timeSinceLevelLoad <= 180)
		{
			return "151 - 180";
		}
		else if (Time.timeSinceLevelLoad >= 181 && Time.timeSinceLevelLoad <= 210)
		{
			return "181 - 210";
		}
		else if (Time.timeSinceLevelLoad >= 211 && Time.timeSinceLevelLoad <= 240)
		{
			return "211 - 240";
		}
		else if (Time.timeSinceLevelLoad >= 241 && Time.timeSinceLevelLoad <= 270)
		{
			return "241 - 270";
		}
		else if (Time.timeSinceLevelLoad >= 270 && Time.timeSinceLevelLoad <= 300)
		{
			return "270 - 300";
		}
		else
		{
			return "300+";
		}
	}

	public bool GetLoadedSceneByName(string name)
	{
		// Checks every loaded scene for an exact name match.
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			if (SceneManager.GetSceneAt(i).name == name)
			{
				return true;
			}
		}
		return false;
	}

	public void SwitchCar(int num)
	{
		carNumber = PlayerPrefs.GetInt("Car", 0);
		// Takes car num from TimeTrail, which must be in the scene. The car is moved under the
		// container, shown at unit scale and made the player's car.
		GameObject GoCar = FindObjectOfType<TimeTrail>().cars[num];
		GoCar.transform.parent = carsContainer.transform;
		GoCar.SetActive(true);
		GoCar.transform.localScale = Vector3.one;
		myCar = GoCar.GetComponent<VehicleControl>();
		myCarRigidbody = myCar.GetComponent<Rigidbody>();
	}

	public void ChapterSelect()
	{
		// Finishing the driving tutorial unlocks an achievement and sets the first-time arrow
		// flag, before both tutorial flags are marked done and LevelSelect is opened.
		if(!GameplayConstants.isNotDrivingTutorial)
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
