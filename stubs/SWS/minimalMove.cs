// Stands in for the path-follower asset (Simple Waypoint System): keeps the speed it is set to; no movement.
using UnityEngine;

namespace SWS
{
	public class minimalMove : MonoBehaviour
	{
		public float speed;

		public void ChangeSpeed (float value) { speed = value; }
	}
}
