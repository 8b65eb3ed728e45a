using UnityEngine;

public class Compass : MonoBehaviour
{
	Transform target;

	// Turned off and on by GameManager when the current parking spot changes.
	void OnEnable ()
	{
		if (GameManager.gameManager != null && GameManager.gameManager.currentParkingspot != null)
			target = GameManager.gameManager.currentParkingspot.transform;
	}

	void Update ()
	{
		if (target != null)
			transform.LookAt (target);
	}
}
