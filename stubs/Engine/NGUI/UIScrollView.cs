// Stands in for NGUI's UIScrollView (its panel, scroll bars, movement, drag notifications, MoveRelative and
// ResetPosition) and UIDragScrollView. Nothing is dragged here: the view keeps its offset and bar values.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;
	public bool restrictWithinPanel = true;
	public OnDragNotification onDragStarted;
	public OnDragNotification onStoppedMoving;

	[SerializeField] UIProgressBar mHorizontalScrollBar;
	[SerializeField] UIProgressBar mVerticalScrollBar;
	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = GetComponent<UIPanel>();
				if (mPanel == null)
				{
					mPanel = gameObject.AddComponent<UIPanel>();
				}
			}
			return mPanel;
		}
	}

	/// <summary>
	/// The scene's scroll bars are missing: a view that has none gets a blank one, so its value can be set.
	/// </summary>
	public UIProgressBar horizontalScrollBar
	{
		get
		{
			if (mHorizontalScrollBar == null)
			{
				mHorizontalScrollBar = CreateScrollBar("Horizontal Scroll Bar");
			}
			return mHorizontalScrollBar;
		}
		set { mHorizontalScrollBar = value; }
	}

	public UIProgressBar verticalScrollBar
	{
		get
		{
			if (mVerticalScrollBar == null)
			{
				mVerticalScrollBar = CreateScrollBar("Vertical Scroll Bar");
			}
			return mVerticalScrollBar;
		}
		set { mVerticalScrollBar = value; }
	}

	UIProgressBar CreateScrollBar(string name)
	{
		GameObject go = new GameObject(name);
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		UIProgressBar bar = go.AddComponent<UIScrollBar>();
		bar.value = 0f;
		return bar;
	}

	/// <summary>
	/// Moves the content by the offset; the panel's clip offset moves the other way, as in NGUI.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		Vector2 offset = panel.clipOffset;
		offset.x -= relative.x;
		offset.y -= relative.y;
		panel.clipOffset = offset;
	}

	/// <summary>
	/// Back to the start of the content: no clip offset, bars at 0.
	/// </summary>
	public void ResetPosition()
	{
		Vector2 offset = panel.clipOffset;
		MoveRelative(new Vector3(offset.x, offset.y, 0f));
		if (mHorizontalScrollBar != null)
		{
			mHorizontalScrollBar.value = 0f;
		}
		if (mVerticalScrollBar != null)
		{
			mVerticalScrollBar.value = 0f;
		}
	}
}

public class UIDragScrollView : MonoBehaviour
{
}
