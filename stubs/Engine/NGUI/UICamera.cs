// Stands in for NGUI's UICamera, the event system: here there is no screen to touch, so the host delivers a
// click on an object with UICamera.Click, which does what UICamera does for a press and release on it:
// the object becomes the selected one (OnSelect), then OnClick goes to its components (UIEventListener,
// UIButton, UIToggle, UIPlayTween and the game's own handlers).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	/// <summary>
	/// The touch being processed (null outside an event).
	/// </summary>
	public static MouseOrTouch currentTouch;

	/// <summary>
	/// World position of the last hit; a click here hits the object's own position.
	/// </summary>
	public static Vector3 lastWorldPosition = Vector3.zero;

	static GameObject mSelected;

	/// <summary>
	/// The object that has the focus (an input being typed in): changing it sends OnSelect(false) to the old
	/// one and OnSelect(true) to the new one.
	/// </summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value)
			{
				return;
			}
			GameObject old = mSelected;
			mSelected = value;
			if (old != null)
			{
				old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			}
			if (value != null)
			{
				value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// A click on the object, as a press and release on its collider: nothing when the object is inactive or
	/// a disabled button (NGUI turns its collider off).
	/// </summary>
	public static bool Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
		{
			return false;
		}
		foreach (UIButton button in go.GetComponents<UIButton>())
		{
			if (!button.takesEvents)
			{
				return false;
			}
		}
		MouseOrTouch touch = new MouseOrTouch();
		touch.current = go;
		touch.pressed = go;
		currentTouch = touch;
		lastWorldPosition = go.transform.position;
		try
		{
			selectedObject = go;
			if (touch.clickNotification != ClickNotification.None && go.activeInHierarchy)
			{
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
		finally
		{
			currentTouch = null;
		}
		return true;
	}
}
