/*
 * Keeps one unlock manager alive across scenes and builds a table of car star thresholds from
 * serialized min/max values, which Start may replace with values saved in PlayerPrefs. Start
 * writes two entries per car into carStars. GetNextLowerStars and GetNextHigherStars then search
 * that table to find the thresholds just below and just above a star count.
 */
using UnityEngine;

[System.Serializable]
public class carUnlockStats{

	public string minPlayerPrefs;
	public string maxPlayerPrefs;
	public int carNumber;

}

public class CarAndLevelUnlockManager : MonoBehaviour {

	/// <summary>
	/// The first Awake sets this. Any later copy destroys its own GameObject, so this points at the
	/// one object that survives.
	/// </summary>
	public static CarAndLevelUnlockManager instance;

	public Sprite notificationSprite;
	public string subHeader;

	public Sprite[] allLevelSprites;
	public Sprite[] allCarSprites;

	public Vector3[] minMaxStarForCars; // x for min stars required y for max stars
	public carUnlockStats[] carStats;

	/// <summary>
	/// Holds two thresholds per car at indices 2i and 2i+1. Slots Start does not fill stay zero, so
	/// GetNextLowerStars can always fall back to 0.
	/// </summary>
	int [] carStars = new int[32];

	// Use this for initialization
	void Awake () {
	
		if(instance == null)
		{
			
			DontDestroyOnLoad(gameObject);
			instance = this;
			
		}
		else if(instance != this)
		{
			Destroy (gameObject);
		}
		
	}
	
	void Start () {
	
		for(int i = 0; i < carStats.Length; i++)
		{

			if(PlayerPrefs.HasKey(carStats[i].minPlayerPrefs))
			{
				
				minMaxStarForCars[i].x = PlayerPrefs.GetInt("unlock_car_"+(i+1).ToString());
			}
			
			if(PlayerPrefs.HasKey(carStats[i].maxPlayerPrefs)) 
			{
				
				minMaxStarForCars[i].y = PlayerPrefs.GetInt("unlock_car_"+(i+2).ToString());
				
			}

			// The thresholds that GetNextLowerStars and GetNextHigherStars search.
			carStars[i * 2] = (int)minMaxStarForCars[i].x;
			carStars[i * 2 + 1] = (int)minMaxStarForCars[i].y;
			
		}
		
	}

	void Update () {
	
		if(Input.GetKeyDown(KeyCode.P))
		{

			GetLatestUnlockedCar();

		}

		if(Input.GetKeyDown(KeyCode.M))
		{

			print (GetLatestUnlockedCar2());
			
		}
		
	}
	
	public void CheckIfLevelIsAlreadyUnlocked()
	{
		
			
		PlayerPrefs.Save();



	}
	
	public void CheckIfCarIsAlreadyUnlocked()
	{
		
		subHeader = string.Empty;
		
	}
	
	public int GetNextLowerStars(int curStars)
	{

		// Returns the largest threshold at or below curStars. For example, thresholds 0, 5 and 12
		// with curStars 7 give 5.
		int lower = 0;

		for(int i = 0; i < carStars.Length; i++)
		{
			
			if(carStars[i] <= curStars)
			{
				
				if(lower <= carStars[i])
				{
					
					lower = carStars[i];

				}

			}
			
		}
		
		return lower;
		
	}
	
	public int GetNextHigherStars(int curStars)
	{
		// Returns the smallest threshold strictly above curStars, or 10000 if there is none. With
		// 0, 5 and 12, curStars 7 gives 12 and curStars 12 gives 10000.
		int higher = 10000;

		for(int i = carStars.Length-1; i >= 0; i--)
		{

			if(carStars[i] != curStars)
			{
				
				if(carStars[i] > curStars)
				{
					
					if(carStars[i] < higher)
					{
						
						higher = carStars[i];
						
					}
					
				}
				
			}
			
		}
		
		return higher;
		
	}

	public int GetLatestUnlockedCar2()
	{

		return 0;

	}

	public int GetLatestUnlockedCar()
	{

		// An empty carStats throws here.
		return carStats[0].carNumber;

	}
		
}
