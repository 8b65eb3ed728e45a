/*
 * Shows one random suggestion from an inspector-filled array, after overwriting its first entry
 * according to the marketing flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class InterimScreenSuggestions : MonoBehaviour 
{

    public Text   suggestionText;
    public string[] suggestionOptions;
   
	// Use this for initialization
	void Start () {

        if (GameplayConstants.isMarketingDone)
        {
            suggestionOptions[0] = "Double your coins now!";
        }
        else
        {
            suggestionOptions[0] = "Invest in marketing to increase your sales!";
        }
        // Random.Range with ints excludes the upper bound, so each index, including the
        // overwritten 0, can be chosen.
        suggestionText.text = suggestionOptions[Random.Range(0, suggestionOptions.Length)];
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
