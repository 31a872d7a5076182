/*
 * Shows the requirements for a building upgrade in four rows: command center level, iron, heavy
 * oil and nickel. Each row compares a value from the building's level config entry with the
 * player's current level or resource amount. Init sets up each row with its building and storage
 * types, and UpdateRes later refreshes only the numbers. IsResEnough combines the rows' checks.
 * When m_IsCmdCenter is set, the center-level row is left out everywhere.
 */
using UnityEngine;
using Data;
using Common;
using Config;


namespace UILogic
{
    public class BuildingUpdateRequireGO : MonoBehaviour
    {
        public ResReqItem m_ResReqCenterLvl;              // 建筑升级 要求指挥部等级
        public ResReqItem m_ResReqIron;                         // 建筑升级 要求铁
        public ResReqItem m_ResReqHeavyOil;                  // 建筑升级 要求重油
        public ResReqItem m_ResReqNickel;                     // 建筑升级 要求镍

        public bool m_IsCmdCenter = false;                        // 是不是指挥部需要特殊处理

        private void Start()
        {
            CheckWidgets();
        }

        private void CheckWidgets()
        {
            if (!m_IsCmdCenter)
            {
            }
        }

        public void Init(uint buildingId)
        {
            // The current level and resource amounts are read again on each call, so the rows
            // reflect the role data at that moment.
            uint iChenterLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);
            ulong iCurIron = RoleResData.Instance.ResData.Iron;
            ulong iCurOil = RoleResData.Instance.ResData.HeavyOil;
            ulong iCurNickel = RoleResData.Instance.ResData.Nickel;
            BuildingLvlInfo lvlInfo = ConfigManager.Instance.BuildingLvlConfig.GetInfo(buildingId);

            if (!m_IsCmdCenter)
            {
                // The signed ReqCenterLevel is cast to ulong to match the row's value type. Only
                // this row passes true as the last argument.
                m_ResReqCenterLvl.Init(EResBuildingType.CmdBuilding, EResStoreType.None,
                    (ulong)lvlInfo.ReqCenterLevel, iChenterLvl, true);
            }
            
            m_ResReqIron.Init(EResBuildingType.Iron, EResStoreType.Iron, lvlInfo.ReqIron, iCurIron, false);
            m_ResReqHeavyOil.Init(EResBuildingType.HeavyOil, EResStoreType.HeavyOil, lvlInfo.ReqOil, iCurOil, false);
            // The nickel row is compared against the entry's ReqLead field.
            m_ResReqNickel.Init(EResBuildingType.Nickel, EResStoreType.Nickel, lvlInfo.ReqLead, iCurNickel,false);
        }

        public void UpdateRes(uint buildingId)
        {
            uint iChenterLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);
            ulong iCurIron = RoleResData.Instance.ResData.Iron;
            ulong iCurOil = RoleResData.Instance.ResData.HeavyOil;
            ulong iCurNickel = RoleResData.Instance.ResData.Nickel;
            BuildingLvlInfo lvlInfo = ConfigManager.Instance.BuildingLvlConfig.GetInfo(buildingId);

            if (!m_IsCmdCenter)
            {
                // Uses the same values and flags as Init but changes only the numbers shown.
                m_ResReqCenterLvl.SetResRequireNum((ulong)lvlInfo.ReqCenterLevel, iChenterLvl, true);
            }
       
            m_ResReqIron.SetResRequireNum(lvlInfo.ReqIron, iCurIron,false);
            m_ResReqHeavyOil.SetResRequireNum(lvlInfo.ReqOil, iCurOil,false); 
            m_ResReqNickel.SetResRequireNum(lvlInfo.ReqLead, iCurNickel,false);
        }

        /// <summary>
        /// 资源是否满足建筑升级要求
        /// </summary>
        public bool IsResEnough()
        {
            // All shown rows must pass. For example, enough iron but too little heavy oil returns
            // false.
            bool bEnough = m_ResReqIron.IsResEnough;

            if (!m_IsCmdCenter)
            {
                // The center-level row counts only for buildings other than the command center.
                bEnough &= m_ResReqCenterLvl.IsResEnough;
            }

            bEnough &= m_ResReqHeavyOil.IsResEnough;
            bEnough &= m_ResReqNickel.IsResEnough;

            return bEnough;
        }
    }
}
