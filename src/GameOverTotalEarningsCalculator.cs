/*
 * Computes and shows the level-end coin reward when the object awakes. Calculate picks percentage
 * tables by star count and marketing flag, adds a first-play bonus, logs analytics by level band,
 * and writes the new TotalCoins and TotalCreditsEarned. DisplayEarnings fills the texts and starts
 * IncrementEarnings. That coroutine lerps score toward the total over duration seconds, while
 * Update copies score into the total text each frame. It then plays particles and hands off to
 * gameOver.CountTo. DoubleCoins is a separate button path that asks for a rewarded video when
 * online.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameOverTotalEarningsCalculator : MonoBehaviour
{
	public GameOver gameOver;
	public GameObject levelBonusPopup;
	public Text txtLevelEarnings;
	public Text txtMarketProfits;
	public Text txtLevelBonus;
	public Text txtTotalEarnings;
	/// <summary>
	/// Split shown on screen: regularEarn is the earning without marketing, and marketEarn is
	/// whatever marketing added on top.
	/// </summary>
	int regularEarn;
	int marketEarn;

	
	public Button multiplierBtn;
	public Text totalEarningsHeader;

	public ParticleSystem coinEarningParticles;

	public GameObject doubleCoinsHand;
	public GameObject multiplierPopup;

	public int totalCoinEarned = 0;
	/// <summary>
	/// Animated value shown by Update; IncrementEarnings moves it from its current value to the
	/// target.
	/// </summary>
	private int score = 0;
	int lvlNo;
	public int thisLevelBonus;
	public static GameOverTotalEarningsCalculator _inst;
	/// <summary>
	/// Seconds the count-up animation takes.
	/// </summary>
	private int duration = 3;
	
	private void Awake ()
	{
		if (_inst == null) {
			_inst = this;
		}
		// The reward is calculated and credited to TotalCoins here, as the component awakes, not
		// on any button press.
		Calculate ();
		// The pointing hand shows only while doubleCoinsHandShown is unset, and setting it keeps
		// the hand hidden on later game-over screens.
		if (!RALVENIXGameConstants.doubleCoinsHandShown) {
			RALVENIXGameConstants.doubleCoinsHandShown = true;
			doubleCoinsHand.SetActive (true);
		} else {
			doubleCoinsHand.SetActive (false);
		}
	}
	
	void Calculate ()
	{
		
		// Level numbers start at 1 and the tables at 0, so level 1 reads index 0.
		lvlNo = GameManager.gameManager.thisLevelNumber-1;
		// Exactly 3 or 2 stars pick those tables; any other count, including 0, falls to the
		// star-1 tables.
		if (RALVENIXGameConstants.currentStarCount == 3) {
			if (GameplayConstants.isMarketingDone) {
				int coinVal = GameplayConstants.FoodInvestmentAmounts [lvlNo] + GameplayConstants.MarketingAmounts [lvlNo];
				// Percentages divide by 100f and the cast truncates. For example, investment 100,
				// marketing 50, MarketingCoinStar3 20 gives coinVal 150 and total 180. With
				// CoinStar3 10, regularEarn is 110 and marketEarn is 70.
				totalCoinEarned = (int)(coinVal + coinVal * (GameplayConstants.MarketingCoinStar3 [lvlNo] / 100f));
				regularEarn = (int)(GameplayConstants.FoodInvestmentAmounts [lvlNo] + GameplayConstants.FoodInvestmentAmounts [lvlNo] * (GameplayConstants.CoinStar3 [lvlNo] / 100f));
				marketEarn = totalCoinEarned - regularEarn;
			} else {
				int coinVal = GameplayConstants.FoodInvestmentAmounts [lvlNo];
				totalCoinEarned = (int)(coinVal + coinVal * (GameplayConstants.CoinStar3 [lvlNo] / 100f));
				// Without marketing, total and regular come from the same formula, so marketEarn
				// is 0.
				regularEarn = (int)(coinVal + coinVal * (GameplayConstants.CoinStar3 [lvlNo] / 100f));
				marketEarn = 0;
			}
		} else if (RALVENIXGameConstants.currentStarCount == 2) {
			if (GameplayConstants.isMarketingDone) {
				int coinVal = GameplayConstants.FoodInvestmentAmounts [lvlNo] + GameplayConstants.MarketingAmounts [lvlNo];
				totalCoinEarned = (int)(coinVal + coinVal * (GameplayConstants.MarketingCoinStar2 [lvlNo] / 100f));
				regularEarn = (int)(GameplayConstants.FoodInvestmentAmounts [lvlNo] + GameplayConstants.FoodInvestmentAmounts [lvlNo] * (GameplayConstants.CoinStar2 [lvlNo] / 100f));
				marketEarn = totalCoinEarned - regularEarn;
			} else {
				int coinVal = GameplayConstants.FoodInvestmentAmounts [lvlNo];
				totalCoinEarned = (int)(coinVal + coinVal * (GameplayConstants.CoinStar2 [lvlNo] / 100f));
				regularEarn = (int)(coinVal + coinVal * (GameplayConstants.CoinStar2 [lvlNo] / 100f));
				marketEarn = 0;
			}
		} else {
			if (GameplayConstants.isMarketingDone) {
				int coinVal = GameplayConstants.FoodInvestmentAmounts [lvlNo] + GameplayConstants.MarketingAmounts [lvlNo];
				totalCoinEarned = (int)(coinVal + coinVal * (GameplayConstants.MarketingCoinStar1 [lvlNo] / 100f));
				regularEarn = (int)(GameplayConstants.FoodInvestmentAmounts [lvlNo] + GameplayConstants.FoodInvestmentAmounts [lvlNo] * (GameplayConstants.CoinStar1 [lvlNo] / 100f));
				marketEarn = totalCoinEarned - regularEarn;
			} else {
				int coinVal = GameplayConstants.FoodInvestmentAmounts [lvlNo];
				totalCoinEarned = (int)(coinVal + coinVal * (GameplayConstants.CoinStar1 [lvlNo] / 100f));
				regularEarn = (int)(coinVal + coinVal * (GameplayConstants.CoinStar1 [lvlNo] / 100f));
				marketEarn = 0;
			}
		}
		
		// The bonus applies only when the play count for startLevelNo is 0 or less; otherwise it
		// is 0 and nothing is added.
		if (GameplayConstants.GetPlayCount(RALVENIXGameConstants.startLevelNo) <= 0) {
			thisLevelBonus = GameplayConstants.LevelEndBonus [lvlNo];
		} else {
			thisLevelBonus = 0;
		}
		if (GameplayConstants.GetPlayCount(RALVENIXGameConstants.startLevelNo) <= 0) {
			totalCoinEarned += thisLevelBonus;
		}

		// Bands: up to 15 is area 1, 16–36 area 2, 37–56 area 3, anything higher area 4. The "Win"
		// event uses startLevelNo, while "End" uses thisLevelNumber.
		if (RALVENIXGameConstants.startLevelNo <= 15) {

			GAHelper.LogEvent ("Area 1 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Earnings", totalCoinEarned.ToString (), 1);
			GAHelper.LogEvent ("Area 1 Level " + GameManager.gameManager.thisLevelNumber + " - End", "Tapped");
		} else if (RALVENIXGameConstants.startLevelNo > 15 && RALVENIXGameConstants.startLevelNo <= 36) {

			GAHelper.LogEvent ("Area 2 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Earnings", totalCoinEarned.ToString (), 1);
			GAHelper.LogEvent ("Area 2 Level " + GameManager.gameManager.thisLevelNumber + " - End", "Tapped");
		} else if (RALVENIXGameConstants.startLevelNo > 36 && RALVENIXGameConstants.startLevelNo <= 56) {

			GAHelper.LogEvent ("Area 3 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Earnings", totalCoinEarned.ToString (), 1);
			GAHelper.LogEvent ("Area 3 Level " + GameManager.gameManager.thisLevelNumber + " - End", "Tapped");
		} else {

			GAHelper.LogEvent ("Area 4 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Earnings", totalCoinEarned.ToString (), 1);
			GAHelper.LogEvent ("Area 4 Level " + GameManager.gameManager.thisLevelNumber + " - End", "Tapped");
		}
		
		// Replaces TotalCoins with the ScoreManager balance plus this level's total, rather than
		// adding to the old TotalCoins.
		RALVENIXGameConstants.TotalCoins = ScoreManager.GetCoinBalance () + totalCoinEarned;
		RALVENIXGameConstants.TotalCreditsEarned += totalCoinEarned;
		// Passes the raw table bonus even on replays; DisplayEarnings checks the play count again
		// before showing it.
		DisplayEarnings (regularEarn, marketEarn, GameplayConstants.LevelEndBonus [lvlNo], totalCoinEarned);
		if (RALVENIXGameConstants.startLevelNo <= 15) {

			GAHelper.LogEvent ("Area 1 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Closing Balance", RALVENIXGameConstants.TotalCoins.ToString (), 1);
		} else if (RALVENIXGameConstants.startLevelNo > 15 && RALVENIXGameConstants.startLevelNo <= 36) {

			GAHelper.LogEvent ("Area 2 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Closing Balance", RALVENIXGameConstants.TotalCoins.ToString (), 1);
		} else if (RALVENIXGameConstants.startLevelNo > 36 && RALVENIXGameConstants.startLevelNo <= 56) {

			GAHelper.LogEvent ("Area 3 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Closing Balance", RALVENIXGameConstants.TotalCoins.ToString (), 1);
		} else {

			GAHelper.LogEvent ("Area 4 Level " + RALVENIXGameConstants.startLevelNo + " - Win", "Closing Balance", RALVENIXGameConstants.TotalCoins.ToString (), 1);
		}
		GameplayConstants.currentGameplayActive = false;
	}
	
	void DisplayEarnings (int levelEarn, int marketProfit, int levelBonus, int total)
	{
		
		// A zero table bonus hides the popup. A positive bonus on a replay leaves the popup as the
		// scene set it.
		if (levelBonus <= 0) {
			levelBonusPopup.SetActive (false);
		} else {
			if (GameplayConstants.GetPlayCount(RALVENIXGameConstants.startLevelNo) <= 0) {
				txtLevelBonus.text = levelBonus.ToString ();
				levelBonusPopup.SetActive (true);
				AudioManager.aud.PlayFX (AudioManager.aud.coinsDoubleFX);
			}
		}
		txtLevelEarnings.text = levelEarn.ToString ();
		txtMarketProfits.text = marketProfit.ToString ();
		// Plays on every call, so with the bonus popup shown the coin sound is triggered twice.
		AudioManager.aud.PlayFX (AudioManager.aud.coinsDoubleFX);
		StartCoroutine (IncrementEarnings (total));
	}
	
	public void DoubleCoins ()
	{


		
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			
			// Stores the already-credited TotalCoins on the GameOver screen before any video is
			// requested.
			gameOver.score = RALVENIXGameConstants.TotalCoins;
			
			if (IronSource.Agent.isRewardedVideoAvailable ()) {
				multiplierBtn.gameObject.SetActive (false);
				doubleCoinsHand.SetActive (false);

				if (RALVENIXGameConstants.startLevelNo <= 15) {

					GAHelper.LogEvent ("Double Coins", "Area 1", GameManager.gameManager.thisLevelNumber.ToString (), 1);
				} else if (RALVENIXGameConstants.startLevelNo > 15 && RALVENIXGameConstants.startLevelNo <= 36) {

					GAHelper.LogEvent ("Double Coins", "Area 2", GameManager.gameManager.thisLevelNumber.ToString (), 1);
				} else if (RALVENIXGameConstants.startLevelNo > 36 && RALVENIXGameConstants.startLevelNo <= 56) {

					GAHelper.LogEvent ("Double Coins", "Area 3", GameManager.gameManager.thisLevelNumber.ToString (), 1);
				} else {

					GAHelper.LogEvent ("Double Coins", "Area 4", GameManager.gameManager.thisLevelNumber.ToString (), 1);
				}
				// Marks the coming rewarded-video result as belonging to the double-coins offer.
				RALVENIXGameConstants.isRewardFromDoubleCoins = true;
				RALVENIXAdHelper.ShowRewardedVideo ();
			} else {
				
				GAHelper.LogEvent ("Double Coins", "No Video Available");
				Time.timeScale = 1f;
				Prime31.EtceteraAndroid.showAlert ("No Video Available.", "Please Try Again Later.", "OK");
			}
		} else {
			
			GAHelper.LogEvent ("Double Coins", "No Internet");
			Prime31.EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK");
		}
		
	}
	

	private IEnumerator IncrementEarnings (int target)
	{
		// Starts from the current score, which is 0 on the first run.
		int start = score;
		float timer = 0;
		
		while (timer < duration) {
			// Progress runs from 0 toward 1. With duration 3, after 1.5 s the score is about
			// halfway to the target.
			float progress = timer / duration;
			score = (int)Mathf.Lerp (start, target, progress);
			yield return null;
			timer += Time.deltaTime;
		}
		
		// The loop exits before progress reaches 1, so the exact target is set here.
		score = target;
		coinEarningParticles.gameObject.SetActive (true);
		coinEarningParticles.Play ();
		yield return new WaitForSeconds (1.5f);
		// WaitForSeconds uses scaled time, so this pause needs timeScale above 0 before CountTo
		// starts on the final TotalCoins.
		StartCoroutine (gameOver.CountTo (RALVENIXGameConstants.TotalCoins));
	}
	
	void Update ()
	{
		// Refreshes every frame so the text follows the coroutine's score.
		txtTotalEarnings.text = score.ToString ();
	}
}
