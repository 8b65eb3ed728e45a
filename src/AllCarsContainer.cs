using UnityEngine;

public class AllCarsContainer : MonoBehaviour
{
	// The first entry marks where the chosen truck starts.
	public GameObject[] allCars;
}
