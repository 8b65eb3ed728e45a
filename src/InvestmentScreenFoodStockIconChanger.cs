/*
 * Swaps the two food icons on the investment screen to match a truck type. ChangeItems picks the
 * sprite array for the given truck, then puts its element 0 on icon02 and element 1 on icon01.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvestmentScreenFoodStockIconChanger : MonoBehaviour {


	public Image icon01, icon02;


	/// <summary>
	/// Every one of these arrays needs at least two sprites, or ChangeItems throws when that truck
	/// is picked.
	/// </summary>
	public Sprite[] burgerTruckFoodItems;
	public Sprite[] iceCreamTruckFoodItems;
	public Sprite[] chineseTruckFoodItems;
	public Sprite[] mexicanTruckFoodItems;

	// Use this for initialization
	void Start () {
	
	}
	
	public void ChangeItems (TruckType truck)
	{
		// A truck type without a case leaves both icons unchanged.
		switch (truck) {
		
		case TruckType.HotDog: 
		
			icon02.sprite = burgerTruckFoodItems[0];
			icon01.sprite = burgerTruckFoodItems[1];
			break;
		
		case TruckType.IceCream : 
		
			icon02.sprite = iceCreamTruckFoodItems[0];
			icon01.sprite = iceCreamTruckFoodItems[1];
			break;
		
		case TruckType.Chinese : 
		
			icon02.sprite = chineseTruckFoodItems[0];
			icon01.sprite = chineseTruckFoodItems[1];
			break;
		
		case TruckType.Mexican : 
		
			icon02.sprite = mexicanTruckFoodItems[0];
			icon01.sprite = mexicanTruckFoodItems[1];
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
