// Stands in for the vehicle-physics asset: no simulation. The truck's speed comes from its Rigidbody, the steering
// is what the game last set, and UpdateDistance reports the distance the truck has moved to the player's Profile.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float speed;
	public float steer;
	float distance;
	Vector3 lastPosition;

	void Start () { lastPosition = transform.position; }

	void Update ()
	{
		Rigidbody body = GetComponent<Rigidbody> ();
		speed = body != null ? body.velocity.magnitude * 3.6f : 0f;
		distance += Vector3.Distance (lastPosition, transform.position);
		lastPosition = transform.position;
	}

	public void CarSteer (float value) { steer = Mathf.Clamp (value, -1f, 1f); }

	public void UpdateDistance ()
	{
		Profile profile = FindObjectOfType<Profile> ();
		if (profile != null)
			profile.UpdateDistance ((int)distance);
		distance = 0f;
	}
}
