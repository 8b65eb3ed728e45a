/*
 * Persistent loader that loads a scene asynchronously and shows its child objects, with a
 * percentage readout, until the load finishes. Only the first instance survives; later copies
 * destroy themselves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{

	public static Loading load;
	public Text loadingPercent;

	void Awake()
	{
		if (load==null) {
			DontDestroyOnLoad (gameObject);
			load = this; 
		}
		else if(load!=this)
		{
			Destroy(gameObject);
		}
	}

	void Start ()
	{


	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void LoadLevelWithPercentage (string level)
	{
		StartCoroutine ("LoadLevelWithPercentageInternal", level);
		// Children are shown after the coroutine starts, and the coroutine hides them again once
		// the load is done.
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
		}
	}
	
	IEnumerator LoadLevelWithPercentageInternal (string levelName)
	{
		AsyncOperation async = Application.LoadLevelAsync (levelName);
		
		// Counts up each frame until the scene is loaded.
		loadingPercent.text = (async.progress * 100).ToString ();
		
		while (!async.isDone) {
			yield return null;
			// progress runs from 0 to 1, so it is scaled to a percentage: 0.45 shows "45".
			loadingPercent.text = (async.progress * 100).ToString ();
		}
		
		Debug.Log ("Loading complete");
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
	}
}
