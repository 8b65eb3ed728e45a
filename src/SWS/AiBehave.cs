using UnityEngine;
using System.Collections;

namespace SWS{

public class AiBehave : MonoBehaviour 
{
		/// <summary>
		/// Static and shared by every traffic car, so any one car stopping or resuming sets it for
		/// all.
		/// </summary>
		public static bool stopRotation =  false;
		minimalMove _move;
		public bool fixedRotation;
		int carsInside;


			// Use this for initialization
		void Start () 
		{
				
				_move = gameObject.GetComponent<minimalMove> ();

				stopRotation = false;


		}

		void Update(){

				if (fixedRotation) {
						// Keeps pitch and heading while forcing roll to zero.
						transform.localRotation = Quaternion.Euler (new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, 0));
				}
		}
	
		void OnTriggerEnter(Collider obj)
		{
				// Stops for any "Car" entering the trigger; resuming waits one second after the
				// last one leaves.
				if (obj.gameObject.tag == "Car")  
				{
						carsInside++;
						// Cancels a resume already pending, so a new car entering keeps this one
						// stopped.
						StopCoroutine ("startcar");
						stopRotation = true;
						_move.ChangeSpeed (0);
				}
		}

		void OnTriggerExit(Collider obj)
		{
				if (obj.gameObject.tag == "Car")  
				{
						if (carsInside > 0) {
								carsInside--;
						}
						if (carsInside < 1) {
								StartCoroutine ("startcar");
						}
				}
		}

		IEnumerator startcar(){

				yield return new WaitForSeconds (1);
				stopRotation = false;

				// Resumes at a fixed speed of 5, whatever the speed was before the stop.
				_move.ChangeSpeed (5);
				StopCoroutine ("startcar");


		}



		
	}
}
