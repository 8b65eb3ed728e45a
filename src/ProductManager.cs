/*
 * Inspector data for a product: ingredient count, ingredient IDs and price, 100 by default.
 */
using UnityEngine;

public class ProductManager : MonoBehaviour
{
    public int totalIngredients;
    public int[] ingredientsIDs;
    public int price = 100;
}
