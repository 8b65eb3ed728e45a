/*
 * Sets this object's sprite to the background chosen by GameplayConstants.currentBGID.
 */
using UnityEngine;

public class BGHandler : MonoBehaviour {


	public Sprite[] allBgs;

	void Awake(){
		gameObject.GetComponent<SpriteRenderer>().sprite = allBgs[GameplayConstants.currentBGID];
	}

}
