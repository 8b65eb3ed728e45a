using UnityEngine;

public class CarChanger : MonoBehaviour {

	public GameObject[] cars;
	
	// Use this for initialization
	void Start () {
	
		
		// The stored "Car" index picks the car to show; a missing key gives 0, and an index past
		// the array throws.
		cars[PlayerPrefs.GetInt("Car")].SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
