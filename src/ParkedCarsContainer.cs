/*
 * The last container to wake becomes instance, giving other code its allCars array.
 */
using UnityEngine;

public class ParkedCarsContainer : MonoBehaviour
{
	public static ParkedCarsContainer instance;

	public GameObject[] allCars;

	void Awake ()
	{
		instance = this;
	}
}
