/*
 * Gives all four garage models matching random materials at start, then slowly fades the attached
 * AudioSource up to full volume. A single index is drawn once and used in all four material
 * arrays. That keeps the colours in step, and it also means each array needs at least as many
 * entries as garage1Colors.
 */
using UnityEngine;

public class GarageColors : MonoBehaviour {
	public GameObject garage1;
	public GameObject garage2;
	public GameObject garage3;
	public GameObject garage4;
	
	public Material[] garage1Colors;
	public Material[] garage2Colors;
	public Material[] garage3Colors;
	public Material[] garage4Colors;

    AudioSource mySource;
	// Use this for initialization
	void Start () {
		int counter = Random.Range(0, garage1Colors.Length);

		// Renderer.materials returns a copy of the array, so slot 0 is replaced in the copy and
		// the whole array is assigned back.
		Material[] tempMat = garage1.GetComponent<Renderer>().materials;
		tempMat[0] = garage1Colors [counter];
		garage1.GetComponent<Renderer>().materials = tempMat;

		tempMat = garage2.GetComponent<Renderer>().materials;
		tempMat[0] = garage2Colors [counter];
		garage2.GetComponent<Renderer>().materials = tempMat; 

		tempMat = garage3.GetComponent<Renderer>().materials;
		tempMat[0] = garage3Colors [counter];
		garage3.GetComponent<Renderer>().materials = tempMat; 

		tempMat = garage4.GetComponent<Renderer>().materials;
		tempMat[0] = garage4Colors [counter];
		garage4.GetComponent<Renderer>().materials = tempMat; 

        mySource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        // Each frame this moves the volume a fraction 0.5 × deltaTime of the remaining gap toward
        // 1. At 60 fps that is about 0.8% per frame, so it approaches 1 without a fixed end time.
        mySource.volume = Mathf.Lerp(mySource.volume, 1, 0.5f * Time.deltaTime);
	}
}
