/*
 * Pauses the CarCameras update while this trigger touches a "wall"-tagged collider and resumes it
 * when that collider leaves.
 */
using UnityEngine;

public class Chaser : MonoBehaviour {

	CarCameras cam;
	// Use this for initialization
	void Start () {
		
		cam = FindObjectOfType<CarCameras> ();
	}

	void OnTriggerEnter(Collider obj){

		if (obj.gameObject.tag == "wall") {

			cam.stopCameraUpdate = true;
		}

	}

	void OnTriggerExit(Collider obj){

		if (obj.gameObject.tag == "wall") {

			cam.stopCameraUpdate = false;
		}

	}
}
