using UnityEngine;

public class Map : MonoBehaviour {

	public Transform playerMark;
	public Transform playerCam;
	Transform player;
	// Use this for initialization
	void Start () {
		
		player = FindObjectOfType<VehicleControl>().transform;
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// Follows the player on the XZ plane only, keeping the minimap camera at its own height.
		if (player != null) {

			playerCam.transform.position = new Vector3 (player.position.x, playerCam.transform.position.y, player.position.z);
			// Keeps the marker flat, facing down the Y axis, while its own yaw is kept.
			playerMark.transform.eulerAngles = new Vector3 (90, playerMark.transform.eulerAngles.y, 0);
		}
	}
}
