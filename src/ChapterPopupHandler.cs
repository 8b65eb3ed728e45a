/*
 * On Start, sets icons in three area lists to a tick or coin sprite from saved boolean unlock
 * flags read through PlayerPrefsX, where an unset flag counts as false. Later lists show more
 * flags, so area02Icons needs at least two Images, area03Icons three and area04Icons four.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//MARK: - ChapterPopupHandler.cs

public class ChapterPopupHandler : MonoBehaviour
{
	//MARK: - Local Variables
	public List<Image> area02Icons;
	public List<Image> area03Icons;
	public List<Image> area04Icons;

	public Sprite tickSprite;
	public Sprite coinSprite;

	//MARK: - Methods
	// Use this for initialization
	void Start () 
	{
		ManageAreas();
	}

	//MARK: - Manage Areas
	/// <summary>
	/// Manages the areas.
	/// </summary>
	private void ManageAreas()
	{
		// Each flag sets the same index in every list that shows it, and a tick means that flag is
		// true.
		area02Icons[0].sprite = PlayerPrefsX.GetBool("CarIsUnlock_Burger_Truck", false) ? tickSprite : coinSprite;
		area03Icons[0].sprite = PlayerPrefsX.GetBool("CarIsUnlock_Burger_Truck", false) ? tickSprite : coinSprite;
		area04Icons[0].sprite = PlayerPrefsX.GetBool("CarIsUnlock_Burger_Truck", false) ? tickSprite : coinSprite;

		area02Icons[1].sprite = PlayerPrefsX.GetBool("CarIsUnlock_IceCream_Truck", false) ? tickSprite : coinSprite;
		area03Icons[1].sprite = PlayerPrefsX.GetBool("CarIsUnlock_IceCream_Truck", false) ? tickSprite : coinSprite;
		area04Icons[1].sprite = PlayerPrefsX.GetBool("CarIsUnlock_IceCream_Truck", false) ? tickSprite : coinSprite;

		// Index 2 and above are left unchanged in area02Icons.
		area03Icons[2].sprite = PlayerPrefsX.GetBool("CarIsUnlock_Chinese_Truck", false) ? tickSprite : coinSprite;
		area04Icons[2].sprite = PlayerPrefsX.GetBool("CarIsUnlock_Chinese_Truck", false) ? tickSprite : coinSprite;

		area04Icons[3].sprite = PlayerPrefsX.GetBool("CarIsUnlock_Mexican_Truck", false) ? tickSprite : coinSprite;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
