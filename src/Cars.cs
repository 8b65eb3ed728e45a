using UnityEngine;

public class Cars : MonoBehaviour
{
	public enum allCamPos { normal, bonet, interior }

	public string carName;
	public int health;
	public Transform steeringWheel;
	public Transform interiorPoint;
	public Transform bonetPoint;
	public allCamPos currentCamPos;
	// The parts that show each upgrade level of the truck, index 0 for level 2.
	public GameObject[] upgradeDisplays;
	public Renderer body;
	public Material[] colors;

	public void TruckUpgradeDisplays (int level)
	{
		for (int i = 0; i < upgradeDisplays.Length; i++)
			upgradeDisplays [i].SetActive (i < level - 1);
	}

	public void SwitchColor (int colorCode)
	{
		body.material = colors [colorCode];
	}

	// Puts the main camera at the pose currentCamPos names; the normal pose is CarCameras' follow view.
	public void ChangeCamera ()
	{
		Transform cam = Camera.main.transform;
		Transform point = currentCamPos == allCamPos.interior ? interiorPoint : currentCamPos == allCamPos.bonet ? bonetPoint : null;
		cam.SetParent (point, false);
		if (point != null) {
			cam.localPosition = Vector3.zero;
			cam.localRotation = Quaternion.identity;
		}
	}
}
