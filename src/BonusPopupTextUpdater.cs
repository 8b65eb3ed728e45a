using UnityEngine;
using UnityEngine.UI;

//MARK: - BonusPopupTextUpdater

public class BonusPopupTextUpdater : MonoBehaviour 
{
	//MARK: - Local Variables
	public Text bonusText;
	public string[] bonusTextOptions;

	//MARK: - Start
	// Use this for initialization
	void Start () 
	{
		// The integer Random.Range excludes the max, so every index is valid. An empty array
		// throws.
		bonusText.text = bonusTextOptions[Random.Range(0, bonusTextOptions.Length)];
	}

	//MARK: - Update
	// Update is called once per frame
	void Update () 
	{
	
	}
}
