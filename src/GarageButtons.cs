/*
 * Sets up one garage button: it shows a random car image and, while the new-car flag in
 * GameConstants is on, adds a small exclamation-mark marker as a child object. Unity calls
 * OnEnable before Start, so OnEnable can create the marker first; Start then sees SpawnerBlip is
 * already set and skips it. Start does not check the unlocked-car limit that OnEnable checks. So
 * when that check fails, Start still creates the marker. HideBlips only deactivates the marker and
 * keeps the reference, so neither method builds a second one.
 */
using UnityEngine;
using UnityEngine.UI;

public class GarageButtons : MonoBehaviour {
	public Sprite[] cars;
    public Image carImage;

    [HideInInspector]
    public GameObject SpawnerBlip;

    private Texture2D NewCarSprite;

    void Start()
    {
        // Random.Range with int arguments excludes the upper bound, so this loads a Resources
        // texture named "1" to "5".
        carImage.sprite = GetSpriteFromResources(Random.Range(1, 6).ToString());

        Color buttonColor = new Color();
        buttonColor = Color.white;
        Button button = GetComponent<Button>();
        // ColorBlock is a struct, so the edited copy must be assigned back to take effect. The
        // same block is then given to the parent's Button, so both keep a white pressed colour.
        ColorBlock buttonProperties = button.colors;
        buttonProperties.pressedColor = Color.white;
        button.colors = buttonProperties;

        Button parentButton = transform.parent.GetComponent<Button>();
        parentButton.colors = buttonProperties;

        // This only builds the marker if none exists yet, for example when OnEnable made none
        // because the latest unlocked car was 31 or higher.
        if (GameConstants.ShowNewxCarBlip && SpawnerBlip == null)
        {
            SpawnerBlip = new GameObject("SpawnerBlip");
            SpawnerBlip.AddComponent<RectTransform>();
            // Parenting to this button makes the anchored position and scale below relative to the
            // button's own RectTransform.
            SpawnerBlip.transform.parent = transform;
            SpawnerBlip.GetComponent<RectTransform>().anchoredPosition = new Vector2(-192, 36);
            SpawnerBlip.GetComponent<RectTransform>().localScale = new Vector2(0.4125f, 0.4125f);

            SpawnerBlip.AddComponent<RawImage>();

            // This fills NewCarSprite first, and the next line reads it as the marker's texture.
            GetSpriteFromResources();
            SpawnerBlip.GetComponent<RawImage>().texture = NewCarSprite;
        }
        else if(GameConstants.ShowNewxCarBlip == false)
        { 
            HideBlips();
        }
    }

    public void HideBlips()
    {
        if (SpawnerBlip != null)
        {
            SpawnerBlip.SetActive(false);
        }
    }

    /// <summary>
    /// This runs each time the button is enabled. It needs CarAndLevelUnlockManager.instance to
    /// exist when the flag is on, because the unlock value is read before the null check on
    /// SpawnerBlip.
    /// </summary>
    public void OnEnable()
    {
        if(GameConstants.ShowNewxCarBlip == true && CarAndLevelUnlockManager.instance.GetLatestUnlockedCar2() < 31 && SpawnerBlip == null)
        {
            SpawnerBlip = new GameObject("SpawnerBlip");
            SpawnerBlip.AddComponent<RectTransform>();
            SpawnerBlip.transform.parent = transform;
            SpawnerBlip.GetComponent<RectTransform>().anchoredPosition = new Vector2(-192, 36);
            SpawnerBlip.GetComponent<RectTransform>().localScale = new Vector2(0.4125f, 0.4125f);

            SpawnerBlip.AddComponent<RawImage>();

            GetSpriteFromResources();
            SpawnerBlip.GetComponent<RawImage>().texture = NewCarSprite;
        }
        else if (GameConstants.ShowNewxCarBlip == false)
        {
            HideBlips();
        }
    }

    void GetSpriteFromResources()
    {
        // A missing resource or a non-texture asset leaves NewCarSprite null, because the as cast
        // returns null.
        NewCarSprite = Resources.Load("exclamationMark") as Texture2D;
    }

    Sprite GetSpriteFromResources(string name)
    {
        Texture2D spriteTexture = Resources.Load(name) as Texture2D;
        // The pivot passed here is half the texture's size in pixels, and 100 is the
        // pixels-per-unit value.
        Sprite _sprite = Sprite.Create(spriteTexture, new Rect(0, 0, spriteTexture.width, spriteTexture.height), new Vector2(spriteTexture.width / 2, spriteTexture.height / 2), 100);
        return _sprite;
    }

    void Update()
    {
    }
}
