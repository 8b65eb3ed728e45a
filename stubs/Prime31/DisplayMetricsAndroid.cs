// Stands in for the Android display-metrics plugin: the screen's size in pixels and its dots per inch, from the
// engine stand-in's Screen.
using UnityEngine;

public static class DisplayMetricsAndroid
{
	public static int WidthPixels { get { return Screen.width; } }
	public static int HeightPixels { get { return Screen.height; } }
	public static float XDPI { get { return Screen.dpi; } }
	public static float YDPI { get { return Screen.dpi; } }
}
