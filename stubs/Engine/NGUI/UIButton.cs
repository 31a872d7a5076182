// Stands in for NGUI's UIButton (onClick list, isEnabled, its state sprites) and UIButtonScale (the press
// and hover scales, kept as state).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] bool mIsEnabled = true;
	[SerializeField] string mNormalSprite;
	[SerializeField] string mHoverSprite;
	[SerializeField] string mPressedSprite;
	bool mSpritesRead;

	/// <summary>
	/// Whether the button takes clicks: NGUI turns its collider off, so a disabled button gets no events.
	/// </summary>
	public virtual bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}

	internal bool takesEvents
	{
		get { return mIsEnabled; }
	}

	public string normalSprite
	{
		get
		{
			ReadSprites();
			return mNormalSprite;
		}
		set
		{
			ReadSprites();
			mNormalSprite = value;
			foreach (UISprite sprite in GetComponents<UISprite>())
			{
				sprite.spriteName = value;
			}
		}
	}

	public string hoverSprite
	{
		get { return mHoverSprite; }
		set { mHoverSprite = value; }
	}

	public string pressedSprite
	{
		get { return mPressedSprite; }
		set { mPressedSprite = value; }
	}

	void ReadSprites()
	{
		if (!mSpritesRead)
		{
			mSpritesRead = true;
			if (mNormalSprite == null)
			{
				foreach (UISprite sprite in GetComponents<UISprite>())
				{
					mNormalSprite = sprite.spriteName;
				}
			}
		}
	}

	void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			try
			{
				EventDelegate.Execute(onClick);
			}
			finally
			{
				current = null;
			}
		}
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
}
