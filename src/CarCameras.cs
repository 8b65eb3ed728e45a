/*
 * Follows the player's vehicle with a damped chase camera and switches between rear, reverse,
 * bonnet, interior and front views. Start and Update both look for a VehicleControl to target, add
 * a gravity-free Rigidbody to the camera and apply the view stored in GameConstants.camCounter.
 * Each Update eases the camera's yaw and height toward the target and applies per-vehicle
 * settings. It then places the camera distance units back along that yaw and looks at a point
 * above the target. NormalCam and BackCam change isBackCam, overrideCam and yawAngle when the
 * player taps, and the Lerp coroutines step one field toward a value over time.
 */
using UnityEngine;
using System.Collections;

public class CarCameras : MonoBehaviour {
	
	public enum Cameras
	{
		SmoothLookAt,
		MouseOrbit,
		FixedTo,
		Map,
		Temp,
		Interior,
		Near,
		Interior2
	}

	public Cameras mycamera;
		
	public Transform target;

	public float distance;
	public float height;

	/// <summary>
	/// Update adds this to the target's yaw: 0 puts the camera behind the vehicle and 180 in front
	/// of it.
	/// </summary>
	public float yawAngle;
	/// <summary>
	/// Used as a vertical offset rather than an angle: Update adds it to height to raise or lower
	/// the look-at point.
	/// </summary>
	public float pitchAngle;
	public float rotationDamping;
	public float heightDamping;
	
	[HideInInspector]
	public bool dampFixedCamera;
	[HideInInspector]
	public bool mouseOrbitFixedCamera;
	[HideInInspector]
	public bool driverView;

	float xSpeed = 10f;
	float ySpeed = 10f;
	float yMaxLimit = 50f;
	float yMinLimit;
	[HideInInspector]
	public float distanceMin = 4.0f;
	[HideInInspector]
	public float distanceMax = 30f;
	[HideInInspector]
	public float x = 0.0f;
	[HideInInspector]
	public float y = 0.0f;
	float mouseDamping = 10f;
	float dampingTime = 1f;

	float currentYawRotationAngle;
	float wantedYawRotationAngle;
	float currentHeight;
	float wantedHeight;
	
	float deltaPitchAngle;

	Vector3 deltaMovement;
	Vector3 oldVelocity;
	Vector3 deltaVelocity;
	Vector3 velocity;
	Vector3 accel;
	float centrifugalAccel;
	[HideInInspector]
	public Transform myTransform;
	[HideInInspector]
	public	bool isWaiting = true;
	float resetCam = 0f;
	float waitTime = 1f;
	[HideInInspector]
	public Transform mtarget;

	public bool isBackCam;
	public enum CameraPoses
	{
		back,reverse,front, near,

	}
	public CameraPoses curPos;

	Quaternion rotation;
	Vector3 delta = Vector3.zero;
	Vector3 lastPos = Vector3.zero;
	bool longVehicle = false;
	
	Vector3 newpos;
	Vector3 oldpos;
	RaycastHit hit;
	float distanceTowall = 0;
	public float wallDistanceOffset = 0;
	public bool canUseFrontCamera;
	public bool reverthecam = false;
	public bool demoCam =false;
	[HideInInspector]
	public Rigidbody rigidbody;
	[HideInInspector]
	public Rigidbody targetRigidbody;
	public bool overrideCam;
	bool isFreeLevel;
	[HideInInspector]
	public bool allowMovement = false;
	float startTime = 0;
	bool cameraReset;
	public Texture camLUT;
	AmplifyColorEffect effect;	
	/// <summary>
	/// Adds a colour-grading effect that uses the OrangeDusty lookup texture from Resources, filmic
	/// tonemapping and a 0.7 blend.
	/// </summary>
	void Awake()
	{
		camLUT =  Resources.Load("OrangeDusty") as Texture;
		effect = gameObject.AddComponent<AmplifyColorEffect>();
		effect.Tonemapper = AmplifyColor.Tonemapping.FilmicHable;
		effect.BlendAmount = 0.7f;
		effect.LutTexture = camLUT;
	}
	public bool enableAutocam = false;
	
	bool _backcam = false;
	float offset = 0f;
	bool isBigVehicle = false;
	public enum CarType{CAR,SUV, TRUCK, GMC_Yukov, Hummer_H3, Aston_Martin_DB5, Limousine}
	CarType currentCarType;

	public bool startUpdatingCamera = false;
	bool startDamping  = false;
	
	public void Start()
	{
		// Until StartCam's delayed CamReady runs, Update holds the camera at yaw 160 and a low
		// height.
		isCamReady = false;
		// Picks the CarType that Update uses for height, pitch offset and distance. Range_Rover
		// shares the GMC_Yukov settings, and any other name falls back to CAR.
		if(RALVENIXGameConstants.CurrentCar == "GMC_Yukov" || RALVENIXGameConstants.CurrentCar == "Range_Rover")
		{	currentCarType = CarType.GMC_Yukov;
		}
		else if(RALVENIXGameConstants.CurrentCar == "Hummer_H3")
		{	currentCarType = CarType.Hummer_H3;
		}
		else if(RALVENIXGameConstants.CurrentCar == "Aston_Martin_DB5")
		{	currentCarType = CarType.Aston_Martin_DB5;
		}
		else if(RALVENIXGameConstants.CurrentCar == "Limousine")
		{	currentCarType = CarType.Limousine;
		}
		else
		{	currentCarType = CarType.CAR;
		}
		isBackCam = true;

		distance = 6f;
		Camera.main.nearClipPlane = 1;
		
		if(GameObject.Find("free") != null)
		{
			
			isFreeLevel = true;
			
		}
		canUseFrontCamera = false;
		if(reverthecam)
		{			
			yawAngle = 180f;
			isBackCam = false;
		}
		if(canUseFrontCamera)
		{			
			curPos = CameraPoses.reverse;
			
		}
		
		// Target and Rigidbody are set up here only outside time trial and multi-parking levels.
		// Otherwise Update sets them up once a VehicleControl exists.
		if(!GameManager.gameManager.isTimetrial )
		{
			if(FindObjectOfType<VehicleControl>()!= null && !GameManager.gameManager.multiParkingLevel)
			{
				target = FindObjectOfType<VehicleControl>().transform;
				x = transform.localEulerAngles.y;
				y = transform.localEulerAngles.x; 
				
				// Gravity is off and rotation is frozen so physics does not pull or spin the
				// camera while Update sets its transform.
				gameObject.AddComponent<Rigidbody>();
				rigidbody = GetComponent<Rigidbody>();
				rigidbody.useGravity = false;
				if (rigidbody != null)
				{
					rigidbody.freezeRotation = true;
				}
			}	
		}
		myTransform = transform;
		if(target!=null)
		{
			if(target.GetComponent<Rigidbody>() != null)
			{
				targetRigidbody = target.GetComponent<Rigidbody>();
			}
		}
		
		if(FindObjectOfType<Cars>() != null)
		{
			// camCounter holds the chosen view: 0 and 3 are rear third-person, 1 is interior with
			// overrideCam, 2 is bonnet, and 4 is third-person with isBackCam off.
			if(GameConstants.camCounter==1)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.interior;
				overrideCam = true;
				isBackCam = false;
			}	
			else if(GameConstants.camCounter==2)
			{
				overrideCam = false;
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.bonet;
			}
			else if(GameConstants.camCounter==3)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.normal;
				overrideCam = false;
				isBackCam = true;
			}
			else if(GameConstants.camCounter==4)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.normal;
				overrideCam = false;
				isBackCam = false;				
			}
			else if(GameConstants.camCounter==0)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.normal;
				overrideCam = false;
				isBackCam = true;				
			}
		}
	}
	bool isCamReady = false;
	/// <summary>
	/// Two seconds after this call, CamReady sets isCamReady and resets yawAngle to 0, which ends
	/// the start-up view.
	/// </summary>
	public void StartCam()
	{
		Invoke("CamReady",2f);
	}
	void CamReady()
	{
		isCamReady = true;
		yawAngle = 0f;
	}
	public void RefreshVehicle()
	{
		// Maps cars to the broader SUV, TRUCK or CAR types, whereas Start keeps GMC_Yukov,
		// Hummer_H3, Aston_Martin_DB5 and Limousine as separate types.
		if(RALVENIXGameConstants.CurrentCar == "GMC_Yukov" || RALVENIXGameConstants.CurrentCar == "Bmw_M6_GT3" || RALVENIXGameConstants.CurrentCar == "Aston_Martin_DB5" || RALVENIXGameConstants.CurrentCar == "Range_Rover" || RALVENIXGameConstants.CurrentCar == "Hummer_H3")
		{
			
			currentCarType = CarType.SUV;
			
			
		}
		else if(RALVENIXGameConstants.CurrentCar == "Limousine")
		{
			
			currentCarType = CarType.TRUCK;
			
			
		}
		else
		{
			currentCarType = CarType.CAR;
		}
	}
	public bool stopCameraUpdate = false;
	[HideInInspector]
	public bool isForcedBackCam = false;
	bool saveFrontCamPos =true;


	void Update () 
	{
		// Whenever target is null and a VehicleControl exists, repeats Start's target, Rigidbody
		// and camCounter setup.
		if(FindObjectOfType<VehicleControl>()!= null && target == null)
		{
			target = FindObjectOfType<VehicleControl>().transform;
			x = transform.localEulerAngles.y;
			y = transform.localEulerAngles.x; 
			
			gameObject.AddComponent<Rigidbody>();
			rigidbody = GetComponent<Rigidbody>();
			rigidbody.useGravity = false;
			if (rigidbody != null)
			{
				rigidbody.freezeRotation = true;
			}
			myTransform = transform;
			if(target.GetComponent<Rigidbody>() != null)
			{
				targetRigidbody = target.GetComponent<Rigidbody>();
			}
			if(GameConstants.camCounter==1)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.interior;
				overrideCam = true;
				isBackCam = false;
			}	
			else if(GameConstants.camCounter==2)
			{
				overrideCam = false;
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.bonet;
			}
			else if(GameConstants.camCounter==3)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.normal;
				overrideCam = false;
				isBackCam = true;
			}	
			else if(GameConstants.camCounter==4)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.normal;
				overrideCam = false;
				isBackCam = false;				
			}	
			else if(GameConstants.camCounter==0)
			{
				FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.normal;
				overrideCam = false;
				isBackCam = true;				
			}
		}
		// Nothing to follow until a vehicle is found.
		if(target == null)
		{
			return;
		}
		wantedYawRotationAngle = target.eulerAngles.y + yawAngle;
		currentYawRotationAngle = myTransform.eulerAngles.y;
		
		wantedHeight = target.position.y + height;
		currentHeight = myTransform.position.y;
		
		// Damped easing closes rotationDamping*deltaTime of the gap each frame. For example,
		// damping 3 at 60 fps moves 5% of the way. LerpAngle takes the short way round 360
		// degrees.
		currentYawRotationAngle = Mathf.LerpAngle (currentYawRotationAngle, wantedYawRotationAngle, rotationDamping * Time.deltaTime);		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (0, currentYawRotationAngle, 0);
		
		// The position is rebuilt every frame: start at the target, step back distance along the
		// eased yaw, then replace y with the eased height.
		myTransform.position = target.position;
		if(!stopCameraUpdate )
		{
			if(currentCarType == CarType.CAR)
			{
				// This branch sets height and pitch offset every frame and starts a new
				// LerpDistance coroutine each time. For CAR it also writes distance directly.
				StartCoroutine(LerpDistance(0.67f, 8.7f));
				pitchAngle = -2.7f;
				distance = 9.5f;
				height = 4.0f;

			}
			else if(currentCarType == CarType.SUV)
			{
				StartCoroutine(LerpDistance(0.67f, 6.6f));
				pitchAngle = -1.6f;
				height = 2.5f;
			}
			else if(currentCarType == CarType.GMC_Yukov)
			{

				StartCoroutine(LerpDistance(0.67f, 6.6f));
				pitchAngle = -1.0f;
				height = 2.0f;
			}
			else if(currentCarType == CarType.Hummer_H3)
			{

				StartCoroutine(LerpDistance(0.67f, 6.4f));
				pitchAngle = -1.0f;
				height = 2.0f;
			}
			else if(currentCarType == CarType.Aston_Martin_DB5)
			{

				StartCoroutine(LerpDistance(0.67f, 6.2f));
				pitchAngle = -1.3f;
				height = 2.0f;
			}
			else if(currentCarType == CarType.Limousine)
			{

				StartCoroutine(LerpDistance(0.67f, 6.8f));
				pitchAngle = -1.3f;
				height = 2.0f;
			}
			else
			{
				StartCoroutine(LerpDistance(0.67f, 7.5f));
				pitchAngle = -1.9f;
				height = 2.7f;
			}

			// Start-up view before CamReady: yawAngle 160 swings the camera toward the front, and
			// isBigVehicle chooses the height and pitch offset.
			if(!isCamReady)
			{	yawAngle = 160f;
				
				if(!isBigVehicle)
				{
					height = 1.5f;
					pitchAngle = -1.3f;
				}
				else
				{
					height = 2.5f;
					pitchAngle = -2.3f;
				}
			}
		}
		else if(isBackCam)
		{
			// Runs only when stopCameraUpdate is set and the view is from behind; eases from
			// wherever the distance is.
			StartCoroutine(LerpDistance(distance, 5.5f));
			pitchAngle =-0.5f;
			height = 1.3f;
			if(longVehicle)
			{
				StartCoroutine(LerpDistance(4f, 1f));
				height = 4.43f;
				pitchAngle = -5.11f;
			}
		}
		
		myTransform.position -= currentRotation * Vector3.forward * distance;
		myTransform.position = new Vector3(myTransform.position.x, currentHeight, myTransform.position.z);
				
		// The camera aims at target.y + height + pitchAngle. With the CAR values 4.0 and -2.7,
		// that is 1.3 units above the vehicle's origin.
		myTransform.LookAt(new Vector3(target.position.x, target.position.y + height + pitchAngle, target.position.z));
	}
	
	/// <summary>
	/// Steps height by a tenth of |from-to| every 0.025 s until it passes to. The loop tests the
	/// live height rather than from, so it can stop up to one step past to. It does nothing if
	/// height is already beyond to or if from equals to.
	/// </summary>
	public IEnumerator LerpHeight(float from, float to)
	{
		float difference = Mathf.Abs(from - to);
		float step = difference/10f;
		if(to > from)
		{
			while(height < to)
			{
				height += step;
				yield return new WaitForSeconds(0.025f);
				
			}
			
		}
		else if(to < from)
		{
			while(height > to)
			{
				height -= step;
				yield return new WaitForSeconds(0.025f);
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Uses the same stepping as LerpHeight on distance, every 0.1 s. For example, 0.67 to 8.7
	/// moves about 0.8 per step and stops at once if distance is already at least 8.7.
	/// </summary>
	public IEnumerator LerpDistance(float from, float to)
	{
		
		float difference = Mathf.Abs(from - to);
		float step = difference/10f;
		if(to > from)
		{
			while(distance < to)
			{
				distance += step;
				yield return new WaitForSeconds(0.1f);
				
			}
			
		}
		else if(to < from)
		{
			while(distance > to)
			{
				distance -= step;
				yield return new WaitForSeconds(0.1f);
				
			}
			
		}
		
	}
	/// <summary>
	/// Uses the same stepping as LerpHeight on pitchAngle, every 0.025 s.
	/// </summary>
	public IEnumerator LerpPitch(float from, float to)
	{
		
		float difference = Mathf.Abs(from - to);
		float step = difference/10f;
		if(to > from)
		{
			while(pitchAngle < to)
			{
				pitchAngle += step;
				yield return new WaitForSeconds(0.025f);
				
			}
			
		}
		else if(to < from)
		{
			while(pitchAngle > to)
			{
				pitchAngle -= step;
				yield return new WaitForSeconds(0.025f);
				
			}
			
		}
		
	}
	/// <summary>
	/// Before 2 s after level load the camera only looks at the target. From 2 to 5 s it turns
	/// smoothly toward it, and after 5 s it looks straight at it. In both later phases it drifts
	/// toward newpos at 0.05*deltaTime.
	/// </summary>
	public void RotateCamAround()
	{
		transform.LookAt(target);
		
		if(Time.timeSinceLevelLoad>5)
		{
			transform.LookAt(target);
			transform.position = Vector3.Lerp(transform.position, newpos ,0.05f * Time.deltaTime);
		}
		else if(Time.timeSinceLevelLoad>2)
		{
			Quaternion targetRotation = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 0.5f);
			transform.position = Vector3.Lerp(transform.position, newpos ,0.05f * Time.deltaTime);
		}
		// Every 5 s after the last reset, the camera jumps to a random point near the target and
		// picks a new random point to drift toward. Integer Random.Range excludes its maximum, so
		// the x and z offsets run from -7 to 6.
		if(Time.timeSinceLevelLoad > resetCam+5f)
		{
			oldpos = new Vector3(target.position.x + Random.Range(-7,7),target.position.y +Random.Range(2,5),target.position.z +Random.Range(-7,7));
			
			transform.position =  oldpos;
			
			newpos = new Vector3(target.position.x + Random.Range(-7,7),target.position.y +Random.Range(1,5),target.position.z +Random.Range(-7,7));
			resetCam = Time.timeSinceLevelLoad;
		}
		
	}
		
	/// <summary>
	/// Wraps once by 360 before clamping, so 370 becomes 10 and -400 becomes -40.
	/// </summary>
	private static float ClampAngle (float yawAngle, float min, float max) 
	{
		if (yawAngle < -360F)
			yawAngle += 360F;
		if (yawAngle > 360F)
			yawAngle -= 360F;
		return Mathf.Clamp (yawAngle, min, max);
	}
		
	/// <summary>
	/// Each call toggles between the reverse view and the rear third-person view. It also sets
	/// saveFrontCamPos, so the next BackCam reapplies the stored camCounter view instead of
	/// advancing it.
	/// </summary>
	public void NormalCam()
	{
		saveFrontCamPos = true;
		GameManager.gameManager.myCar.GetComponent<Cars>().currentCamPos = Cars.allCamPos.normal;
		overrideCam = false;
		if(!isForcedBackCam)
		{
			isForcedBackCam = true;
			GAHelper.LogEvent("Reverse View", "Tapped");
			isBackCam = false;
		}
		else
		{
			GAHelper.LogEvent("Third Person View", "Tapped");
			isForcedBackCam = false;
			isBackCam = true;
			
		}
		print ("cam state " + GameConstants.camCounter);
		if(isBackCam)
		{
			yawAngle = 0;
		}
		
		else if (stopCameraUpdate)
		{
			// With stopCameraUpdate set, Update skips its per-vehicle values, so distance and
			// height are set here. City, snow and rain modes aim for a distance of 7, and other
			// modes aim for 5.
			yawAngle = 180;
			if(GameConstants.constants.currentMode  == GameConstants.Modes.City_test ||GameConstants.constants.currentMode  == GameConstants.Modes.Snow ||GameConstants.constants.currentMode  == GameConstants.Modes.Rain )
			{
				StartCoroutine(LerpDistance(0.67f, 7));
				pitchAngle =0f;
			}
			else
			{
				StartCoroutine(LerpDistance(0.67f, 5));
				pitchAngle =-1.5f;
			}
			height = 1.8f;
			pitchAngle = -0.5f;
		}
		else 
		{
			yawAngle = 180;
			
		}
	}
	
	/// <summary>
	/// Cycles views. With canUseFrontCamera the pose goes back, reverse, front, then back again,
	/// and front parents the camera to the scene object named Front view. Otherwise the first call
	/// after NormalCam reapplies camCounter's view. Later calls advance camCounter from 0 to 1 to 2
	/// and back to 0, with fallbacks when the car has no interiorPoint.
	/// </summary>
	public void BackCam()
	{
		Cars car = target.GetComponent<Cars>();
		if(mycamera == Cameras.Interior)
		{
			mycamera = Cameras.SmoothLookAt;
		}
		
		if(canUseFrontCamera   )
		{
			if(curPos == CameraPoses.back )
			{
				Debug.Log("is came");
				isBackCam = true;
				curPos = CameraPoses.reverse;
				transform.parent = null;
				
			}
			else if(curPos== CameraPoses.reverse)
			{
				GameObject frontView = GameObject.Find("Front view");
				
				transform.parent = frontView.transform;
				transform.position = frontView.transform.position;
				transform.localRotation = frontView.transform.localRotation;
				curPos = CameraPoses.front;
				
			}
			else
			{
				curPos = CameraPoses.back ;
				isBackCam = false;
				transform.parent = null;
			}
		}
		else
		{
			isForcedBackCam = false;
			if(car !=null)
			{
				if(saveFrontCamPos)
				{
					saveFrontCamPos  = false;
					if(GameConstants.camCounter==1)
					{
						car.currentCamPos = Cars.allCamPos.interior;
						overrideCam = true;
						isBackCam = false;
						GAHelper.LogEvent("Dash View", "Tapped");
					}	
					else if(GameConstants.camCounter==2)
					{
						overrideCam = false;
						car.currentCamPos = Cars.allCamPos.bonet;
						GAHelper.LogEvent("Bonnet View", "Tapped");
					}
					else if(GameConstants.camCounter==0)
					{
						car.currentCamPos = Cars.allCamPos.normal;
						overrideCam = false;
						isBackCam = true;
						GAHelper.LogEvent("Third Person View", "Tapped");
					}
					
				}
				else
				{
						if(GameConstants.camCounter==0)
						{
							car.currentCamPos = Cars.allCamPos.interior;
							overrideCam = true;
							isBackCam = false;
							GameConstants.camCounter++;
							GAHelper.LogEvent("Dash View", "Tapped");
							// With no interior anchor, falls back to a front-facing third-person
							// view but keeps camCounter at 1, so the next call goes to the bonnet
							// view.
							if(FindObjectOfType<Cars>().interiorPoint==null)
							{
								car.currentCamPos = Cars.allCamPos.normal;
								overrideCam = false;
								isBackCam = false;
								GameConstants.camCounter =1;
							}
						}	
						else if(GameConstants.camCounter==1)
						{
							overrideCam = false;
							car.currentCamPos = Cars.allCamPos.bonet;
							GameConstants.camCounter++;
							GAHelper.LogEvent("Bonnet View", "Tapped");
							if(car.interiorPoint == null)
							{
								FindObjectOfType<Cars>().currentCamPos = Cars.allCamPos.normal;
								overrideCam = false;
								isBackCam = true;
								GameConstants.camCounter =2;
							}

						}
						else if(GameConstants.camCounter==2)
						{
							car.currentCamPos = Cars.allCamPos.normal;
							overrideCam = false;
							isBackCam = true;
							GAHelper.LogEvent("Third Person View", "Tapped");
							GameConstants.camCounter =0;
							if(car.interiorPoint == null)
							{
								car.currentCamPos = Cars.allCamPos.bonet;
								overrideCam = false;
								isBackCam = false;
								GameConstants.camCounter =0;
							}
						}

					}
				}

			}

			// Sets yaw from the new isBackCam: 0 behind the car, 180 facing it.
			if(isBackCam)
			{
				yawAngle = 0;
			}
			
			else if (stopCameraUpdate)
			{
				yawAngle = 180;
				if(GameConstants.constants.currentMode  == GameConstants.Modes.City_test ||GameConstants.constants.currentMode  == GameConstants.Modes.Snow ||GameConstants.constants.currentMode  == GameConstants.Modes.Rain )
				{
					StartCoroutine(LerpDistance(0.67f, 7));
					pitchAngle =0f;
				}
				else
				{
					StartCoroutine(LerpDistance(0.67f, 5));
					pitchAngle =-1.5f;
				}
				height = 1.8f;
				pitchAngle = -0.5f;
			}
			else 
			{
				yawAngle = 180;
				
			}

		// Runs after currentCamPos, the flags and camCounter are all updated.
		GameManager.gameManager.myCar.GetComponent<Cars>().ChangeCamera();
	}
	
	public void stopAnim(GameObject obj)
	{
		obj.GetComponent<Animator>().Play("Empty");
	}
	
	/// <summary>
	/// Parents the camera to the target at a fixed local offset and tilt, and sets mycamera to
	/// Interior, which BackCam switches back to SmoothLookAt.
	/// </summary>
	public void InteriorCam()
	{
		transform.parent = target.transform;
		mycamera = Cameras.Interior;
        transform.localPosition =  new Vector3(-0.299f, 0.5655f, -0.199f);
        transform.localEulerAngles = new Vector3(-1.081f, 0, 0);
	}
}
