using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
	public static UIManager ui;
	public static bool IsEscapePause;

	// The level's time, as GameManager keeps it for the end screen.
	public static string timeString { get { return GameManager.timeString; } }

	public GameObject hud;
	public GameObject onScreenUI;
	public GameObject leftHandControls;
	public GameObject rightHandControls;
	public Steering steering;
	public GameObject steeringWheel;
	public Text timer;
	public Text speedText;
	public GameObject map;
	public Button camButton2;
	public Image instructorFace;
	public Sprite happyFace;
	public GameObject notificationPanel;
	public Text notificationText;
	public GameObject goodText;
	public GameObject parkedPopup;
	public GameObject revivePanel;
	public GameObject levelLostPopup;
	public GameObject autoDrivePopup;
	public GameObject watchVideoPopup02;
	public GameObject[] healthBars;
	public GameObject[] stars;

	public float accelerator;
	public float brake;

	void Awake ()
	{
		ui = this;
		IsEscapePause = false;
		GameConstants.isReviveOn = false;
	}

	public void Accelerator (float value)
	{
		accelerator = value;
	}

	public void Brake (float value)
	{
		brake = value;
	}

	public void ShowNotificationPanel (string message, bool show)
	{
		notificationText.text = message;
		notificationPanel.SetActive (show);
	}

	public void HideNotificationPanel ()
	{
		notificationPanel.SetActive (false);
	}

	public void ShowGoodText ()
	{
		goodText.SetActive (true);
	}

	public void HideGoodText ()
	{
		goodText.SetActive (false);
	}

	// Shown once when the level is won: keeps the time the level took, as minutes and seconds, for the end screen.
	public void ShowParkedPopup ()
	{
		if (parkedPopup.activeSelf)
			return;
		int seconds = (int)Time.timeSinceLevelLoad;
		GameManager.timeString = (seconds / 60).ToString ("00") + ":" + (seconds % 60).ToString ("00");
		parkedPopup.SetActive (true);
	}

	// The parked popup's continue button: on to the food level.
	public void ContinueToFood ()
	{
		SceneManager.LoadScene ("AnimatedLoading");
	}

	// While the revive offer shows, a further hit does not lose the level again.
	public void ShowRevivePanel (bool show)
	{
		revivePanel.SetActive (show);
		GameConstants.isReviveOn = show;
	}

	// The revive panel's button: a rewarded video that, played to its end, revives the truck (Revive).
	public void ReviveWithVideo ()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Prime31.EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		} else if (!IronSource.Agent.isRewardedVideoAvailable ()) {
			Prime31.EtceteraAndroid.showAlert ("No Video Available.", "Please Try Again Later.", "OK");
		} else {
			RALVENIXGameConstants.isRewardFromRevive = true;
			RALVENIXAdHelper.ShowRewardedVideo ();
		}
	}

	// The revive video's reward: the truck's health comes back and the level goes on.
	public void Revive ()
	{
		GameManager game = GameManager.gameManager;
		game.currentDamage = game.maxDamage;
		UpdateDamage ();
		ShowRevivePanel (false);
		game.currentGameState = GameManager.AllGameStates.INGAME;
		RALVENIXGameConstants.reviveCounter++;
	}

	public void HideAutoDrivePopup ()
	{
		autoDrivePopup.SetActive (false);
	}

	public void HideOnScreenUI ()
	{
		onScreenUI.SetActive (false);
	}

	public void ToggleHUD (bool show)
	{
		hud.SetActive (show);
	}

	// Shows the pedals and steering on the side the player chose.
	public void UpdateDrive ()
	{
		bool leftHand = GameManager.gameManager.currentDrive == GameManager.allDrives.LEFT_HAND;
		leftHandControls.SetActive (leftHand);
		rightHandControls.SetActive (!leftHand);
	}

	public void UpdateSpeed (int speed)
	{
		speedText.text = speed.ToString ();
	}

	// One bar for each hit the truck can still take.
	public void UpdateDamage ()
	{
		for (int i = 0; i < healthBars.Length; i++)
			healthBars [i].SetActive (i < GameManager.gameManager.currentDamage);
	}

	public void UpdateStars (int count)
	{
		for (int i = 0; i < stars.Length; i++)
			stars [i].SetActive (i < count);
	}

	public void _Pause ()
	{
		Time.timeScale = 0;
		SceneManager.LoadScene ("Pause", LoadSceneMode.Additive);
	}

	// The pause screen's resume, from its button or a second back press.
	public void Resume ()
	{
		Time.timeScale = 1;
		SceneManager.UnloadScene ("Pause");
		IsEscapePause = false;
	}
}
