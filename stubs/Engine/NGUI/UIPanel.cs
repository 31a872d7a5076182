// Stands in for NGUI's UIPanel (alpha, depth, clip offset and view size) and UIRoot (its heights).
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public override void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	/// <summary>
	/// Width of the panel's view: the prefabs' clip regions are missing, so a panel sees the whole screen.
	/// </summary>
	public float width
	{
		get { return Screen.width; }
	}

	public float height
	{
		get { return Screen.height; }
	}
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	/// <summary>
	/// The UI's height in its own units: the game sizes its roots to a fixed height (manualHeight).
	/// </summary>
	public int activeHeight
	{
		get { return manualHeight; }
	}
}
