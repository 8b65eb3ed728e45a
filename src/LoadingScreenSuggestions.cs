using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one random loading tip when the screen starts.
/// </summary>
public class LoadingScreenSuggestions : MonoBehaviour 
{

    public Text loadingText;
    public string[] loadingSuggestions;
	
	// Use this for initialization
	void Start () 
    {
        // Random.Range with ints never returns the length, so the index is always in range unless
        // the array is empty.
        loadingText.text = loadingSuggestions[Random.Range(0, loadingSuggestions.Length)];
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
