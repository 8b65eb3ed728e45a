// Stands in for the on-screen steering-wheel asset: the angle the player has turned it to, set by the host.
using UnityEngine;

public class Steering : MonoBehaviour
{
	public float angle;

	public float GetAngle () { return angle; }
}
