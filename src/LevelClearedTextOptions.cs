/*
 * Sets an end-of-level message and an assistant sprite from the star count passed to GameEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelClearedTextOptions : MonoBehaviour 
{
    public string[] options1, options2, options3;
    public Text levelText;
    public Image assistant;

    public Sprite[] assistantOptions;

	// Use this for initialization
	void Start () 
    {
	}

    /// <summary>
    /// Stars 3, 2 and 1 pick a random line from options3, options2 and options1 and the sprite at
    /// index stars - 1, so assistantOptions needs three sprites; any other count leaves the text
    /// and sprite unchanged.
    /// </summary>
    public void GameEnd(int stars)
    {
        if (stars == 3)
        {
            levelText.text = options3[Random.Range(0, options3.Length)];
            assistant.sprite = assistantOptions[2];
        }
        else if (stars == 2)
        {
            levelText.text = options2[Random.Range(0, options2.Length)];
            assistant.sprite = assistantOptions[1];
        }
        else if (stars == 1)
        {
            levelText.text = options1[Random.Range(0, options1.Length)];
            assistant.sprite = assistantOptions[0];
        }
    }
    // Update is called once per frame
    void Update () 
    {
	
	}
}
