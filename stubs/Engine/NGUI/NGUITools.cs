// Stands in for NGUI's NGUITools helpers (AddChild, SetLayer, GetActive, FindInParents, FindCameraForLayer,
// UpdateWidgetCollider) and RealTime (time that ignores the time scale).
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// Instantiates the prefab under the parent, at its origin, unrotated and unscaled, on its layer.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			SetLayer(t.GetChild(i).gameObject, layer);
		}
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		return FindInParents<T>(go.transform);
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			// GetComponents: a lookup that doesn't give a placeholder the component.
			T[] comps = t.gameObject.GetComponents<T>();
			if (comps.Length > 0)
			{
				return comps[0];
			}
		}
		return null;
	}

	/// <summary>
	/// The camera that draws the layer, looked for as NGUI does: the event (UICamera) cameras, then the main camera,
	/// then any active camera.
	/// </summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		foreach (Object obj in Object.FindObjectsOfType(typeof(UICamera)))
		{
			foreach (Camera cam in ((UICamera)obj).gameObject.GetComponents<Camera>())
			{
				if (cam.enabled && (cam.cullingMask & layerMask) != 0)
				{
					return cam;
				}
			}
		}
		Camera main = Camera.main;
		if (main != null && (main.cullingMask & layerMask) != 0)
		{
			return main;
		}
		foreach (Object obj in Object.FindObjectsOfType(typeof(Camera)))
		{
			Camera cam = obj as Camera;
			if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy && (cam.cullingMask & layerMask) != 0)
			{
				return cam;
			}
		}
		return null;
	}

	/// <summary>
	/// Fits the object's collider to its widget. Touches aren't hit-tested here (clicks go to an object by
	/// path), so there is nothing to fit.
	/// </summary>
	public static void UpdateWidgetCollider(GameObject go)
	{
	}
}

public class RealTime : MonoBehaviour
{
	public static float time
	{
		get { return Time.realtimeSinceStartup; }
	}
}
