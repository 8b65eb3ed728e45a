using UnityEngine;

public class TimeTrail : MonoBehaviour
{
	// The trucks of a multi-spot level, one for each spot.
	public GameObject[] cars;

	public void carchanging (int index)
	{
		GameManager.gameManager.SwitchCar (index);
	}
}
