/*
 * Flies one bullet along a three-point arc and exposes whether it is in use. Create ensures a
 * uniquely named iTweenPath exists, and DelayLaunchBullet marks the object Launching and schedules
 * LaunchBullet. LaunchBullet builds start, apex and end nodes from config, spawns the bullet and
 * tweens it linearly. DestroyBullet runs after the flight time, removes the bullet and sets the
 * state back to Free.
 */
using UnityEngine;
using Common;
using Config;

namespace Logic
{
	public enum BallisticState
	{
		Free = 0,
		Launching,
	}

	public class Ballistic : MonoBehaviour 
	{
		private BitTween.iTweenPath m_itweenPath;
		private BallisticState m_state = BallisticState.Free;
		private uint m_type;
		private Transform m_startPoint;
		private Transform m_endPoint;
		private float m_moveTime;

		private GameObject m_bullet;
		private Vector3[] m_paths = new Vector3[3];
		private Vector3 m_lastFramePos = new Vector3();

		public BallisticState State
		{
			get { return m_state;  }
		}

		public void Create(uint id)
		{
			m_itweenPath = gameObject.GetComponent<BitTween.iTweenPath>();
			if(m_itweenPath == null)
			{
				m_itweenPath = gameObject.AddComponent<BitTween.iTweenPath>();
				m_itweenPath.pathName = "Ballistic_" + id;
				// The path is registered under its lowercased name only when this call created the
				// component.
				BitTween.iTweenPath.paths.Add(m_itweenPath.pathName.ToLower(), m_itweenPath);
			}

			m_state = BallisticState.Free;
		}

		public void DelayLaunchBullet(uint type, Transform startPoint, Transform endPoint, float moveTime, float delayTime)
		{
			m_state = BallisticState.Launching;
			m_type = type;
			m_startPoint = startPoint;
			m_endPoint = endPoint;
			m_moveTime = moveTime;

			CancelInvoke("LaunchBullet");
			// Cancelling first drops a launch still pending from an earlier request. LaunchBullet
			// cancels its own invoke on entry, so it runs once.
			InvokeRepeating("LaunchBullet", delayTime, 0);
		}

		private void LaunchBullet()
		{
			CancelInvoke("LaunchBullet");

			BallisticInfo info = Singleton<ConfigManager>.Instance.BallisticConfig.GetInfo(m_type);

			Vector3 startV = m_startPoint.position;
			Vector3 endV = m_endPoint.position;
			// The apex sits at the Inflexion fraction from start to end, raised by MaxHeight. With
			// Inflexion 0.5 and MaxHeight 3, a shot from (0,0,0) to (10,0,0) peaks at (5,3,0).
			Vector3 inflexV = Vector3.Lerp(startV, endV, (float)info.Inflexion);
			inflexV += new Vector3(0, (float)info.MaxHeight, 0);

			m_itweenPath.nodes.Clear();
			m_itweenPath.nodes.Add(startV);
			m_itweenPath.nodes.Add(inflexV);
			m_itweenPath.nodes.Add(endV);

			m_paths[0] = m_itweenPath.nodes[0];
			m_paths[1] = m_itweenPath.nodes[1];
			m_paths[2] = m_itweenPath.nodes[2];

			if(m_bullet != null)
			{
				Destroy(m_bullet);
				m_bullet = null;
			}

			GameObject prefab = ResourcesManager.LoadPrefab(info.BulletPrefab);
			m_bullet = Instantiate(prefab, startV, Quaternion.identity) as GameObject;
			m_bullet.transform.parent = transform;
			m_bullet.transform.localScale = Vector3.one;
			m_bullet.transform.LookAt(inflexV);
			m_lastFramePos = startV;

			BitTween.iTween.MoveTo(m_bullet, 
			                       BitTween.iTween.Hash(
				                   	"path", m_paths,
				                   	"time", m_moveTime,
				                   	"easeType", BitTween.iTween.EaseType.linear));

			// The scheduled removal matches the tween time, so the ballistic returns to Free when
			// the flight ends.
			InvokeRepeating("DestroyBullet", m_moveTime, 0);
		}

		private void DestroyBullet()
		{
			CancelInvoke("DestroyBullet");

			if(m_bullet != null)
			{
				Destroy(m_bullet);
				m_bullet = null;
			}
			m_state = BallisticState.Free;
		}

		void Update()
		{
			if(m_state == BallisticState.Free)
				return;

			if(m_bullet == null)
				return;

			// Facing is derived from motion. The bullet is put back at last frame's position,
			// turned toward the current one, then restored.
			Vector3 cur = m_bullet.transform.position;
			m_bullet.transform.position = m_lastFramePos;
			m_bullet.transform.LookAt(cur);
			m_bullet.transform.position = cur;
			m_lastFramePos = cur;
		}
	}
}
