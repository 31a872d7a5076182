// Stands in for NGUI's layouts: UIGrid (cells of cellWidth x cellHeight), UITable (rows and columns sized by
// the children's widgets) and UIWrapContent (children itemSize apart). Reposition lays the active children
// out in order; repositionNow asks for it on the next Update, as NGUI does.
//
// The scenes' layout settings are missing: grids and tables sort their children by name (the game names
// its list items for that, e.g. "007", "  7_Item"; equal names keep their order), and a table has one
// column (the game's tables are vertical lists).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.Alphabetic;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	internal static List<Transform> GetChildList(Transform parent, bool hideInactive, bool sortByName)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform t = parent.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf)
			{
				list.Add(t);
			}
		}
		if (sortByName)
		{
			list = list.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();
		}
		return list;
	}

	public List<Transform> GetChildList()
	{
		return GetChildList(transform, hideInactive, sorting == Sorting.Alphabetic);
	}

	public void Reposition()
	{
		int x = 0;
		int y = 0;
		foreach (Transform t in GetChildList())
		{
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}

public class UITable : MonoBehaviour
{
	public enum Sorting
	{
		None,
		Alphabetic,
	}

	public int columns = 1;
	public Sorting sorting = Sorting.Alphabetic;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public List<Transform> GetChildList()
	{
		return UIGrid.GetChildList(transform, hideInactive, sorting == Sorting.Alphabetic);
	}

	/// <summary>
	/// Lays the children out from the top left, row by row: each cell as wide as its column's widest child
	/// and as tall as its row's tallest, padding around each.
	/// </summary>
	public void Reposition()
	{
		List<Transform> children = GetChildList();
		int cols = columns > 0 ? columns : Mathf.Max(children.Count, 1);
		int rows = (children.Count + cols - 1) / cols;
		Rect[] bounds = new Rect[children.Count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];
		for (int i = 0; i < children.Count; ++i)
		{
			bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(children[i]);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].width);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].height);
		}
		float xOffset = 0f;
		float yOffset = 0f;
		for (int i = 0; i < children.Count; ++i)
		{
			int x = i % cols;
			int y = i / cols;
			Rect b = bounds[i];
			Transform t = children[i];
			Vector3 pos = t.localPosition;
			pos.x = xOffset - b.x + padding.x;
			pos.y = -yOffset - (b.y + b.height) - padding.y;
			t.localPosition = pos;
			xOffset += colWidth[x] + padding.x * 2f;
			if (x == cols - 1)
			{
				xOffset = 0f;
				yOffset += rowHeight[y] + padding.y * 2f;
			}
		}
	}
}

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	/// <summary>
	/// Sorts the children by name and places them itemSize apart along the scroll view's direction.
	/// </summary>
	public void SortAlphabetically()
	{
		UIScrollView scroll = NGUITools.FindInParents<UIScrollView>(gameObject);
		bool horizontal = scroll != null && scroll.movement == UIScrollView.Movement.Horizontal;
		List<Transform> children = UIGrid.GetChildList(transform, false, true);
		for (int i = 0; i < children.Count; ++i)
		{
			Transform t = children[i];
			t.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
		}
	}
}
