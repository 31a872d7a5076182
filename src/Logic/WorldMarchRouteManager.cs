/*
 * Shows march routes on the world map with a pool of UIMarchRoute objects. Active routes sit in
 * m_MarchRouteList and idle ones in m_UnuseBuffer. CreateRoute reuses the last idle object or
 * instantiates the configured prefab, sets its sprite, places it under this manager's GameObject,
 * and then SetPosition places its ends, road visibility and progress before adding it to the
 * active list. RemoveRoute, ClearRoute and Tick all return routes to the pool the same way: Reset,
 * deactivate, add to the buffer, then remove from the active list. Routes are matched by role ID
 * plus action ID.
 */
using System.Collections.Generic;
using UnityEngine;
using DataCenter;
using Network;
using Scene;
using Config;
using Logic;
using UILogic;
using Common;
using Data;
using ProtoBuf;
using packet;

namespace Logic
{
	public class WorldMarchRouteManager : Singleton<WorldMarchRouteManager>
	{
        /// <summary>
        /// Subtracted from the y of both route ends; at 0 routes sit exactly on the cell positions.
        /// </summary>
        private float m_BuildingOffSet = 0;

		private List< UIMarchRoute > m_MarchRouteList = new List< UIMarchRoute > ();

		List<UIMarchRoute> m_UnuseBuffer = new List<UIMarchRoute>();


		public void ClearRoute()
		{
			// Walks backwards so RemoveAt does not shift entries that have not been visited yet.
			for (int i = m_MarchRouteList.Count - 1; i >= 0; i--)
			{
				m_MarchRouteList[i].Reset();
				m_MarchRouteList[i].gameObject.SetActive(false);
				m_UnuseBuffer.Add(m_MarchRouteList[i]);
				m_MarchRouteList.RemoveAt(i);
			}
		}

        public void AddRoute( PBMarchRouteParam route )
        {
            CreateRoute( route );
        }

		public void RemoveRoute(uint actionid,ulong roleid)
		{
			for (int i = m_MarchRouteList.Count - 1; i >= 0; i--)
			{
				// Removes every route that matches, not only the first one.
				if (m_MarchRouteList[i].IsEqual(roleid,actionid))
				{
    				m_MarchRouteList[i].Reset();
    				m_MarchRouteList[i].gameObject.SetActive(false);
    				m_UnuseBuffer.Add(m_MarchRouteList[i]);
    				m_MarchRouteList.RemoveAt(i);
				}
			}
		}

		public void UpdateRouteTime(uint actionID, ulong roleID,long sec)
		{
			for (int i = m_MarchRouteList.Count - 1; i >= 0; i--)
			{
				if (m_MarchRouteList[i].IsEqual(roleID,actionID))
				{
					m_MarchRouteList[i].UpdateTime(sec);
				}
			}
		}

        public void CreateRoute( PBMarchRouteParam route )
		{
			GameObject obj;
			// The most recently freed object is reused first, and it needs its sprite set again
			// here because Reset ran when it was freed.
			if (m_UnuseBuffer.Count > 0)
			{
				int cnt = m_UnuseBuffer.Count;
				obj = m_UnuseBuffer[cnt-1].gameObject;
				m_UnuseBuffer.RemoveAt(cnt-1);

				obj.SetActive(true);

				UIMarchRoute  route0= obj.GetComponent<UIMarchRoute >();
				if (route0 != null)
				{
					route0.InitSprites(GetRouteSprite( route ));
				}
			}
			else
			{
				obj = NewRouteSprite(route);
			}
			
            // Parents the route under the manager so they live in the same hierarchy.
            obj.transform.parent = base.gameObject.transform;
            // SetPosition is the step that adds the route to the active list, so calling it again
            // on the same object would list it twice.
            SetPosition( route, obj );
        }

        public GameObject NewRouteSprite( PBMarchRouteParam route )
        {
            WorldMarchRouteInfo marchRouteInfo = ConfigManager.Instance.MarchRouteConfig.GetInfo();
            GameObject prefab = ResourcesManager.LoadPrefab(marchRouteInfo.Perfab);

            GameObject go = Instantiate(prefab) as GameObject;

			UIMarchRoute  route0= go.GetComponent<UIMarchRoute >();
			if (route0 != null)
			{
				route0.InitSprites(GetRouteSprite( route ));
			}

            return go;
        }

        public void SetPosition( PBMarchRouteParam route, GameObject obj )
        {
            Vector3 fromPos = (Vector3)MapDataManager.Instance.CalcCellPos((int)route.FromX, (int)route.FromY );
            fromPos.y -= m_BuildingOffSet;
            Vector3 toPos = (Vector3)MapDataManager.Instance.CalcCellPos( (int)route.ToX, (int)route.ToY );
            toPos.y -= m_BuildingOffSet;

            UIMarchRoute route0 = obj.GetComponent<UIMarchRoute>();
			// Stores role and action IDs, which IsEqual uses later for update and removal.
			route0.InitTransform(route.RoleID,route.ActionID,fromPos,toPos);
            route0.SetRoadVisible( IsNeedShowRoad( route ) );

            // Progress comes from the server's begin, end and current times in the route message.
            route0.InitProgress(route.BeginTime, route.EndTime, route.NowTime);
			m_MarchRouteList.Add (route0);
        }

		public void Tick()
		{
			for (int i = m_MarchRouteList.Count - 1; i >= 0; i--)
			{
				// Advances each route by a step of 1 and then recycles any route whose march has
				// ended.
				m_MarchRouteList[i].Tick(1);
				//如果当前游戏时间大于到达时间，则说明行军到达，(send by server)

				if (m_MarchRouteList[i].IsOver())
				{
					m_MarchRouteList[i].Reset();
					m_MarchRouteList[i].gameObject.SetActive(false);
					m_UnuseBuffer.Add(m_MarchRouteList[i]);
					m_MarchRouteList.RemoveAt(i);
				}
			}
		}

        /// <summary>
        /// 获取行军路线的图片
        /// </summary>
		private string GetRouteSprite( PBMarchRouteParam route )
        {
            WorldMarchRouteInfo marchRouteInfo = ConfigManager.Instance.MarchRouteConfig.GetInfo();
            // Priority order is own route, then a city attack aimed at the player's base, then any
            // other route. An enemy march on the player's base uses the attack sprite.
            if( route.RoleID == RoleBaseData.Instance.ID )
            {
                return marchRouteInfo.SelfRouteSprite;
            }

            if( (int)route.ActType == (int)PBMarchRouteParam.ActionType.City && IsMyCityPos( route.ToX, route.ToY ))
            {
                return marchRouteInfo.AttackRouteSprite;
            }

            return marchRouteInfo.OtherRouteSprite;
        }

        /// <summary>
        /// 是否显示线路
        /// </summary>
        private bool IsNeedShowRoad( PBMarchRouteParam route )
        {
            if( route.RoleID == RoleBaseData.Instance.ID )
            {
                return true;
            }

            if( (int)route.ActType == (int)PBMarchRouteParam.ActionType.City && IsMyCityPos( route.ToX, route.ToY ) )
            {
                return true;
            }

            // An ArmyID of 0 is excluded, so players without an army do not see the roads of other
            // armyless players.
            if( RoleBaseData.Instance.ArmyID != 0 && RoleBaseData.Instance.ArmyID == route.RoleArmy )
            {
                return true;
            }

            return false;
        }

        private bool IsMyCityPos(uint x, uint y)
        {
            // Compares against the player's base coordinate, not the cell the view is centred on.
            if (x == RoleBaseData.Instance.BaseCoordX && y == RoleBaseData.Instance.BaseCoordY)
            { return true;}

            return false;
        }
	}
}
