// Stands in for the EasyTouch plug-in: the EasyTouch component (its static gesture events, the NGUI filter
// settings, SetEnableTwist/SetEnablePinch) and Gesture. There is no touch screen here: the host raises a
// one-finger tap at a screen position with EasyTouch.Tap (it sends taps on UI widgets through UICamera instead,
// so the NGUI filter has nothing to swallow); no other gesture is raised, and the settings are kept.
using System.Collections.Generic;
using UnityEngine;

public class Gesture
{
	public Vector2 position;
	public Vector2 deltaPosition;
	public float deltaPinch;
}

public class EasyTouch : MonoBehaviour
{
	public delegate void SimpleTapHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public delegate void SwipeEndHandler(Gesture gesture);
	public delegate void TouchStart2FingersHandler(Gesture gesture);
	public delegate void Cancel2FingersHandler(Gesture gesture);
	public delegate void PinchInHandler(Gesture gesture);
	public delegate void PinchOutHandler(Gesture gesture);

	public static event SimpleTapHandler On_SimpleTap;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;
	public static event TouchStart2FingersHandler On_TouchStart2Fingers;
	public static event Cancel2FingersHandler On_Cancel2Fingers;
	public static event PinchInHandler On_PinchIn;
	public static event PinchOutHandler On_PinchOut;

	static EasyTouch s_instance;

	public bool enabledNGuiMode = false;
	public List<Camera> nGUICameras = new List<Camera>();
	/// <summary>
	/// The layers whose objects (NGUI widgets) swallow touches (a LayerMask in the plug-in).
	/// </summary>
	public int nGUILayers = 0;
	public bool enableTwist = true;
	public bool enablePinch = true;

	/// <summary>
	/// The scene's EasyTouch object: the first scene held one; made on first use when there is none.
	/// </summary>
	public static EasyTouch instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("EasyTouch");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<EasyTouch>();
			}
			return s_instance;
		}
	}

	void Awake()
	{
		if (s_instance == null)
		{
			s_instance = this;
		}
	}

	/// <summary>
	/// A one-finger tap at a screen position (pixels from the bottom left): On_SimpleTap goes to its listeners.
	/// </summary>
	public static void Tap(Vector2 position)
	{
		Gesture gesture = new Gesture();
		gesture.position = position;
		if (On_SimpleTap != null)
		{
			On_SimpleTap(gesture);
		}
	}

	public static void SetEnableTwist(bool enable)
	{
		instance.enableTwist = enable;
	}

	public static void SetEnablePinch(bool enable)
	{
		instance.enablePinch = enable;
	}
}
