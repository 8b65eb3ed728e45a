/*
 * Keeps the loading overlay alive across the next scene load, then removes it three seconds after
 * each load, restarting the car camera first in free mode.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad (gameObject);
		print ("Loading added ");
		Time.timeScale = 1;

	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnLevelWasLoaded(int level){

		Invoke ("Destruct", 3);

	}

	public void Destruct(){

		if (Camera.main.GetComponent<CarCameras> () != null) {
			if (GameManager.gameManager.isFreeMode) {

				Camera.main.GetComponent<CarCameras> ().StartCam ();
			}
		}
		// Time scale is reset so play runs at normal speed once the overlay goes.
		Time.timeScale = 1;
		Destroy (gameObject);



	}

}
