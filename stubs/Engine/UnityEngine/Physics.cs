// Stands in for Unity's UnityEngine API: colliders, Rigidbody, Ray, Plane, RaycastHit, LayerMask and Physics. There
// is no physics simulation: Physics.Raycast hits the nearest active box collider on the ray (real math, in the
// collider's own space); Plane and Ray do real math.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public sealed class Rigidbody : Component
	{
	}

	public struct Ray
	{
		Vector3 m_origin;
		Vector3 m_direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_origin = origin;
			m_direction = direction.normalized;
		}

		public Vector3 origin
		{
			get { return m_origin; }
			set { m_origin = value; }
		}

		public Vector3 direction
		{
			get { return m_direction; }
			set { m_direction = value.normalized; }
		}

		public Vector3 GetPoint(float distance)
		{
			return m_origin + m_direction * distance;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;

		public Transform transform
		{
			get { return (object)collider != null ? collider.transform : null; }
		}
	}

	public struct Plane
	{
		public Vector3 normal;
		public float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		public bool Raycast(Ray ray, out float enter)
		{
			float a = Vector3.Dot(ray.direction, normal);
			float num = -Vector3.Dot(ray.origin, normal) - distance;
			if (Mathf.Approximately(a, 0f))
			{
				enter = 0f;
				return false;
			}
			enter = num / a;
			return enter > 0f;
		}
	}

	public struct LayerMask
	{
		static readonly List<string> s_names = new List<string>(new string[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" });

		public int value;

		/// <summary>Unity's built-in layers keep their numbers; any other name gets the next free user layer.</summary>
		public static int NameToLayer(string layerName)
		{
			int i = s_names.IndexOf(layerName);
			if (i >= 0)
			{
				return i;
			}
			if (s_names.Count >= 32)
			{
				return -1;
			}
			s_names.Add(layerName);
			return s_names.Count - 1;
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}
	}

	public static class Physics
	{
		/// <summary>Unity's default: every layer but "Ignore Raycast".</summary>
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		/// <summary>
		/// The nearest active, enabled box collider on the layers of layerMask that the ray enters within distance (a ray
		/// that starts inside a box hits it where it starts).
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Object o in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				BoxCollider box = (BoxCollider)o;
				float enter;
				if (box.enabled && (layerMask & (1 << box.gameObject.layer)) != 0 && Enter(box, ray, out enter) && enter <= distance && (!hit || enter < hitInfo.distance))
				{
					hit = true;
					hitInfo.collider = box;
					hitInfo.distance = enter;
					hitInfo.point = ray.GetPoint(enter);
				}
			}
			return hit;
		}

		/// <summary>
		/// Slab test in the box's own space: a point along the ray keeps its distance parameter there, as the
		/// transform is affine.
		/// </summary>
		static bool Enter(BoxCollider box, Ray ray, out float enter)
		{
			Transform t = box.transform;
			Vector3 origin = t.InverseTransformPoint(ray.origin);
			Vector3 direction = t.InverseTransformPoint(ray.origin + ray.direction) - origin;
			Vector3 lo = box.center - box.size * 0.5f;
			Vector3 hi = box.center + box.size * 0.5f;
			float[] o = { origin.x, origin.y, origin.z };
			float[] d = { direction.x, direction.y, direction.z };
			float[] min = { lo.x, lo.y, lo.z };
			float[] max = { hi.x, hi.y, hi.z };
			float near = 0f;
			float far = float.PositiveInfinity;
			enter = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (o[i] < min[i] || o[i] > max[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i];
				float t2 = (max[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
				if (near > far)
				{
					return false;
				}
			}
			enter = near;
			return true;
		}
	}
}
