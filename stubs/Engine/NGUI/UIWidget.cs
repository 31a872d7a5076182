// Stands in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UILabel, UITexture) and the
// assets they draw from (UIAtlas with UISpriteData, UIFont). Nothing is drawn: each widget keeps its
// state (text, spriteName, atlas, color, alpha, size, depth, pivot, enabled, anchor) for the game and the
// host.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NGUI's base of widgets and panels: something with an alpha.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	/// <summary>
	/// Anchors the rectangle's sides to the target's, moved by these pixel offsets.
	/// </summary>
	public abstract void SetAnchor(GameObject go, int left, int bottom, int right, int top);
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] GameObject mAnchorTarget;
	[SerializeField] int[] mAnchorOffsets;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public virtual int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(value, 2); }
	}

	public virtual int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(value, 2); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>
	/// Shown: active, enabled and not fully transparent.
	/// </summary>
	public bool isVisible
	{
		get { return NGUITools.GetActive(this) && mColor.a > 0.001f; }
	}

	public override void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		mAnchorTarget = go;
		mAnchorOffsets = new int[] { left, bottom, right, top };
		UpdateAnchors();
	}

	void Update()
	{
		if (mAnchorTarget != null)
		{
			UpdateAnchors();
		}
	}

	/// <summary>
	/// Takes the anchor target's widget bounds (its position when it has no widgets), with the offsets.
	/// </summary>
	void UpdateAnchors()
	{
		if (mAnchorTarget == null)
		{
			return;
		}
		Transform target = mAnchorTarget.transform;
		Transform parent = transform.parent;
		Rect b = NGUIMath.CalculateRelativeWidgetBounds(target);
		Vector3 min = target.TransformPoint(new Vector3(b.x, b.y, 0f));
		Vector3 max = target.TransformPoint(new Vector3(b.x + b.width, b.y + b.height, 0f));
		if (parent != null)
		{
			min = parent.InverseTransformPoint(min);
			max = parent.InverseTransformPoint(max);
		}
		float l = Mathf.Min(min.x, max.x) + mAnchorOffsets[0];
		float bottom = Mathf.Min(min.y, max.y) + mAnchorOffsets[1];
		float r = Mathf.Max(min.x, max.x) + mAnchorOffsets[2];
		float t = Mathf.Max(min.y, max.y) + mAnchorOffsets[3];
		width = Mathf.RoundToInt(r - l);
		height = Mathf.RoundToInt(t - bottom);
		Vector2 po = pivotOffset;
		Vector3 pos = transform.localPosition;
		pos.x = l + po.x * (r - l);
		pos.y = t - po.y * (t - bottom);
		transform.localPosition = pos;
	}

	/// <summary>
	/// The offset of the pivot from the widget's top-left corner, as fractions of its size (x right, y down).
	/// </summary>
	internal Vector2 pivotOffset
	{
		get
		{
			int p = (int)mPivot;
			return new Vector2((p % 3) * 0.5f, (p / 3) * 0.5f);
		}
	}
}

public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected Flip mFlip = Flip.Nothing;
	[SerializeField] protected float mFillAmount = 1f;

	public virtual Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	static UIAtlas s_blankAtlas;

	/// <summary>
	/// A sprite of a placeholder prefab has an atlas as the prefab's sprites do; the atlas art is missing,
	/// so it is a blank atlas.
	/// </summary>
	public UIAtlas atlas
	{
		get
		{
			if ((object)mAtlas == null && (object)m_gameObject != null && m_gameObject.m_isPlaceholder)
			{
				mAtlas = s_blankAtlas ?? (s_blankAtlas = GameObject.CreatePlaceholderAsset("Atlas").AddComponent<UIAtlas>());
			}
			return mAtlas;
		}
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}

public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeHeight,
		ResizeFreely,
	}

	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] bool mEncoding = true;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			Resize();
		}
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public Font trueTypeFont
	{
		get { return mTrueTypeFont != null ? mTrueTypeFont : (mFont != null ? mFont.dynamicFont : null); }
		set { mTrueTypeFont = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set
		{
			mFontSize = value;
			Resize();
		}
	}

	public bool supportEncoding
	{
		get { return mEncoding; }
		set { mEncoding = value; }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set
		{
			mOverflow = value;
			Resize();
		}
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}

	/// <summary>
	/// The text as printed (lines aren't wrapped here).
	/// </summary>
	public string processedText
	{
		get { return mText; }
	}

	/// <summary>
	/// The size of the printed text, measured with NGUIText's glyph widths.
	/// </summary>
	public Vector2 printedSize
	{
		get
		{
			int regionWidth = mOverflow == Overflow.ResizeFreely ? 1000000 : mWidth;
			return NGUIText.CalculatePrintedSize(mText, mFontSize, regionWidth, mEncoding);
		}
	}

	/// <summary>
	/// The link ([url=...]) under a world position. Glyphs have no place on a screen here, so a touch on the
	/// label lands on its first link; null when it has none.
	/// </summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		int start = mText.IndexOf("[url=");
		if (start < 0)
		{
			return null;
		}
		int end = mText.IndexOf(']', start);
		return end < 0 ? null : mText.Substring(start + 5, end - start - 5);
	}

	void Resize()
	{
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight)
		{
			Vector2 size = printedSize;
			if (mOverflow == Overflow.ResizeFreely)
			{
				mWidth = Mathf.Max(Mathf.RoundToInt(size.x), 2);
			}
			mHeight = Mathf.Max(Mathf.RoundToInt(size.y), 2);
		}
	}
}

/// <summary>
/// One sprite of an atlas.
/// </summary>
[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	public List<UISpriteData> spriteList
	{
		get { return mSprites; }
	}

	/// <summary>
	/// The sprite of that name. The atlas art is missing: an atlas without a sprite list is a blank one
	/// that holds every name.
	/// </summary>
	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		if (mSprites.Count == 0)
		{
			UISpriteData blank = new UISpriteData();
			blank.name = name;
			return blank;
		}
		foreach (UISpriteData sprite in mSprites)
		{
			if (sprite.name == name)
			{
				return sprite;
			}
		}
		return null;
	}
}

public class UIFont : MonoBehaviour
{
	[SerializeField] Font mDynamicFont;

	public Font dynamicFont
	{
		get { return mDynamicFont; }
		set { mDynamicFont = value; }
	}
}
