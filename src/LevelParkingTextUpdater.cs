using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one random parking line when the screen starts.
/// </summary>
public class LevelParkingTextUpdater : MonoBehaviour 
{
    public string[] parkingTexts;
    public Text txtParkingText;

	// Use this for initialization
	void Start () 
    {
        // An empty parkingTexts array makes this throw.
        txtParkingText.text = parkingTexts[Random.Range(0, parkingTexts.Length)];
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
