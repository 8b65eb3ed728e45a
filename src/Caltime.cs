/*
 * Computes an ideal-time score once at start from the best time, the time limit and the damage
 * taken, and only logs the result.
 */
using UnityEngine;

public class Caltime : MonoBehaviour
{

	public int maxTimeInSeconds;
	int timeRemaining;
	public int currentDamage;
	public int besttime;
	// Use this for initialization
	void Start ()
	{
		timeRemaining = maxTimeInSeconds - besttime;
		float tempTime = 0;
		int maxTime = maxTimeInSeconds;
		int currentTime = maxTimeInSeconds - timeRemaining;
		int buffer = 3 - currentDamage;

		// currentTime works out to besttime, so with maxTimeInSeconds 100, besttime 25 and
		// currentDamage 1 this gives (1 - 0.5) / (1 + 0.35 * 2) ≈ 0.294.
		tempTime = (1 - Mathf.Sqrt (((float)currentTime / maxTime))) / (1 + (0.35f * buffer));
		Debug.Log ("ideal time:" + tempTime);

		
	}

}
