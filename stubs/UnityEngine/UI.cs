// Stands in for the Unity engine: the UI widgets. Widgets hold their values; nothing is drawn.
namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public struct ColorBlock
	{
		public Color pressedColor;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
		public ColorBlock colors;
	}

	public class Button : Selectable { }

	public class Slider : Selectable
	{
		/// <summary>
		/// Changing minValue or maxValue leaves value as it was, while Unity's Slider clamps it
		/// again.
		/// </summary>
		public float minValue;
		public float maxValue = 1f;
		float current;

		public float value {
			get { return current; }
			set { current = Mathf.Clamp (value, minValue, maxValue); }
		}
	}

	public class InputField : Selectable
	{
		public string text = "";
	}
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }
}
