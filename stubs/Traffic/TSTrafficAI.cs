// Stands in for the traffic-system asset's AI: holds the callbacks the game hands it; there is no traffic simulation.
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
	public delegate void OnUpdateAIDelegate (float steering, float brake, float throttle, bool isUpSideDown);
	public delegate void UpdateCarSpeedDelegate (out float carSpeed);

	public OnUpdateAIDelegate OnUpdateAI;
	public UpdateCarSpeedDelegate UpdateCarSpeed;
}
