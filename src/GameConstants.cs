using UnityEngine;

public class GameConstants : MonoBehaviour
{
	public enum Modes { City_test, Rain, Snow, Road_Signs }

	public enum Scenes { MODE_SELECT, LEVEL_SELECT }

	public static GameConstants constants;

	public Modes currentMode;
	public Scenes currentScene;

	// Driving level state: the camera view, damage counts and levels played this session.
	public static int camCounter;
	public static int citydamage;
	public static int signaldemage;
	public static int gameplayCount;
	public static bool isReviveOn;

	// Saved by RALVENIXGameConstants under these names.
	public static bool ComboPurchased { get { return RALVENIXGameConstants.ComboPurchased; } }
	public static bool ShowNewxCarBlip { get { return RALVENIXGameConstants.CarUnlockBlip; } }

	void Awake ()
	{
		if (constants != null && constants != this) {
			Destroy (gameObject);
			return;
		}
		constants = this;
		DontDestroyOnLoad (gameObject);
	}
}
