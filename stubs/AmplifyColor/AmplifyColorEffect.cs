// Stands in for the camera colour-grading asset: holds its settings; nothing is rendered.
using UnityEngine;

namespace AmplifyColor
{
	public enum Tonemapping { Disabled, Photographic, FilmicHable, FilmicACES }
}

public class AmplifyColorEffect : MonoBehaviour
{
	public AmplifyColor.Tonemapping Tonemapper;
	public float BlendAmount;
	public Texture LutTexture;
}
