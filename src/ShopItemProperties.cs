/*
 * On Awake, shows the item price as a dollar amount on its tag.
 */
using UnityEngine;

public class ShopItemProperties : MonoBehaviour {

	public int itemIndex ;
	public int itemPrice ;
	public GameObject priceTag ;

	void Awake () {
		priceTag.GetComponent<TextMesh> ().text = "$" + itemPrice ;
	}
}
