/*
 * Shows a timed loading screen and then opens the food gameplay or tutorial scene. Awake resets
 * the time scale, starts two coroutines that run side by side, and loads order data from the
 * offline source when the shared flag says it is not loaded yet. The food icons finish appearing
 * after about 2.7 seconds, before the 3.5 second scene switch.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AnimatedLoading : MonoBehaviour {

	public Text loadingText;
	public Image[] loadingFood;

	void Awake(){
		// WaitForSeconds uses scaled time, so a time scale left at zero would stall both
		// coroutines.
		Time.timeScale = 1;
		StartAnimation ();

		if(!GameplayConstants.isDynamicOrderDataLoaded)
		{
			FoodOrdersLoader.dynamicData.LoadOffline();
		}
	}

	void StartAnimation(){
		StartCoroutine (LoadFoodGameplay ());
		StartCoroutine (PlayFoodLoader ());
	}

	IEnumerator PlayLoadingText(){
		loadingText.text = "LOADING YOUR FOOD TRUCK.";
		yield return new WaitForSeconds (1.0f);
		loadingText.text = "LOADING YOUR FOOD TRUCK..";
		yield return new WaitForSeconds (1.0f);
		loadingText.text = "LOADING YOUR FOOD TRUCK...";
	}

	IEnumerator PlayFoodLoader(){
		// Needs at least nine entries in loadingFood; each one is shown 0.3 seconds after the one
		// before it.
		loadingFood [0].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [1].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [2].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [3].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [4].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [5].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [6].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [7].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		loadingFood [8].gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
	}

	IEnumerator LoadFoodGameplay(){
		yield return new WaitForSeconds (3.5f);
	 	if (GameplayConstants.isFoodTutorial)
			SceneManager.LoadScene ("FoodTutorial");
		else
			SceneManager.LoadScene ("FoodGameplay");

	}

	// Update is called once per frame
	void Update () {
	
	}
}
