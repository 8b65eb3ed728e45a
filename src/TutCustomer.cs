/*
 * Ends the food tutorial: depending on GameplayConstants.isFoodTutorial, EndTut either switches to
 * FoodGameplay or unloads only the FoodTutorial scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutCustomer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		Debug.Log ("End Game");
	}

	public void EndTut ()
	{
		if (GameplayConstants.isFoodTutorial)
			SceneManager.LoadScene ("FoodGameplay");
		else
			SceneManager.UnloadSceneAsync ("FoodTutorial");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
