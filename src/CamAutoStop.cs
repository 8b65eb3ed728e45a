/*
 * Returns an object's Animator to its "Empty" state five seconds after start, or five seconds
 * after StartIenumeratoe, which MainParker triggers by SendMessage on the camera button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CamAutoStop : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke ("Stop",5);

	}

	void Stop(){


		CancelInvoke ("Stop");
		// Objects without an Animator are left alone here.
		if (GetComponent<Animator> () != null) {

   GetComponent<Animator> ().Play ("Empty");
		}
	}

	public void StartIenumeratoe(){


		StartCoroutine ("stopanim");
	}

	IEnumerator stopanim(){
		yield return new WaitForSeconds (5);
		GetComponent<Animator> ().Play ("Empty");
	}

}
