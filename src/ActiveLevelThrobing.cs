using UnityEngine;

//MARK: - ActiveLevelThrobing

public class ActiveLevelThrobing : MonoBehaviour 
{

	//MARK: - Local Variables
	public Animation[] levels;				//List of animations per level
	public static int nextActiveLevel;

	//MARK: - Start
	// Use this for initialization
	void Start () 
	{
		// int.Parse throws if lastUnlockedLevel is not a whole number.
		nextActiveLevel = int.Parse(RALVENIXGameConstants.lastUnlockedLevel);
		Throb(nextActiveLevel);
	}

	//MARK: - Throb
	/// <summary>
	/// Throb/pulse the level to highlight the active level
	/// </summary>
	/// <param name="lvl">Level.</param>
	private void Throb(int lvl)
	{
		// Stop every animation first so that only the active level pulses.
		foreach(Animation a in levels)
		{
			a.Stop();
		}
		// Levels are 1-based, so level 1 plays levels[0]. A value of 0 or above Length throws.
		levels[lvl-1].Play();
	}

	//MARK: - Update
	// Update is called once per frame
	void Update () 
	{
	
	}
}
