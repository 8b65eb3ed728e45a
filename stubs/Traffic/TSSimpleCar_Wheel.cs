// Stands in for the traffic-system asset's wheel: its suspension compression and the anti-roll force set on it.
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour
{
	public float compression;
	public float AntiRollBarForce;
}
