/*
 * Keeps one StaticTank in the scene for each idle tank ID, showing how many of that tank are idle.
 * Init builds them from the idle troop list. RefreshByData later passes each entry to
 * SetTankCount, which destroys the tank at zero, creates it if missing, or otherwise updates its
 * count. The dictionary m_tankDict is the only record of which tanks exist, so every create and
 * destroy goes through it.
 */
using Common;
using Config;
using Data;
using System.Collections.Generic;
using UnityEngine;

namespace Logic
{
    public class IdleTankManager : Singleton<IdleTankManager>
    {
        private Dictionary<uint, StaticTank> m_tankDict = new Dictionary<uint, StaticTank>();

        public void Init()
        {
            InitIdleTank();
        }

        //设置坦克数量
        public void SetTankCount(uint tankID, uint tankCount)
        {
            // Zero removes the tank; a missing ID is created with the count; an existing one just
            // has its count updated.
            if (tankCount == 0)
            {
                DestroyTank(tankID);
            }
            else
            {
                StaticTank staticTank = GetTank(tankID);
                if (staticTank == null)
                {
                    CreateTank(tankID, tankCount);
                }
                else
                {
                    staticTank.SetCount(tankCount);
                }
            }
        }

        //获取坦克
        private StaticTank GetTank(uint tankID)
        {
            if (m_tankDict.ContainsKey(tankID))
            {
                return m_tankDict[tankID];
            }

            return null;
        }

        //创建坦克
        private StaticTank CreateTank(uint tankID, uint tankCount)
        {
            // A second tank for the same ID is refused with an error, returning null.
            if (m_tankDict.ContainsKey(tankID))
            {
                Output.Error("IdleTankManager.CreateTank() m_tankDict key " + tankID + " already exists!");
                return null;
            }

            //初始化坦克数量
            PrefabInfo prefabInfo = ConfigManager.Instance.PrefabConfig.GetInfo();
            GameObject tankLoader = ResourcesManager.LoadPrefab(prefabInfo.staticTankPrefab);
            WarehouseTankFormationInfo tankFormationInfo = ConfigManager.Instance.WarehouseTankFormationConfig.GetInfo(tankID);
            Vector3 tankPosition = new Vector3((float)tankFormationInfo.positionX, (float)tankFormationInfo.positionY, (float)tankFormationInfo.positionZ);
            GameObject tankObject = Instantiate(tankLoader) as GameObject;
            // Parented to this manager, so the configured position is local to it.
            tankObject.transform.parent = transform;
            tankObject.transform.localPosition = tankPosition;
            tankObject.transform.localRotation = Quaternion.identity;
            tankObject.transform.localScale = Vector3.one;
            StaticTank staticTank = tankObject.GetComponentInChildren<StaticTank>();
            staticTank.Create(tankID);
            staticTank.SetCount(tankCount);

            Quaternion rota = new Quaternion();
            rota.eulerAngles = new Vector3((float)tankFormationInfo.rotationX, (float)tankFormationInfo.rotationY, (float)tankFormationInfo.rotationZ);
            // The configured rotation goes on the inner model, not the spawned root, which keeps
            // the identity rotation set above.
            staticTank.m_model.transform.localRotation=rota;
            m_tankDict[tankID] = staticTank;
            return staticTank;
        }

        //删除坦克
        private void DestroyTank(uint tankID)
        {
            if (m_tankDict.ContainsKey(tankID))
            {
                StaticTank staticTank = m_tankDict[tankID];
                staticTank.Destroy();
                // Lets the tank clean up through its own Destroy, then destroys the object and
                // drops the entry.
                Destroy(staticTank.gameObject);

                m_tankDict.Remove(tankID);
            }
        }

        /// <summary>
        /// 根据空闲坦克数据初始化
        /// </summary>
        private void InitIdleTank()
        {
            m_tankDict.Clear();

            List<TroopData> tankList = RoleTroopData.Instance.GetTroopList(TroopType.Idle);
            foreach (TroopData data in tankList)
            {
                uint tankID = data.ID;
                if (m_tankDict.ContainsKey(tankID))
                {
                    Output.Error("IdleTankManager.InitIdleTank() dictionary key " + tankID + " already exists!");
                    // A duplicate ID stops the whole loop, so later entries in the list are not
                    // created.
                    return;
                }

                // Zero counts get no tank, matching SetTankCount.
                if (data.Count == 0)
                {
                    continue;
                }

                CreateTank(tankID, data.Count);
            }
        }

        /// <summary>
        /// 根据空闲坦克数据刷新
        /// </summary>
        public void RefreshByData()
        {
            List<TroopData> tankList = RoleTroopData.Instance.GetTroopList(TroopType.Idle);
            foreach (TroopData data in tankList)
            {
                uint tankID = data.ID;

                // IDs not in the list are left as they are; entries with a count of 0 remove their
                // tank.
                SetTankCount(tankID, data.Count);
            }
        }
    }
}
