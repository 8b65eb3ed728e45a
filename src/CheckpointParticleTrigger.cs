using UnityEngine;

//MARK: - CheckpointParticleTrigger

public class CheckpointParticleTrigger : MonoBehaviour 
{

	//MARK: - Local Variables
	public ParticleSystem collectedVFX;

	//MARK: - Trigger Enter - 3D
	/// <summary>
	/// Called when [trigger enter3 d].
	/// </summary>
	/// <param name="c">C.</param>
	void OnTriggerEnter(Collider c) 
	{
		// This checks the collider's own object, so a child collider needs the Car tag itself.
		if(c.gameObject.tag == "Car")
		{
			// The effect is only switched on here, never off, so later hits change nothing.
			collectedVFX.gameObject.SetActive(true);
		}
	}

	//MARK: - Start
	// Use this for initialization
	void Start () 
	{
	}
	
	//MARK: - Update
	// Update is called once per frame
	void Update () 
	{
	
	}
}
