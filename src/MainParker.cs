/*
 * Watches one parking spot or checkpoint and reports success to GameManager. Wheel triggers update
 * checks, FixedUpdate starts fullParked once all four wheels are on and the truck is almost still,
 * and fullParked applies the spot's direction rule, calls Parked and re-polls every 0.1 s while
 * the park holds. noVelo lets a spot report only once per arrival, and onSpot keeps FixedUpdate
 * from starting a second check until a wheel leaves. Checkpoints also turn their marker toward the
 * camera each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainParker : MonoBehaviour
{

	public int notificationTimer=5;
	private int checkpoints;
	public int checks;
	public int cargoChecks;
	public bool noVelo;
	public int myParkingNumber;
	public string notificationText;
	public bool CheckDirection;
	public bool checkDirection2;
	public bool checkDirection3;
	public int minAngle;
	public int maxAngle;

	public GameObject cameraBtn;


	public bool _checkpoint;
	public bool isEndSpot;
	public bool showReversePointer;
	public GameObject tickMark;
	public GameObject reversePoint;
	public GameObject refrence_for_compass;

	GameManager gm;
	public GameObject myCheckPoint;

	public bool hadBlinkAnimation;
	// Use this for initialization
	void Start ()
	{
		gm = GameObject.Find ("Game Manager").GetComponent<GameManager> ();

	}

	void OnEnable(){

	}

	void ShowRevMark(){

		if (showReversePointer && reversePoint != null) {
		}
	}

	void Awake(){



		// A camera button set in the Inspector marks this spot as having a blink animation; Update
		// refills the button from UIManager when it is missing.
		if (cameraBtn != null) {
			hadBlinkAnimation = true;
		}
		if (transform.FindChild ("CheckPoint") != null) {

			myCheckPoint = transform.FindChild ("CheckPoint").gameObject;

		}

		// A checkpoint's marker starts with its animation switched off.
		if (_checkpoint && myCheckPoint != null && myCheckPoint.GetComponent<Animator> () != null) {
			myCheckPoint.GetComponent<Animator> ().enabled = false;
		}
	}

	bool changedCam;
	public GameObject[] ParkObj;
	private Transform target;
	public IEnumerator fullParked ()
	{

		float truckYaw = 0;
		if (GameManager.gameManager.myCarRigidbody != null) {

			truckYaw = GameManager.gameManager.myCarRigidbody.transform.eulerAngles.y;
		}

		// Only the first direction flag that is set applies, in the order CheckDirection,
		// checkDirection2, checkDirection3.
		if (CheckDirection) {


			// Passes when yaw is below maxAngle or above minAngle, a window that spans 0/360
			// degrees. With minAngle 300 and maxAngle 60, yaws 30 and 330 pass and 180 fails.
			if ((truckYaw > 0 && truckYaw < maxAngle) || (truckYaw < 360 && truckYaw > minAngle)) {
				if (checks == 4) {
					// noVelo is cleared after reporting, so the repeated polls below do not report
					// again.
					if (noVelo) {
						gm.notificationTime = notificationTimer;


						gm.Parked (myParkingNumber, notificationText, false); 
						UIManager.ui.instructorFace.sprite = UIManager.ui.happyFace;
						noVelo = false;
					}

					yield return new WaitForSeconds (0.1f);
					// Re-polls while all four wheels stay on; the chain ends as soon as a check
					// fails.
					StartCoroutine (fullParked ());
				}

			} else if (checks == 4 && noVelo) {
				// A wrong heading warns without re-polling and leaves noVelo set, so the warning
				// repeats only after a wheel leaves and the truck settles again.
				gm.notificationTime = notificationTimer;
				UIManager.ui.ShowNotificationPanel ("HEY! YOU NEED TO PARK IN REVERSE ONLY.", true);
			}
		} else if (checkDirection2) {


			// Accepts only a heading between 150 and 210 degrees, around 180.
			if (truckYaw > 150 && truckYaw < 210) {
				if (checks == 4) {
					if (noVelo) {
						gm.notificationTime = notificationTimer;
						gm.Parked (myParkingNumber, notificationText, false); 
						UIManager.ui.instructorFace.sprite = UIManager.ui.happyFace;
						noVelo = false;
					}

					yield return new WaitForSeconds (0.1f);
					StartCoroutine (fullParked ());
				}
			}
			else if (checks == 4 && noVelo) {
				gm.notificationTime = notificationTimer;
				UIManager.ui.ShowNotificationPanel ("HEY! YOU NEED TO PARK IN REVERSE ONLY.", true);
			}


		} else if (checkDirection3) {


			// A wider window, from 100 to 280 degrees.
			if (truckYaw > 100 && truckYaw < 280) {
				if (checks == 4) {
					if (noVelo) {
						gm.notificationTime = notificationTimer;
						gm.Parked (myParkingNumber, notificationText, false); 
						UIManager.ui.instructorFace.sprite = UIManager.ui.happyFace;
						noVelo = false;
					}

					yield return new WaitForSeconds (0.1f);
					StartCoroutine (fullParked ());

				}
			} else if (checks == 4 && noVelo) {
				gm.notificationTime = notificationTimer;
				UIManager.ui.ShowNotificationPanel ("HEY! YOU NEED TO PARK IN REVERSE ONLY.", true);
			}
		} else if (checks == 4 && !_checkpoint) {



			if (noVelo) {
				gm.notificationTime = notificationTimer;
				gm.Parked (myParkingNumber, notificationText, false);
				UIManager.ui.instructorFace.sprite = UIManager.ui.happyFace;
				if (cameraBtn != null) {
					print ("forced back cam from here");
					// changedCam limits the switch to the normal camera to once per spot.
					if (!changedCam) {
						Camera.main.GetComponent<CarCameras> ().NormalCam ();
						changedCam = true;
					}
					cameraBtn.GetComponent<Animator> ().enabled = true;
					cameraBtn.GetComponent<Animator> ().Play ("reverse cam anim");
					// CamAutoStop on the button returns its animation to "Empty" five seconds
					// later.
					cameraBtn.SendMessage ("StartIenumeratoe");
				}
				noVelo = false;

			}
			yield return new WaitForSeconds (0.1f);
			StartCoroutine (fullParked ());
		} else if (_checkpoint && checks == 1) {

			// End spots report on every poll in which the truck's speed is below 0.4, with no
			// noVelo guard.
			if (isEndSpot) {
				
				if (gm.myCarRigidbody.velocity.magnitude < 0.4f) {

					Debug.Log ("touch down");

					gm.notificationTime = notificationTimer;
					gm.Parked (myParkingNumber, notificationText, true); 
				}
				yield return new WaitForSeconds (0.1f);
				StartCoroutine (fullParked ());
			} else if (!isEndSpot) {

				// A mid-route checkpoint shows its tick mark and reports once, without polling.
				if (tickMark != null) {
					tickMark.SetActive (true);
					tickMark.SendMessage ("showTickMark");
				}
				if (cameraBtn != null) {
					
					print ("forced back cam from here");
					if (!changedCam) {
						Camera.main.GetComponent<CarCameras> ().NormalCam ();
						changedCam = true;
					}
					cameraBtn.GetComponent<Animator> ().Play ("pingpong2");
					cameraBtn.SendMessage ("StartIenumeratoe");
				}


				gm.notificationTime = notificationTimer;
				gm.Parked (myParkingNumber, notificationText, true); 
				yield return null;
			}
		}
	}

	/// <summary>
	/// Reports a park directly from one collider, with no wheel count or direction check, and runs
	/// the same camera-button sequence as the plain spot.
	/// </summary>
	public void SingleColliderPark(){
		if (gm == null) {
			gm = GameObject.Find ("Game Manager").GetComponent<GameManager> ();
		}
			Debug.Log ("touch down");

			gm.notificationTime = notificationTimer;
			gm.Parked (myParkingNumber, notificationText, true); 
		if (cameraBtn != null) {
			print ("forced back cam from here");
			if (!changedCam) {
				Camera.main.GetComponent<CarCameras> ().NormalCam ();
				changedCam = true;
			}
			cameraBtn.GetComponent<Animator> ().enabled = true;
			cameraBtn.GetComponent<Animator> ().Play ("reverse cam anim");
			cameraBtn.SendMessage ("StartIenumeratoe");
		}

	}
	IEnumerator stopanim(){
		yield return new WaitForSeconds (5);
		cameraBtn.GetComponent<Animator> ().StopPlayback();
	}

	public void AIwin ()
	{
		// The AI reaching the spot loses the level only if the level has not already ended.
		if (!GameManager.levelEnd) {

			gm.currentGameState = GameManager.AllGameStates.GAMELOSE;
		}
	}

	void Update(){



		if (target == null) {
			target = FindObjectOfType<VehicleControl> ().transform;
		}


		if (_checkpoint) {

			Vector3 d = Camera.main.transform.position;
			d.y = transform.position.y;
			// The camera position is brought to the spot's height so the marker turns only about
			// the vertical axis.
			Quaternion _lookRotation = Quaternion.LookRotation (d - transform.position);
			// Slerp clamps t to 1, and 500 * deltaTime exceeds 1 for any frame longer than 2 ms,
			// so the marker effectively snaps to face the camera.
			myCheckPoint.transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotation, 500 * Time.deltaTime);
		}

		if (hadBlinkAnimation && cameraBtn==null && UIManager.ui!=null) {
			cameraBtn=UIManager.ui.camButton2.gameObject;
		}
	}


	public void checkCargoCount(){

	}

	// The spot's sensor colliders count the player's truck's wheels on it. Once all four are on and the truck
	// stands still, fullParked checks the park and polls while they stay.
	bool onSpot;

	bool IsTrucksWheel (Collider col)
	{
		// Counts only colliders whose name contains "Wheel" and that belong to the player's car in
		// GameManager, so other cars do not fill the spot.
		return col.name.Contains ("Wheel") && col.GetComponentInParent<VehicleControl> () == gm.myCar;
	}

	void OnTriggerEnter (Collider col)
	{
		if (IsTrucksWheel (col))
			checks++;
	}

	void OnTriggerExit (Collider col)
	{
		if (IsTrucksWheel (col)) {
			checks--;
			// Any wheel leaving re-arms FixedUpdate for the next arrival.
			onSpot = false;
		}
	}

	void FixedUpdate ()
	{
		// A speed below 0.2 counts as stopped; onSpot keeps this from starting more than one check
		// chain per arrival.
		if (checks == 4 && !onSpot && gm.myCarRigidbody.velocity.magnitude < 0.2f) {
			onSpot = true;
			noVelo = true;
			StartCoroutine (fullParked ());
		}
	}

}
