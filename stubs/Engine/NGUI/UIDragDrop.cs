// Stands in for NGUI's drag and drop: UIDragDropItem (dropped on a surface, it moves under the container
// found there, or back where it came from) and UIDragDropContainer (where items go: its reparentTarget).
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	Transform mParent;

	protected virtual void Start()
	{
		mParent = transform.parent;
	}

	/// <summary>
	/// The drop on a surface (null: no surface): under the surface's container, else back to its parent;
	/// the grid or table it lands in lays out again.
	/// </summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		Transform t = transform;
		if (mParent == null)
		{
			mParent = t.parent;
		}
		UIDragDropContainer container = surface != null ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
		if (container != null)
		{
			t.parent = (container.reparentTarget != null) ? container.reparentTarget : container.transform;
			Vector3 pos = t.localPosition;
			pos.z = 0f;
			t.localPosition = pos;
		}
		else
		{
			t.parent = mParent;
		}
		mParent = t.parent;

		UITable table = NGUITools.FindInParents<UITable>(mParent);
		if (table != null)
		{
			table.repositionNow = true;
		}
		UIGrid grid = NGUITools.FindInParents<UIGrid>(mParent);
		if (grid != null)
		{
			grid.repositionNow = true;
		}
	}
}

public class UIDragDropContainer : MonoBehaviour
{
	public Transform reparentTarget;

	/// <summary>As NGUI's: without a target set in the prefab, items go under the container itself.</summary>
	protected virtual void Start()
	{
		if (reparentTarget == null)
		{
			reparentTarget = transform;
		}
	}
}
