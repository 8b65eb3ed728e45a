/*
 * Sets up a food truck level's serving counter once, in Awake, from the truck stored in
 * GameplayConstants. ChangeFood first swaps the textures on three lists of shared materials to the
 * set for the truck's type. AdjustInventory then dims and disables the highest slots that the
 * truck's upgrade level does not allow, and switches tray detail objects on or off. Slots are
 * counted back from the end of the lists, so allTrays and allFoodItems must list the slots in the
 * same order. After setup nothing changes, since Update is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class TruckLevelInventoryManager : MonoBehaviour
{
    /// <summary>
    /// Read once in Awake; ChangeFood uses its type and AdjustInventory its upgrade level.
    /// </summary>
    private Truck currentTruck;
    /// <summary>
    /// Tray sprites, one per slot; this list's Count, not allFoodItems', decides which indexes
    /// count as the last slots.
    /// </summary>
    public List<GameObject> allTrays = new List<GameObject>();
    /// <summary>
    /// Objects switched on or off by upgrade level; case 2 needs at least two entries and case 3 at
    /// least four.
    /// </summary>
    public List<GameObject> trayLevelDetails = new List<GameObject>();
    /// <summary>
    /// Food objects indexed like allTrays; each locked one needs a MeshRenderer, a BoxCollider and
    /// at least three children with MeshRenderers.
    /// </summary>
    public List<GameObject> allFoodItems = new List<GameObject>();

    /// <summary>
    /// Three materials each for main, side and drink items; ChangeFood writes their mainTexture, so
    /// every renderer sharing one of them shows the new texture.
    /// </summary>
    public List<Material> mainMaterials = new List<Material>();
    public List<Material> sideMaterials = new List<Material>();
    public List<Material> drinkMaterials = new List<Material>();

    /// <summary>
    /// Each per-type set needs at least eight textures: 0 and 1 for mains, 2 to 4 for sides, 5 to 7
    /// for drinks.
    /// </summary>
    public List<Texture2D> hotDogTextures = new List<Texture2D>();
    public List<Texture2D> iceCreamTextures = new List<Texture2D>();
    public List<Texture2D> chineseTextures = new List<Texture2D>();
    public List<Texture2D> mexicanTextures = new List<Texture2D>();

    // Use this for initialization
    void Awake()
    {
        // GameplayConstants.currentLevelTruck must be set before this Awake runs; if it is null,
        // the member reads on the next two lines throw.
        currentTruck = GameplayConstants.currentLevelTruck;
        // ChangeFood runs first, so for renderers that use those shared materials the new textures
        // are already in place before AdjustInventory's .material reads make per-renderer copies
        // for tinting.
        ChangeFood();
        AdjustInventory(currentTruck.truckUpgradeLevel);
    }
    
    //Limit display inventory according to allowed inventory
    private void AdjustInventory(int currentTruckLevel)
    {
        // last is the tray count, but it also indexes allFoodItems; with eight trays, last - 1 is
        // index 7 and last - 5 is index 3. Cases 1 and default need at least five trays, case 2
        // three, and case 3 one.
        int last = allTrays.Count;
        switch (currentTruckLevel)
        {
            // Upgrade level 1 allows the fewest slots: the last five food items get a half-alpha
            // tint and lose their colliders, so physics and raycasts ignore them; with eight
            // trays, indexes 3 to 7.
            case 1:
                // White with alpha 0.5 keeps the texture's colours and halves alpha; reading
                // .material gives this renderer its own material copy, so the tint stays off the
                // shared materials.
                allFoodItems[last - 1].GetComponent<MeshRenderer>().material.color = new Color(1f,1f,1f,0.5f);
                allFoodItems[last - 1].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 2].GetComponent<MeshRenderer>().material.color = new Color(1f,1f,1f,0.5f);
                allFoodItems[last - 2].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 3].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 4].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 4].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 5].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 5].GetComponent<BoxCollider>().enabled = false;
                
                // Children 0 to 2 of each locked item get the same tint, because the parent's
                // material colour does not reach the children's renderers.
                allFoodItems[last - 1].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 2].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 3].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 4].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 4].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 4].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 5].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 5].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 5].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                // The trays under the locked slots are dimmed as well; SpriteRenderer.color tints
                // the sprite directly.
                allTrays[last - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 2].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 3].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 4].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 5].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                
                // At level 1, every tray detail object is switched on.
                foreach(GameObject current in trayLevelDetails)
                {
                    current.SetActive(true);
                }
                break;
            // Level 2 locks the last three slots in the same way as level 1, leaving last - 4 and
            // last - 5 usable; with eight trays, indexes 5 to 7 are locked.
            case 2:
                allFoodItems[last - 1].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 1].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 2].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 3].GetComponent<BoxCollider>().enabled = false;

                allFoodItems[last - 1].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 2].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 3].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                // The trays at the same three indexes are dimmed.
                allTrays[last - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 2].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 3].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                
                // Only the first two detail objects are switched off; the rest keep the active
                // state they have in the scene.
                trayLevelDetails[0].SetActive(false);
                trayLevelDetails[1].SetActive(false);

                break;
            // Level 3 locks only the last slot.
            case 3:
                // The same tint and collider change as above, applied to index last - 1 alone;
                // with eight trays, index 7.
                allFoodItems[last - 1].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 1].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                
                allTrays[last - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                

                // The first four detail objects are switched off, two more than at level 2; any
                // beyond index 3 keep their scene state.
                trayLevelDetails[0].SetActive(false);
                trayLevelDetails[1].SetActive(false);
                trayLevelDetails[2].SetActive(false);
                trayLevelDetails[3].SetActive(false);

                break;
            // Any other level, such as 0 or 4 and above, gets the same five-slot lock and detail
            // activation as level 1.
            default:
                allFoodItems[last - 1].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 2].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 3].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 4].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 4].GetComponent<BoxCollider>().enabled = false;
                allFoodItems[last - 5].GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 5].GetComponent<BoxCollider>().enabled = false;

                allFoodItems[last - 1].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 1].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 2].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 2].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 3].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 3].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 4].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 4].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 4].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allFoodItems[last - 5].transform.GetChild(0).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 5].transform.GetChild(1).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);
                allFoodItems[last - 5].transform.GetChild(2).GetComponent<MeshRenderer>().material.color = new Color(1f, 1f, 1f, 0.5f);

                allTrays[last - 1].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 2].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 3].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 4].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                allTrays[last - 5].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);

                foreach (GameObject current in trayLevelDetails)
                {
                    current.SetActive(true);
                }
                break;
        }
    }
    
    //Change Textures at Level According to Selection at Landing Screen
    private void ChangeFood()
    {
        // A truck type outside these four cases matches no branch, so the materials keep whatever
        // textures they already have.
        switch (currentTruck.truckType)
        {
            case TruckType.HotDog:
                // Texture 1 goes to both mainMaterials[1] and mainMaterials[2], so those two main
                // items look the same, and texture 0 is used only once.
                mainMaterials[0].mainTexture = hotDogTextures[0];
                mainMaterials[1].mainTexture = hotDogTextures[1];
                mainMaterials[2].mainTexture = hotDogTextures[1];

                // Textures 2 to 4 go to the three side materials in order.
                sideMaterials[0].mainTexture = hotDogTextures[2];
                sideMaterials[1].mainTexture = hotDogTextures[3];
                sideMaterials[2].mainTexture = hotDogTextures[4];

                // Textures 5 to 7 go to the drinks, which is why each set needs at least eight
                // entries.
                drinkMaterials[0].mainTexture = hotDogTextures[5];
                drinkMaterials[1].mainTexture = hotDogTextures[6];
                drinkMaterials[2].mainTexture = hotDogTextures[7];
                break;
            // Ice cream follows the same index layout as hot dog, reading from its own list.
            case TruckType.IceCream:
                mainMaterials[0].mainTexture = iceCreamTextures[0];
                mainMaterials[1].mainTexture = iceCreamTextures[1];
                mainMaterials[2].mainTexture = iceCreamTextures[1];

                sideMaterials[0].mainTexture = iceCreamTextures[2];
                sideMaterials[1].mainTexture = iceCreamTextures[3];
                sideMaterials[2].mainTexture = iceCreamTextures[4];

                drinkMaterials[0].mainTexture = iceCreamTextures[5];
                drinkMaterials[1].mainTexture = iceCreamTextures[6];
                drinkMaterials[2].mainTexture = iceCreamTextures[7];
                break;
            // Chinese follows the same index layout, reading from chineseTextures.
            case TruckType.Chinese:
                mainMaterials[0].mainTexture = chineseTextures[0];
                mainMaterials[1].mainTexture = chineseTextures[1];
                mainMaterials[2].mainTexture = chineseTextures[1];

                sideMaterials[0].mainTexture = chineseTextures[2];
                sideMaterials[1].mainTexture = chineseTextures[3];
                sideMaterials[2].mainTexture = chineseTextures[4];

                drinkMaterials[0].mainTexture = chineseTextures[5];
                drinkMaterials[1].mainTexture = chineseTextures[6];
                drinkMaterials[2].mainTexture = chineseTextures[7];
                break;
            // Mexican follows the same index layout, reading from mexicanTextures.
            case TruckType.Mexican:
                mainMaterials[0].mainTexture = mexicanTextures[0];
                mainMaterials[1].mainTexture = mexicanTextures[1];
                mainMaterials[2].mainTexture = mexicanTextures[1];

                sideMaterials[0].mainTexture = mexicanTextures[2];
                sideMaterials[1].mainTexture = mexicanTextures[3];
                sideMaterials[2].mainTexture = mexicanTextures[4];

                drinkMaterials[0].mainTexture = mexicanTextures[5];
                drinkMaterials[1].mainTexture = mexicanTextures[6];
                drinkMaterials[2].mainTexture = mexicanTextures[7];
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {


    }
}
