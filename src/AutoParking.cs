using UnityEngine;

public class AutoParking : MonoBehaviour {

	//MARK: - Local Variables
	public GameObject parkingSpot;
	public float speed = 0.06f;
	private float interpolate;

	private GameObject truck;
	private bool bPark;

	//MARK: - Awake
	void Awake()
	{
	}

	//MARK: - Trigger Enter - 3D
	/// <summary>
	/// Called when [trigger enter3 d].
	/// </summary>
	/// <param name="col">Col.</param>
	void OnTriggerEnter(Collider col)
	{
		if(col.name.Contains("Wall detector"))
		{
			// Move the truck (the detector's parent) under the spot's parent so both
			// localPositions share one space for the lerp.
			col.transform.parent.SetParent(parkingSpot.transform.parent);
			truck = col.transform.parent.gameObject;
			bPark = true;


			UIManager.ui.ToggleHUD(false);
		}
	}

	//MARK: - Do Parking
	/// <summary>
	/// Does the parking logic
	/// </summary>
	void DoParking()
	{
		// Each frame lerps from the current position, not the start, so the truck closes an
		// interpolate fraction of the remaining gap and eases in. Y is kept.
		float x = Mathf.Lerp(truck.transform.localPosition.x, parkingSpot.transform.localPosition.x, interpolate);
		float z = Mathf.Lerp(truck.transform.localPosition.z, parkingSpot.transform.localPosition.z, interpolate);
		truck.transform.localPosition = new Vector3(x, truck.transform.localPosition.y, z);



		float rotationTruck = Mathf.Lerp(truck.transform.localRotation.eulerAngles.y, truck.transform.GetChild(0).localRotation.eulerAngles.y, interpolate);
	}

	//MARK: - UPDATE
	void Update () {
		if(bPark) 
		{
			DoParking();
			// With speed 0.06, interpolate reaches 1 after about 16.7 seconds, and at 1 the truck
			// sits on the spot.
			interpolate+=(Time.deltaTime * speed);
			if(interpolate>=1){
			}
		}

	}
}
