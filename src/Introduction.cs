using UnityEngine;
using System.Collections;

public class Introduction : MonoBehaviour {

    // Use this for initialization
    IEnumerator Start()
    {
        // Caps the frame rate at 30, shows this screen for 2 seconds, then opens "ChapterSelect".
        Application.targetFrameRate = 30;
        yield return new WaitForSeconds(2);
        Application.LoadLevel ("ChapterSelect");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
