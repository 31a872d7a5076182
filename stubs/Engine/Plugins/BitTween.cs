// Stands in for the iTween plug-in as the game packs it in the namespace BitTween: iTween (MoveTo along a
// path over a time, Hash, EaseType) and iTweenPath (named node lists, the static paths table).
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BitTween
{
	public class iTween : MonoBehaviour
	{
		public enum EaseType
		{
			linear,
		}

		Vector3[] mPoints;
		float mTime = 1f;
		float mElapsed = 0f;

		public static Hashtable Hash(params object[] args)
		{
			Hashtable hashTable = new Hashtable(args.Length / 2);
			if (args.Length % 2 != 0)
			{
				Debug.LogError("Tween Error: Hash requires an even number of arguments!");
				return null;
			}
			for (int i = 0; i < args.Length - 1; i += 2)
			{
				hashTable.Add(args[i], args[i + 1]);
			}
			return hashTable;
		}

		/// <summary>
		/// Moves the object (world position) through the "path" points, from its position, over "time" seconds
		/// (linear ease), on a Catmull-Rom curve as iTween does.
		/// </summary>
		public static void MoveTo(GameObject target, Hashtable args)
		{
			Hashtable cleaned = new Hashtable();
			foreach (DictionaryEntry entry in args)
			{
				cleaned[entry.Key.ToString().ToLower()] = entry.Value;
			}
			Vector3[] path = cleaned["path"] as Vector3[];
			if (path == null || path.Length == 0)
			{
				return;
			}
			iTween tween = target.AddComponent<iTween>();
			tween.mTime = cleaned.ContainsKey("time") ? System.Convert.ToSingle(cleaned["time"]) : 1f;

			List<Vector3> points = new List<Vector3>(path);
			if (target.transform.position != points[0])
			{
				points.Insert(0, target.transform.position);
			}
			if (points.Count == 1)
			{
				points.Add(points[0]);
			}
			// Control points before the first and after the last node, mirrored.
			points.Insert(0, points[0] + (points[0] - points[1]));
			int last = points.Count - 1;
			points.Add(points[last] + (points[last] - points[last - 1]));
			tween.mPoints = points.ToArray();
		}

		static Vector3 Interp(Vector3[] pts, float t)
		{
			int numSections = pts.Length - 3;
			int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
			float u = t * numSections - currPt;
			Vector3 a = pts[currPt];
			Vector3 b = pts[currPt + 1];
			Vector3 c = pts[currPt + 2];
			Vector3 d = pts[currPt + 3];
			return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
		}

		void Update()
		{
			if (mPoints == null)
			{
				return;
			}
			mElapsed += Time.deltaTime;
			float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
			transform.position = Interp(mPoints, t);
			if (t >= 1f)
			{
				mPoints = null;
				Destroy(this);
			}
		}
	}

	public class iTweenPath : MonoBehaviour
	{
		public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

		public string pathName = "";
		public List<Vector3> nodes = new List<Vector3>() { Vector3.zero, Vector3.zero };
	}
}
