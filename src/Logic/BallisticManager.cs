/*
 * Pools Ballistic components under the manager's object. LaunchBullet reuses the first ballistic
 * in the Free state, or creates one with the next index from a static counter, then hands it the
 * delayed launch. Init destroys the pooled components and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Common;

namespace Logic
{
	public class BallisticManager : Singleton<BallisticManager>
	{
		private List<Ballistic> m_ballisticList = new List<Ballistic>();
		/// <summary>
		/// Because the counter is static, indexes keep rising across Init calls and each new path
		/// name stays distinct.
		/// </summary>
		private static uint s_ballisticIndex = 0;

		public void Init()
		{
			DestroyAll();
		}

		private void DestroyAll()
		{
			foreach (Ballistic ballistic in m_ballisticList)
			{
				GameObject.Destroy(ballistic);
			}
			m_ballisticList.Clear();
		}

		private Ballistic CreateBallistic()
		{
			GameObject go = new GameObject();
			go.name = "Ballistic";
			go.transform.parent = gameObject.transform;
			Ballistic ballistic = go.AddComponent<Ballistic>();
			ballistic.Create(s_ballisticIndex);
			s_ballisticIndex++;
			m_ballisticList.Add(ballistic);
			return ballistic;
		}

		public void LaunchBullet(uint type, Transform startPoint, Transform endPoint, float moveTime, float delayTime)
		{
			Ballistic ballistic = GetFreeBallistic();
			ballistic.DelayLaunchBullet(type, startPoint, endPoint, moveTime, delayTime);
		}

		private Ballistic GetFreeBallistic()
		{
			foreach (Ballistic ballistic in m_ballisticList)
			{
				if(ballistic.State == BallisticState.Free)
				{
					return ballistic;
				}
			}
			return CreateBallistic();
		}
	}
}
