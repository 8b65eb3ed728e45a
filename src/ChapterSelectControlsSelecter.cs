/*
 * Two button handlers pick the driving side: each moves the selection marker over its option, sets
 * the shared flipped-controls flag, saves the choice under "drive" (2 for left, 1 for right) and
 * logs an analytics event.
 */
using UnityEngine;

public class ChapterSelectControlsSelecter : MonoBehaviour
{
	public Transform selectionSquare;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void SelectLHS()
	{
		this.selectionSquare.localPosition = new Vector3 (-120f, 17.6f, 0f);
		
		RALVENIXGameConstants.ControlsFlipped = false;
		
		PlayerPrefs.SetInt ("drive", 2);
		GAHelper.LogEvent ("Select Controls - LHD", "Tapped");
		
	}
	
	public void SelectRHS()
	{
		this.selectionSquare.localPosition = new Vector3 (120f, 17.6f, 0f);
		PlayerPrefs.SetInt ("drive", 1);
		
		RALVENIXGameConstants.ControlsFlipped = true;
		GAHelper.LogEvent ("Select Controls - RHD", "Tapped");
	}
}
