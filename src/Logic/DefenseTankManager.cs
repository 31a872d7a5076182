/*
 * Shows the player's defense troops as StaticTank objects, one per formation position. Init builds
 * them all from RoleTroopData. RefreshByData then reconciles each listed troop through
 * SetTankCount: a count of zero removes the tank, the same tank ID only updates the count, and a
 * different ID replaces the tank. Positions and rotations come from DefenseFormationConfig, keyed
 * by position.
 */
using System.Collections.Generic;

using UnityEngine;

using Common;
using Config;
using Data;

namespace Logic
{
    /// <summary>
    /// 防御表现坦克管理器
    /// </summary>
    public class DefenseTankManager : Singleton<DefenseTankManager>
    {
        /// <summary>
        /// Map from position to tank; a position holds at most one tank.
        /// </summary>
        private Dictionary<uint, StaticTank> m_tankDict = new Dictionary<uint, StaticTank>();

        public void Init()
        {
            InitDefenseTroops();
        }

        /// <summary>
        /// 设置坦克数量
        /// </summary>
        /// <param name="posIndex"></param>
        /// <param name="tankID"></param>
        /// <param name="tankCount"></param>
        public void SetTankCount(uint posIndex, uint tankID, uint tankCount)
        {
            // Zero count with no tank does nothing. Zero count with a tank destroys it. Same ID
            // updates the count in place. Otherwise any old tank is destroyed and a new one is
            // created.
            StaticTank staticTank = GetTank(posIndex);
            // 实体不存在
            if (tankCount == 0)
            {
                if (staticTank != null)
                {
                    // 销毁已经存在的实体
                    DestroyTank(posIndex);
                }
            }
            else
            {
                if (staticTank != null)
                {
                    // 同类坦克，修改数量
                    if (staticTank.TankID == tankID)
                    {
                        staticTank.SetCount(tankCount);
                        return;
                    }
                    else
                    {
                        // 非同类坦克销毁已经存在的实体
                        DestroyTank(posIndex);
                    }
                }

                CreateTank(posIndex, tankID, tankCount);
            }
        }

        /// <summary>
        /// 获取坦克
        /// </summary>
        /// <param name="posIndex"></param>
        /// <returns></returns>
        private StaticTank GetTank(uint posIndex)
        {
            if (m_tankDict.ContainsKey(posIndex))
            {
                return m_tankDict[posIndex];
            }

            return null;
        }

        /// <summary>
        /// 创建坦克
        /// </summary>
        /// <param name="posIndex"></param>
        /// <param name="tankID"></param>
        /// <param name="tankCount"></param>
        /// <returns></returns>
        private StaticTank CreateTank(uint posIndex, uint tankID, uint tankCount)
        {
            // Refuses a second tank at a position, logging the error and returning null.
            if (m_tankDict.ContainsKey(posIndex))
            {
                Output.Error("DefenseTankManager.CreateTank() m_tankDict key " + posIndex + " already exists!");
                return null;
            }

            PrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.PrefabConfig.GetInfo();
            // All defense tanks share one prefab; Create(tankID) sets the kind of tank.
            GameObject tankPrefab = ResourcesManager.LoadPrefab(prefabInfo.staticTankPrefab);
            
            DefenseFormationInfo defenseFormationInfo = Singleton<ConfigManager>.Instance.DefenseFormationConfig.GetInfo(posIndex);
            Vector3 position = new Vector3((float)defenseFormationInfo.positionX, (float)defenseFormationInfo.positionY, (float)defenseFormationInfo.positionZ);

            GameObject staticTankObject = Instantiate(tankPrefab) as GameObject;
            // Parented under the manager, so the formation position is local to it.
            staticTankObject.transform.parent = transform;
            staticTankObject.transform.localPosition = position;
            staticTankObject.transform.localRotation = Quaternion.identity;
            staticTankObject.transform.localScale = Vector3.one;
            StaticTank staticTank = staticTankObject.GetComponentInChildren<StaticTank>();
            staticTank.Create(tankID);
            staticTank.SetCount(tankCount);

            Quaternion rotation = new Quaternion();
            rotation.eulerAngles = new Vector3((float)defenseFormationInfo.rotationX, (float)defenseFormationInfo.rotationY, (float)defenseFormationInfo.rotationZ);
            // The configured rotation is applied to the model, while the root keeps the identity
            // rotation.
            staticTank.m_model.transform.localRotation = rotation;

            m_tankDict[posIndex] = staticTank;

            return staticTank;
        }

        /// <summary>
        /// 销毁坦克
        /// </summary>
        /// <param name="posIndex"></param>
        private void DestroyTank(uint posIndex)
        {
            if (m_tankDict.ContainsKey(posIndex))
            {
                StaticTank staticTank = m_tankDict[posIndex];
                // Tears down the tank's own state, destroys its GameObject and frees the position.
                staticTank.Destroy();
                Destroy(staticTank.gameObject);

                m_tankDict.Remove(posIndex);
            }
        }

        /// <summary>
        /// 初始化防守兵种
        /// </summary>
        private void InitDefenseTroops()
        {
            // Starts from an empty map before the tanks are created.
            m_tankDict.Clear();

            List<TroopData> troopList = Singleton<RoleTroopData>.Instance.GetTroopList(TroopType.Defense);
            int fightFormationCount = Singleton<ConfigManager>.Instance.DefenseFormationConfig.GetInfoDict().Count;
            // More troops than formation slots logs an error but still tries to create every
            // troop.
            if (troopList.Count > fightFormationCount)
            {
                Output.Error("DefenseTankManager.InitDefenseTroops() RoleTroopData data error!");
            }

            foreach (TroopData troopData in troopList)
            {
                CreateTank(troopData.Pos, troopData.ID, troopData.Count);
            }
        }

        /// <summary>
        /// 刷新显示
        /// </summary>
        public void RefreshByData()
        {
            List<TroopData> troopList = Singleton<RoleTroopData>.Instance.GetTroopList(TroopType.Defense);
            int fightFormationCount = Singleton<ConfigManager>.Instance.DefenseFormationConfig.GetInfoDict().Count;
            if (troopList.Count > fightFormationCount)
            {
                Output.Error("DefenseTankManager.InitDefenseTroops() RoleTroopData data error!");
            }

            // Positions absent from the troop list keep their current tank; only listed positions
            // are reconciled.
            foreach (TroopData troopData in troopList)
            {
                SetTankCount(troopData.Pos, troopData.ID, troopData.Count);
            }
        }
    }
}
