/*
 * Pulls the main CarCameras close and low while this trigger overlaps any "Obstacle" collider, and
 * restores the normal framing once all of them have left. obstructors counts the overlapping
 * obstacles. heightEase and pitchEase hold the running easings so a new change can stop them
 * before starting its own. The three Lerp coroutines share one stepping scheme and write straight
 * into the camera's fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraDuck : MonoBehaviour
{

	CarCameras cam;
	private int obstructors;
	private float duckDistance;
	private float duckHeight;
	private float duckPitch;
	private float normDistance;
	private float normHeight;
	private float normPitch;
	private bool canChangeCam = true;
	private Coroutine heightEase;
	private Coroutine pitchEase;

	public void Start ()
	{

		cam = Camera.main.GetComponent<CarCameras> ();
		// Normal and duck framings for distance, height and pitch; the duck values bring the
		// camera nearer, lower and flatter.
		normDistance = 13.33f;
		normHeight = 6.5f;
		normPitch = -4.93f;
		duckDistance = 6;
		duckHeight = 2.5f;
		duckPitch = -1;
		StartCoroutine (OnStart ());


	}

	IEnumerator OnStart ()
	{
		// Waits briefly, then eases the camera from its current values to the normal ones; these
		// start-up easings are not stored in heightEase or pitchEase.
		yield return new WaitForSeconds (0.05f);
		StartCoroutine (LerpDistance (cam.distance, normDistance));
		StartCoroutine (LerpHeight (cam.height, normHeight));
		StartCoroutine (LerpPitch (cam.pitchAngle, normPitch));
	}

	void OnEnable ()
	{
		// Only when enabled again: at the first enable Start runs OnStart.
		if (cam != null) {
			StartCoroutine (OnStart ());
		}
	}

	/// <summary>
	/// Every entry is counted, but while obstructed the camera only changes once per 1.5 s, so
	/// overlapping entries do not restart the easing.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider c)
	{
		if (c.gameObject.tag == "Obstacle") {

			obstructors++;
			// The first obstacle always triggers the duck, even during the cooldown; later ones
			// only do so after the 1.5 s wait has ended.
			if (canChangeCam || obstructors == 1) {
				canChangeCam = false;
				// Distance jumps at once to the duck value, while height and pitch ease toward
				// theirs; an earlier ease still running is stopped first.
				cam.distance = duckDistance;
				if (heightEase != null) {
					StopCoroutine (heightEase);
				}
				if (pitchEase != null) {
					StopCoroutine (pitchEase);
				}
				heightEase = StartCoroutine (LerpHeight (cam.height, duckHeight));
				pitchEase = StartCoroutine (LerpPitch (cam.pitchAngle, duckPitch));
				yield return new WaitForSeconds (1.5f);
				canChangeCam = true;
			}
		}


	}

	void OnTriggerExit (Collider c)
	{
		
		if (c.gameObject.tag == "Obstacle") {
			if (obstructors > 0) {
				obstructors--;
			}
			// The camera returns only when the last obstacle has left: distance snaps back while
			// height and pitch ease.
			if (obstructors < 1) {

				cam.distance = normDistance;
				if (heightEase != null) {
					StopCoroutine (heightEase);
				}
				if (pitchEase != null) {
					StopCoroutine (pitchEase);
				}
				heightEase = StartCoroutine (LerpHeight (cam.height, normHeight));
				pitchEase = StartCoroutine (LerpPitch (cam.pitchAngle, normPitch));
			}


		}


	}

	/// <summary>
	/// Moves a tenth of the original gap every 0.025 s until the live value reaches or passes the
	/// target, so it may overshoot by up to one step. For example, height 6.5 to 2.5 steps by 0.4
	/// and takes about ten steps, roughly 0.25 s. Equal values return at once.
	/// </summary>
	public IEnumerator LerpHeight (float from, float to)
	{
		var difference = Mathf.Abs (from - to);
		var step = difference / 10;
		if (to > from) {
			while (cam.height < to) {
				cam.height += step; 
				yield return new WaitForSeconds (0.025f);
			}
		} else if (to < from) {
			while (cam.height > to) {
				cam.height -= step; 
				yield return new WaitForSeconds (0.025f);
			}
		}
	}

	/// <summary>
	/// Same stepping as LerpHeight, applied to the camera distance.
	/// </summary>
	public IEnumerator LerpDistance (float from, float to)
	{
		var difference = Mathf.Abs (from - to);
		var step = difference / 10;
		if (to > from) {
			while (cam.distance < to) {
				cam.distance += step; 
				yield return new WaitForSeconds (0.025f);
			}
		} else if (to < from) {
			while (cam.distance > to) {
				cam.distance -= step; 
				yield return new WaitForSeconds (0.025f);
			}
		}
	}

	/// <summary>
	/// Same stepping as LerpHeight, applied to the pitch angle.
	/// </summary>
	public IEnumerator LerpPitch (float from, float to)
	{
		var difference = Mathf.Abs (from - to);
		var step = difference / 10;
		if (to > from) {
			while (cam.pitchAngle < to) {
				cam.pitchAngle += step; 
				yield return new WaitForSeconds (0.025f);
			}
		} else if (to < from) {
			while (cam.pitchAngle > to) {
				cam.pitchAngle -= step; 
				yield return new WaitForSeconds (0.025f);
			}
		}
	}
}
