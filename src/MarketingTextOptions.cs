/*
 * Shows one randomly chosen entry of textOptions on Start; the integer Random.Range excludes its
 * upper bound, so every index it picks is valid.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketingTextOptions : MonoBehaviour {

	public Text marketingText;
	public string[] textOptions;

	// Use this for initialization
	void Start () {
		marketingText.text = textOptions [Random.Range (0, textOptions.Length)];
	}

	// Update is called once per frame
	void Update () {
	
	}
}
