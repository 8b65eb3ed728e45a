using UnityEngine;

public class RALVENIXAdHelper
{
	static float lastInterstitialTime = float.NegativeInfinity;

	static RALVENIXAdHelper ()
	{
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardUser;
	}

	/// <summary>
	/// Shows a rewarded video. The caller sets the RALVENIXGameConstants.isRewardFrom… flag of its
	/// screen first, and the reward that flag asks for is paid when the video completes.
	/// </summary>
	public static void ShowRewardedVideo ()
	{
		IronSource.Agent.showRewardedVideo ();
	}

	static void RewardUser ()
	{
		if (RALVENIXGameConstants.isRewardFromStore || RALVENIXGameConstants.isRewardFromLevelSelect) {
			RALVENIXGameConstants.TotalCoins += RALVENIXGameConstants.RewardVideo_Coins;
		} else if (RALVENIXGameConstants.isRewardFromDoubleCoins) {
			GameOverTotalEarningsCalculator earnings = Object.FindObjectOfType<GameOverTotalEarningsCalculator> ();
			if (earnings != null) {
				RALVENIXGameConstants.TotalCoins += earnings.totalCoinEarned;
				earnings.gameOver.StartCoroutine (earnings.gameOver.CountTo (RALVENIXGameConstants.TotalCoins));
			}
		} else if (RALVENIXGameConstants.isRewardFromRevive && UIManager.ui != null) {
			UIManager.ui.Revive ();
		} else if (RALVENIXGameConstants.isRewardFromAutoServe) {
			MainGameController controller = Object.FindObjectOfType<MainGameController> ();
			if (controller != null)
				controller.isAutoServing = true;
		}
		PlayerPrefs.Save ();
		RALVENIXGameConstants.isRewardFromStore = false;
		RALVENIXGameConstants.isRewardFromLevelSelect = false;
		RALVENIXGameConstants.isRewardFromDoubleCoins = false;
		RALVENIXGameConstants.isRewardFromAutoServe = false;
		RALVENIXGameConstants.isRewardFromRevive = false;
		RALVENIXGameConstants.isRewardFromAutoDrive = false;
	}

	/// <summary>
	/// Shows an interstitial unless ads were bought, at most once every InterstitialTimer seconds.
	/// </summary>
	public static void CheckForInterstitial ()
	{
		if (RALVENIXGameConstants.AdsPurchased || Time.realtimeSinceStartup - lastInterstitialTime < RALVENIXGameConstants.InterstitialTimer)
			return;
		string adUnit = DeviceSize.isPhone () ? RALVENIXGameConstants.mopubInterstitialPhoneID : RALVENIXGameConstants.mopubInterstitialTabID;
		MoPub.requestInterstitialAd (adUnit, string.Empty);
		MoPub.showInterstitialAd (adUnit);
		lastInterstitialTime = Time.realtimeSinceStartup;
	}
}
