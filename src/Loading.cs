using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton that shows its child UI while a scene loads asynchronously and hides it
/// when the load completes.
/// </summary>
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
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
		}
	}
	
	IEnumerator LoadLevelWithPercentageInternal (string levelName)
	{
		AsyncOperation async = Application.LoadLevelAsync (levelName);
		
		// Set only once, before the first yield, so the text keeps the starting progress value and
		// does not count up.
		loadingPercent.text = (async.progress * 100).ToString ();
		
		yield return async;
		
		Debug.Log ("Loading complete");
		foreach (Transform child in transform) {
			child.gameObject.SetActive (false);
		}
	}
}
