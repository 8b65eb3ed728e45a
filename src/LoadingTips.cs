/*
 * Fills a loading screen. Awake shows the next hint in a six-entry cycle plus a random tip, and
 * Start reruns itself every 0.6 s to raise a loading percentage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingTips : MonoBehaviour
{

	string[] tips;
	int lastTip;
	public Text loadingPercentage;
	int loadingInt;
	public GameObject okButton;
	public Image signImage;
	public Text signText;
	public Sprite[] signImages;
	public string[] signTexts;
	public Text header;

	public Image CarOnGarageBtn;

	void Awake()
	{
		signTexts = new string[6] { 
			"Replay completed levels to keep earning bonus coins.",
			"Try the Manual Gear by selecting it from the Settings menu.",
			"Hate Ads?\nPurchase All Cars + No Ads!",
			"In the Free Drive mode, unlimited coins can be collected.",
			"Unlock all cars and drive them for a complete game experience.",
			"Challenges are tough and tricky, but you can earn more coins as rewards and bonus."};
		// hintCounter is static, so successive loading screens walk through the hints; after index
		// 5 it wraps to 0.
		signText.text = signTexts [RALVENIXGameConstants.hintCounter];
		RALVENIXGameConstants.hintCounter++;
		if(RALVENIXGameConstants.hintCounter > 5){
			RALVENIXGameConstants.hintCounter = 0;
		}
		Debug.Log ("tempHintCounter "+RALVENIXGameConstants.hintCounter);
		tips = new string[]{ "",
								"",
								"",
								"",
								"",
								"",
								"",
								"",
								"",
								"",
								"",
								};
			// Picks a random tip for this object's own Text; integer Random.Range excludes
			// tips.Length, so any index it returns is valid.
			int tipNo = UnityEngine.Random.Range (0, tips.Length);
			gameObject.GetComponent<Text> ().text = tips [tipNo];
		
}

	IEnumerator Start ()
	{
		int tipNo = UnityEngine.Random.Range (0, tips.Length);
		// Draws again until the index differs from the previous one.
		while (tipNo == lastTip) {
			tipNo = UnityEngine.Random.Range (0, tips.Length);
		}
		lastTip = tipNo;
		// Adds 10 to 29 on each pass, and once the total reaches 75 it is shown as 100. For
		// example, 20, 45 and 73 are followed by 88, which becomes 100, and later passes stay at
		// 100.
		loadingInt += UnityEngine.Random.Range (10, 30);
		if (loadingInt >= 75) {
			loadingInt = 100;
		}
		loadingPercentage.text = "LOADING..." + loadingInt.ToString () + "%";
		yield return new WaitForSeconds (0.6f);
		// Starts a fresh copy of this coroutine rather than looping, so the update repeats every
		// 0.6 s for as long as the object lives.
		StartCoroutine (Start ());
	}

	/// <summary>
	/// Removes the whole loading panel by destroying the parent object.
	/// </summary>
	void ShowOk(){
		Destroy (gameObject.transform.parent.gameObject);
		CancelInvoke ("ShowOk");
	}

}
