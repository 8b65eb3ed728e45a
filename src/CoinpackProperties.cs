/*
 * Holds a coin pack's index, price and coin amount, and on Start writes the amount and the dollar
 * price into the name and price text meshes.
 */
using UnityEngine;

public class CoinpackProperties : MonoBehaviour {

	public int itemIndex ;
	public float itemPrice ;
	public int itemValue ;
	public GameObject nameGo ;
	public GameObject priceGo ;

	// Use this for initialization
	void Start () {
		nameGo.GetComponent<TextMesh>().text = itemValue + " Coins" ;
		priceGo.GetComponent<TextMesh>().text = "Buy for $" + itemPrice ;
	}
}
