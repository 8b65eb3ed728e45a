/*
 * Drives the level's gameplay HUD. Awake publishes the component through the static instance field
 * and sizes the camera and star icons for phone or larger screens, and Start sets the earnings
 * slider's maximum from the per-level customer count table. IncrementEarningProgress runs the
 * CountTo coroutine, which adds each amount into a shared running goal, so overlapping calls stack
 * instead of replacing one another. The remaining methods play coin particles at a customer's
 * position, show the level stars, pause the game, resume time and offer a rewarded video for
 * auto-serve, logging an area-and-level label for each tap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class GameplayUI: MonoBehaviour {
	public Text customersArrived;
	public Slider earningGoalProgress;
	public ParticleSystem customerCoins;
	
	public ParticleSystem[] customerEarnings = new ParticleSystem[4];
	public starFxController LevelStars;

	public Transform[] levelStarChildren;

	/// <summary>
	/// Static, so the value from the last Start stays readable from other classes without a
	/// reference to this component.
	/// </summary>
	public static int numberOfMaxCustomers;
	public FoodGamePause pauseManager;
	public GameObject autoServePopup;
	public GameObject gameController;
	public GameObject truckInventory;

	

	public static GameplayUI instance;


	void Awake () 
	{
		// The last instance to wake overwrites this, so other code reaches whichever HUD loaded
		// most recently.
		instance = this;

		if (DeviceSize.isPhone ()) 
		{
			// Orthographic size is half the visible world height, so phones get a smaller size and
			// show less of the scene than other devices.
			Camera.main.orthographicSize = 5.08f;

			foreach (var item in levelStarChildren) 
			{
				item.localScale = new Vector3 (0.78f, 0.78f, 0.78f);
			}
		} 
		else 
		{
			Camera.main.orthographicSize = 6.66f;

			foreach (var item in levelStarChildren) 
			{
				item.localScale = new Vector3 (0.75f, 0.75f, 0.75f);
			}
		}
	}


	void Start () 
	{
		// Level numbers start at 1 and the tables at 0, so level 1 reads index 0.
		int index = GameManager.gameManager.thisLevelNumber - 1;

		// The marketing flag picks which table gives the slider's maximum; both tables must have
		// an entry for every level index.
		numberOfMaxCustomers = GameplayConstants.isMarketingDone ? GameplayConstants.CustomerCountMarketing [index] : GameplayConstants.CustomerCount [index];
		AdjustMaxProgress (numberOfMaxCustomers);
	}


	public void ResetTimeScale()
	{
		Time.timeScale = 1;
		MainGameController.gameIsFinished = false;

		// Levels up to 15 count as area 1, 16 to 36 as area 2, 37 to 56 as area 3 and anything
		// higher as area 4; level 20, for example, logs "Area 2 Level 20 - I Will Serve!".
		if (RALVENIXGameConstants.startLevelNo <= 15)
		{
			GAHelper.LogEvent ("Area 1 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - I Will Serve!", "Tapped");
		}
		else if (RALVENIXGameConstants.startLevelNo > 15 && RALVENIXGameConstants.startLevelNo <= 36)
		{
			GAHelper.LogEvent ("Area 2 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - I Will Serve!", "Tapped");
		}
		else if (RALVENIXGameConstants.startLevelNo > 36 && RALVENIXGameConstants.startLevelNo <= 56)
		{
			GAHelper.LogEvent ("Area 3 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - I Will Serve!", "Tapped");
		}
		else
		{
			GAHelper.LogEvent ("Area 4 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - I Will Serve!", "Tapped");
		}
	}


	public void GetAutoServeWithVideo ()
	{
		// With no connection it returns before logging, so offline taps send no event.
		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			Prime31.EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
			return;
		}

		if (IronSource.Agent.isRewardedVideoAvailable ()) 
		{
			gameController.SetActive (true);
			truckInventory.SetActive (true);
			// The flag is set before ShowRewardedVideo is called.
			RALVENIXGameConstants.isRewardFromAutoServe = true;
			RALVENIXAdHelper.ShowRewardedVideo ();
		} 
		else 
		{
			// Restores normal time when no video can be shown.
			Time.timeScale = 1;
			Prime31.EtceteraAndroid.showAlert ("No Video Available.", "Please Try Again Later.", "OK");
		}

		// Uses the same area ranges as ResetTimeScale and runs whether or not a video was shown.
		if (RALVENIXGameConstants.startLevelNo <= 15)
		{
			GAHelper.LogEvent ("Area 1 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - You Serve", "Tapped");
		}
		else if (RALVENIXGameConstants.startLevelNo > 15 && RALVENIXGameConstants.startLevelNo <= 36)
		{
			GAHelper.LogEvent ("Area 2 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - You Serve", "Tapped");
		}
		else if (RALVENIXGameConstants.startLevelNo > 36 && RALVENIXGameConstants.startLevelNo <= 56)
		{
			GAHelper.LogEvent ("Area 3 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - You Serve", "Tapped");
		}
		else
		{
			GAHelper.LogEvent ("Area 4 Level " + RALVENIXGameConstants.startLevelNo.ToString() + " - You Serve", "Tapped");
		}
	}


	void AdjustMaxProgress (int targetBalanceToBeEarned)
	{
		earningGoalProgress.maxValue = targetBalanceToBeEarned;
	}


	/// <summary>
	/// The amount goes to CountTo, so the bar starts moving only after CountTo's one-second wait.
	/// </summary>
	public void IncrementEarningProgress (float balanceEarned)
	{
		StartCoroutine(CountTo(balanceEarned));
	}


	IEnumerator IncrementProgress (float balance)
	{
		yield return new WaitForSeconds(1.3f);
	}


	// What the bar is counting to, so that counts that overlap add up.
	float earningGoal;

	public IEnumerator CountTo (float target) 
	{
		// The bar animates from its current value to the earnings so far plus target. Lerp clamps t
		// to 1, so it arrives after 1 s and holds there for the rest of the 2 s loop. For example,
		// value 10 with target 5 shows 12.5 at 0.5 s and 15 from 1 s on.
		yield return new WaitForSeconds (1f);
		
		float start = earningGoalProgress.value;
		earningGoal += target;
		float tar = earningGoal;
		
		float timer = 0f;
		while (timer < 2f) 
		{
			float progress = timer / 1f;
			earningGoalProgress.value = Mathf.Lerp(start, tar, progress);
			yield return null;
			timer += Time.deltaTime;
		}
	}

	#region Animations
	public void PlayCustomerCoins (Vector3 pos, int seat)
	{
		// Only x follows the customer; y keeps the effect's current height and z is fixed.
		customerCoins.transform.position = new Vector3 (pos.x, customerCoins.transform.position.y , -5.71f);
		customerCoins.gameObject.SetActive (true);
		customerCoins.Play ();

		// seat indexes customerEarnings directly, so a seat outside the array's length throws
		// IndexOutOfRangeException.
		customerEarnings[seat].gameObject.SetActive (true);
		customerEarnings[seat].Play ();
		
	}


	IEnumerator StopCustomerCoinsAnimation ()
	{
		yield return new WaitForSeconds(2f);
		customerCoins.gameObject.SetActive (false);
		foreach (var item in customerEarnings) 
		{
			item.gameObject.SetActive (false);
		}
	}


	public void PlayLevelStars (int starCount)
	{
		// Sets the star count before activating the object.
		LevelStars.ea = starCount;
		LevelStars.gameObject.SetActive (true);
		Debug.Log ("Star Count:" + starCount);
	}

	#endregion


	public void Pause()
	{
		pauseManager.Pause (true);

	}
}
