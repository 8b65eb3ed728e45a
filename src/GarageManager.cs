/*
 * Shows one car at a time from allCars at this object's position and lets the UI step through the
 * list. The static garage field is set in Awake, so other scripts can reach it from Start onward.
 * Start spawns car 0. NextCar and PreviousCar destroy the shown instance and spawn the neighbour.
 */
using UnityEngine;

public class GarageManager : MonoBehaviour {
	public static GarageManager garage;
	public GameObject[] allCars;

	Cars[] allCarsScript;
	Cars currentCar;

	private int counter;
	void Awake(){
		garage = this;
	}
	// Use this for initialization
	void Start () {
		allCarsScript = new Cars[allCars.Length];
		for (int i=0; i<allCars.Length; i++) {
			allCarsScript [i] = allCars [i].GetComponent<Cars> ();
		}
		// counter is 0 here by default, so the first prefab is shown. SetActive(true) below makes
		// sure the clone is active even when the prefab was saved inactive.
		GameObject tempGo = Instantiate(allCars[counter], transform.position, transform.rotation) as GameObject;
		currentCar = tempGo.GetComponent<Cars>();
		tempGo.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void NextCar(){
		
		// Stepping stops at the ends. With 3 cars and counter at 2, NextCar does nothing, and
		// PreviousCar does nothing at 0.
		if (counter < allCars.Length - 1) {
			counter++;
			Destroy(currentCar.gameObject);
			GameObject tempGo = Instantiate(allCars[counter],transform.position, transform.rotation) as GameObject;
			currentCar = tempGo.GetComponent<Cars>();
			tempGo.SetActive (true);
		} 

	}

	public void PreviousCar(){
		if (counter > 0) {
			counter--;
			Destroy(currentCar.gameObject);
			GameObject tempGo = Instantiate(allCars[counter],transform.position, transform.rotation) as GameObject;
			currentCar = tempGo.GetComponent<Cars>();
			tempGo.SetActive (true);
		
		} 

	}
		
}
