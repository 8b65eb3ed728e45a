/*
 * Drives the level-start overlay: a set of pages shown one at a time, a character picture and an
 * intro text, a drive-side choice, a manual-transmission toggle and the driving tutorial. Awake
 * shows page 0, and Start usually moves straight to page 1 through NextPage. Once the counter goes
 * past the last page, the overlay turns itself off. For a single page it also starts the main
 * camera's CarCameras and may load the "HUD" scene additively. tutorialCompleted is saved in
 * player prefs, and StartGame sets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameHUD : MonoBehaviour {

	public GameObject[] allPages;

	/// <summary>
	/// pageCounter is the index of the visible page. When it equals allPages.Length, no page is
	/// showing.
	/// </summary>
	private int pageCounter;
    public bool isTutorial;
    public GameObject tutorialObj;
    public Button LHC;
    public Button RHC;
    public GameObject Manual_on;
    public GameObject Manual_off;
    public Button okButton;

    public Sprite[] characterImages;
    public string[] levelIntroTexts;

    public Image characterImage;
    public Text levelIntroText;

    public GameObject collectibleIcon;

    void Awake () {

		// This leaves only page 0 active. With an empty allPages the loop body never runs, so
		// index 0 is never touched.
		for (int i =0; i<allPages.Length; i++) {
			allPages [i].SetActive (false);
			allPages [0].SetActive (true);
		}

        if (okButton != null)
        {
            // The OK button stays disabled until SelectLHC or SelectRHC enables it, so a drive
            // side must be chosen first.
            okButton.interactable = false;
        }
	}
	
    void Start()
    {
        if (GameManager.gameManager.isFreeMode == false)
        {
            if (characterImages.Length > 0)
            {
                characterImage.sprite = characterImages[Random.Range(0, characterImages.Length)];
            }

            if (levelIntroTexts.Length > 0)
            {
                Debug.Log("thisLevelNumber " + GameManager.gameManager.thisLevelNumber);
                // Level numbers start at 1, so level 1 reads index 0. The array needs at least
                // thisLevelNumber entries.
                levelIntroText.text = levelIntroTexts[GameManager.gameManager.thisLevelNumber - 1];
            }
        }

        // The only case that skips the first NextPage is level 99 while isNotDrivingTutorial is
        // true.
        if (GameplayConstants.isNotDrivingTutorial == false || GameManager.gameManager.thisLevelNumber != 99)
        {
            NextPage();

            if (GameplayConstants.isNotDrivingTutorial == false && tutorialObj != null)
            {
                tutorialObj.SetActive(true);
            }
        }

        if (GameplayConstants.isNotDrivingTutorial == false)
        {
            // The collectible icon is hidden whenever isNotDrivingTutorial is false.
            collectibleIcon.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void TurnOffDriveTutorial()
    {
        // Only the level-1 driving tutorial hides the tutorial object and adds the "HUD" scene.
        if(GameplayConstants.isNotDrivingTutorial == false && GameManager.gameManager.thisLevelNumber == 1 && tutorialObj != null)
        {
            tutorialObj.SetActive(false);
            Application.LoadLevelAdditive("HUD");
        }
    }

	public void NextPage(){
		// Example with three pages: the first call shows page 1, the second shows page 2, and the
		// third reaches 3, which equals the length. That hides every page and turns off this
		// object.
		pageCounter++;
		for (int i =0; i<allPages.Length; i++) {
			allPages [i].SetActive (false);
			if (i == pageCounter) {
				allPages [i].SetActive (true);
			}
		}
		print ("page counter " + pageCounter);
		if (pageCounter == allPages.Length) {
            // Only a one-page overlay starts the camera here. Longer ones rely on StartGame or
            // ShowTutorial to do it.
            if(allPages.Length == 1)
            {
                Camera.main.GetComponent<CarCameras>().StartCam();
            }
			gameObject.SetActive (false);
            if (allPages.Length == 1 && GameplayConstants.isNotDrivingTutorial == true)
            {
                Application.LoadLevelAdditive("HUD");
            }
		}
	}
    public void FireEvent(string evt)
    {
        GAHelper.LogEvent(evt, "Tapped");
    }
    public void ShowTutorial()
    {
        Camera.main.GetComponent<CarCameras>().StartCam();
        // This turns page 0 back on without changing pageCounter.
        allPages[0].SetActive(true);
    }

	public void StartGame(){
        // The flag is saved before the object is destroyed. Destroy takes effect at the end of the
        // frame, so the SetActive call below still runs.
        tutorialCompleted = true;
        Camera.main.GetComponent<CarCameras>().StartCam();
		Destroy (gameObject);
		gameObject.SetActive (false);
	}
    /// <summary>
    /// The value is read from PlayerPrefsX on every get, defaulting to false. Each set saves
    /// PlayerPrefs to disk at once.
    /// </summary>
    public static bool tutorialCompleted
    {
        get
        {
            return PlayerPrefsX.GetBool("tutorialCompleted", false);

        }
        set
        {
            PlayerPrefsX.SetBool("tutorialCompleted", value);
            PlayerPrefs.Save();
        }
    }
    public void SelectLHC()
    {
        // The chosen side's button is disabled and the other one enabled, so at most one side can
        // be pressed again. SelectRHC mirrors this.
        LHC.interactable = false;
        RHC.interactable = true;
        // The drive side is stored as the enum's integer under "drive". The live GameManager and
        // UI are updated only when they exist.
        PlayerPrefs.SetInt("drive", (int)GameManager.allDrives.LEFT_HAND);
        PlayerPrefs.Save();
        if(GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.LEFT_HAND;
            if (UIManager.ui != null)
            {
                UIManager.ui.UpdateDrive();
            }
        }
        okButton.interactable = true;
    }
    public void SelectRHC()
    {
        RHC.interactable = false;
        LHC.interactable = true;
        PlayerPrefs.SetInt("drive", (int)GameManager.allDrives.RIGHT_HAND);
        PlayerPrefs.Save();
        if (GameManager.gameManager != null)
        {
            GameManager.gameManager.currentDrive = GameManager.allDrives.RIGHT_HAND;
            if (UIManager.ui != null)
            {
                UIManager.ui.UpdateDrive();
            }
        }
        okButton.interactable = true;
    }

    public void MaultransmissionBtn()
    {
        // Each press flips the shared transmission flag and shows whichever of the on and off
        // objects matches the new state.
        if (RALVENIXGameConstants.IsManualTransmission == false)
        {
            RALVENIXGameConstants.IsManualTransmission = true;
            Manual_on.SetActive(true);
            Manual_off.SetActive(false);
        }
        else
        {
            RALVENIXGameConstants.IsManualTransmission = false;
            Manual_on.SetActive(false);
            Manual_off.SetActive(true);
        }
        if (GameManager.gameManager != null && UIManager.ui != null)
        {
            UIManager.ui.UpdateDrive();
        }
    }
}
