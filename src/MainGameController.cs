using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The food level's serving. GameplayUI.numberOfMaxCustomers customers come to the four seats one after another,
/// each orders from the food items the truck has open and waits as long as its patience allows; the player serves
/// an order by tapping its items. When every customer has been served or has left, the share served gives the stars
/// and the end screen opens.
/// </summary>
public class MainGameController : MonoBehaviour
{
	public static bool gameIsFinished;

	// Seconds between a customer taking a free seat and the next one coming.
	public float customerInterval = 2f;
	// Set by the auto-serve video's reward: customers are served without taps.
	public bool isAutoServing;

	class Customer
	{
		public List<ProductManager> order = new List<ProductManager> ();
		public float leaveTime;
	}

	Customer[] seats;
	List<ProductManager> openItems = new List<ProductManager> ();
	int arrived, served;
	float nextArrival;

	void Start ()
	{
		gameIsFinished = false;
		// Reaching the food level means the food tutorial, where it was due, is done.
		GameplayConstants.isFoodTutorial = false;
		seats = new Customer [GameplayUI.instance.customerEarnings.Length];
		// Locked slots have their colliders turned off by TruckLevelInventoryManager.
		foreach (GameObject item in FindObjectOfType<TruckLevelInventoryManager> ().allFoodItems)
			if (item.GetComponent<BoxCollider> ().enabled)
				openItems.Add (item.GetComponent<ProductManager> ());
	}

	void Update ()
	{
		if (gameIsFinished)
			return;
		for (int seat = 0; seat < seats.Length; seat++) {
			if (seats [seat] == null)
				continue;
			if (isAutoServing)
				seats [seat].order.Clear ();
			if (seats [seat].order.Count == 0)
				Pay (seat);
			else if (Time.time >= seats [seat].leaveTime)
				seats [seat] = null;
		}
		int free = System.Array.IndexOf (seats, null);
		if (arrived < GameplayUI.numberOfMaxCustomers && free >= 0 && Time.time >= nextArrival)
			Arrive (free);
		else if (arrived == GameplayUI.numberOfMaxCustomers && System.Array.TrueForAll (seats, customer => customer == null))
			Finish ();
		ServeTappedItem ();
	}

	void Arrive (int seat)
	{
		Customer customer = new Customer ();
		List<ProductManager> choice = new List<ProductManager> (openItems);
		int items = System.Math.Min (Random.Range (1, 4), choice.Count);
		for (int i = 0; i < items; i++) {
			int pick = Random.Range (0, choice.Count);
			customer.order.Add (choice [pick]);
			choice.RemoveAt (pick);
		}
		customer.leaveTime = Time.time + Patience (arrived * 5 / GameplayUI.numberOfMaxCustomers, items);
		seats [seat] = customer;
		arrived++;
		nextArrival = Time.time + customerInterval;
		GameplayUI.instance.customersArrived.text = arrived.ToString ();
	}

	// The level's three patience values, each weighted by the breakdown of the customer's set (the fifth of the
	// level's customers it came in) and of the number of items it ordered.
	static float Patience (int set, int items)
	{
		float[][][] breakdown = {
			new [] { GameplayConstants.set0Item1, GameplayConstants.set0Item2, GameplayConstants.set0Item3 },
			new [] { GameplayConstants.set1Item1, GameplayConstants.set1Item2, GameplayConstants.set1Item3 },
			new [] { GameplayConstants.set2Item1, GameplayConstants.set2Item2, GameplayConstants.set2Item3 },
			new [] { GameplayConstants.set3Item1, GameplayConstants.set3Item2, GameplayConstants.set3Item3 },
			new [] { GameplayConstants.set4Item1, GameplayConstants.set4Item2, GameplayConstants.set4Item3 }
		};
		int index = GameManager.gameManager.thisLevelNumber - 1;
		float[] weights = breakdown [set] [items - 1];
		return GameplayConstants.Patience1 [index] * weights [0] + GameplayConstants.Patience2 [index] * weights [1] + GameplayConstants.Patience3 [index] * weights [2];
	}

	// A tap is a ray from the camera; a food item it hits goes to the first seated customer whose order needs it.
	void ServeTappedItem ()
	{
		Ray ray;
		RaycastHit hitInfo;
		if (Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Ended)
			ray = Camera.main.ScreenPointToRay (Input.touches [0].position);
		else if (Input.GetMouseButtonUp (0))
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		else
			return;
		if (!Physics.Raycast (ray, out hitInfo))
			return;
		ProductManager item = hitInfo.collider.GetComponent<ProductManager> ();
		foreach (Customer customer in seats)
			if (customer != null && customer.order.Remove (item))
				return;
	}

	void Pay (int seat)
	{
		seats [seat] = null;
		served++;
		GameplayUI.instance.PlayCustomerCoins (GameplayUI.instance.customerEarnings [seat].transform.position, seat);
		GameplayUI.instance.IncrementEarningProgress (1);
		RALVENIXGameConstants.TotalCustomerCount++;
	}

	// The stars follow the share of customers served: 3 from StarPercent2, 2 from StarPercent1, else 1.
	void Finish ()
	{
		gameIsFinished = true;
		int level = GameManager.gameManager.thisLevelNumber;
		int percent = served * 100 / GameplayUI.numberOfMaxCustomers;
		int stars = percent >= GameplayConstants.StarPercent2 [level - 1] ? 3 : percent >= GameplayConstants.StarPercent1 [level - 1] ? 2 : 1;
		GameplayUI.instance.PlayLevelStars (stars);
		RALVENIXGameConstants.currentStarCount = stars;
		// Three-star levels of each day, which the end screen's rate-us popup counts.
		if (stars == 3) {
			TodayType day = DateMaster.instance.returnDays ();
			if (day == TodayType.DAY1)
				RALVENIXGameConstants.RateUs_3_StarCountDay_1++;
			else if (day == TodayType.DAY2)
				RALVENIXGameConstants.RateUs_3_StarCountDay_2++;
			else
				RALVENIXGameConstants.RateUs_3_StarCountDay_3++;
		}
		if (stars > ScoreManager.GetStarsFor (level))
			PlayerPrefs.SetInt (RALVENIXGameConstants.KEY_LEVELSTARS + level, stars);
		SceneManager.LoadScene ("GameOver", LoadSceneMode.Additive);
	}
}
