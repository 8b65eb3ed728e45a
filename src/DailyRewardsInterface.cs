using UnityEngine;

public class DailyRewardsInterface : MonoBehaviour
{
	public Canvas canvas;
}
