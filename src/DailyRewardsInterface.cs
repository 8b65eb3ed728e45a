using UnityEngine;

public class DailyRewardsInterface : MonoBehaviour
{
	public Canvas canvas;

	bool isOpen;

	void Update ()
	{
		// The screen opens when its scene loads or when its canvas is shown again; each opening pays the day's reward.
		if (canvas.gameObject.activeInHierarchy && !isOpen)
			PayReward ();
		isOpen = canvas.gameObject.activeInHierarchy;
	}

	// A reward reads "coins:N"; the day after it is kept under "currentDay".
	void PayReward ()
	{
		int day = PlayerPrefs.GetInt ("currentDay");
		RALVENIXGameConstants.TotalCoins += int.Parse (RALVENIXGameConstants.GetDailyReward (day).Split (':') [1]);
		PlayerPrefs.SetInt ("currentDay", day + 1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The screen's button: closes it.
	/// </summary>
	public void Close ()
	{
		canvas.gameObject.SetActive (false);
		RALVENIXGameConstants.isRewardedScreenOpen = false;
	}
}
