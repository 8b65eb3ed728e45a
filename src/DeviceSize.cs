/*
 * Sorts the screen's aspect ratio into a static enum once, at Awake, for the rest of the game to
 * read, and keeps this object alive across scene loads. A separate static check estimates the
 * physical diagonal in inches from Android display metrics to tell a phone from a tablet.
 */
using UnityEngine;




public class DeviceSize : MonoBehaviour

{

	public enum ScreenAspect

	{

		ASPECT_3_2,

		ASPECT_4_3,

		ASPECT_5_3,

		ASPECT_16_9,

		ASPECT_16_10,

		ASPECT_80_47,
		
		ASPECT_128_69,
		
		ASPECT_128_75,
		
		ASPECT_427_240

	}

	

	private static bool isAspectRatio( int W, int H)
	
	{
	
		// This is a relative tolerance of 2 percent of H: on a 1.7778 camera aspect, 16:9 gives
		// |16 - 16.0|/9 ≈ 0, a match, while 4:3 gives |4 - 5.33|/3 ≈ 0.44, no match.
		if ((Mathf.Abs ((W - Camera.main.aspect * H)) / H) <= 0.02f)
		{
			return true;
		}
		

		return false;

	}

	

	private void detectAspectRatio()

	{
		// Every check runs, so the last matching ratio in this list wins; on an exact 16:9 screen
		// 427:240 also matches (≈0.0014) and overrides it. With no match, the field keeps its
		// previous value, which starts as ASPECT_3_2.
		if ( isAspectRatio( 3, 2))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_3_2;
		}
		

		if ( isAspectRatio( 4, 3))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_4_3;
		}
		

		if ( isAspectRatio( 5, 3))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_5_3;
		}
		

		if ( isAspectRatio( 16, 9))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_16_9;
		}
		

		if ( isAspectRatio( 16, 10))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_16_10;
		}
		

		if ( isAspectRatio( 80, 47))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_80_47;
		}
		

		if ( isAspectRatio( 128, 69))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_128_69;
		}
		

		if ( isAspectRatio( 128, 75))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_128_75;
		}
		

		if ( isAspectRatio( 427, 240))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_427_240;
		}
	}
	
	
	// Detect Device Size
	
	static float screenWidth;
	static float screenHeight;
	
	public static double devSize;

	public static bool isPhone()
	{
		
		// Pixels divided by dots per inch gives each side in inches. For example, 1080/400 = 2.7
		// and 1920/400 = 4.8 give a diagonal of about 5.5, so the device counts as a phone. The
		// result is also left in devSize.
		screenWidth = DisplayMetricsAndroid.WidthPixels / DisplayMetricsAndroid.XDPI;
		screenHeight = DisplayMetricsAndroid.HeightPixels / DisplayMetricsAndroid.YDPI;

		devSize = Mathf.Sqrt(Mathf.Pow (screenWidth, 2) + Mathf.Pow (screenHeight, 2));
		
		if (devSize > 6.5)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public static ScreenAspect m_curAspectRatio;
	
	// Use this for initialization
	
	void Awake()
	{
		// Detection runs only here, so Camera.main must exist at Awake, and the stored value
		// reflects the screen at startup.
		DontDestroyOnLoad(gameObject);
		
		detectAspectRatio();
		
	}
	
	
	
	void Start ()
	
	{
		
		Debug.Log("Aspect Ratio: " + m_curAspectRatio);
	}
	
	
}
