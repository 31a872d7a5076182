/*
 * Maps every BaseBuilding in the loaded scene by its index and keeps each building's visible state
 * in step with the player's building, queue and role data and with the land-parcel config. Init
 * must run first, because it fills the dictionary and every other refresh looks buildings up
 * through GetBuilding. State is chosen in two passes: a baseline from config alone for each scene
 * building, then changes for each building taken from the player's build records. The part
 * workshop is decided last, by role level, overriding earlier passes, and the production refreshes
 * show the icon of the first running item in each queue.
 */
namespace Logic
{
    using Common;
    using Data;
    using Scene;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class BaseBuildingManager : Singleton<BaseBuildingManager>
    {
        /// <summary>
        /// Filled only by InitBuildings; RefreshByData and CheckUnlockBuilding update buildings
        /// already here and skip build records whose cell ID has no entry.
        /// </summary>
        private Dictionary<uint, BaseBuilding> m_buildingDict = new Dictionary<uint, BaseBuilding>();

        /// <summary>
        /// Order matters: the refreshes after InitBuildings call GetBuilding, and
        /// RefreshPartWorkshopState comes last so its role-level rule wins over whatever state the
        /// general pass gave that building.
        /// </summary>
        public void Init()
        {
            InitBuildings();
            RefreshBuildingProductionSign();
            RefreshArmyGroupLevel();
            RefreshPartWorkshopState();
        }

        /// <summary>
        /// Logs and returns null for an unregistered index; the refresh methods below use the
        /// result without a null check, so the buildings they name must be in the scene.
        /// </summary>
        public BaseBuilding GetBuilding(uint buildingIndex)
        {
            if (m_buildingDict.ContainsKey(buildingIndex))
            {
                return m_buildingDict[buildingIndex];
            }

            Output.Error("BuildingManager.GetBuilding() dictionary key " + buildingIndex + " does not exist!");
            return null;
        }

        /// <summary>
        /// Registers each scene building and gives it a baseline state from config alone, then
        /// adjusts state, name and level from the player's build records.
        /// </summary>
        private void InitBuildings()
        {
            m_buildingDict.Clear();

            BaseBuilding[] buildings = GameObject.FindObjectsOfType<BaseBuilding>();
            foreach (BaseBuilding comp in buildings)
            {
                uint buildingIndex = (uint)comp.m_buildingIndex;
                // A duplicate index logs an error and returns at once, so later buildings stay
                // unregistered and the build-record pass below does not run.
                if (m_buildingDict.ContainsKey(buildingIndex))
                {
                    Output.Error("BuildingManager.InitBuildings() dictionary key " + buildingIndex + " already exists!");
                    return;
                }
                comp.Create();

                var info = Config.ConfigManager.Instance.BuildingLandParcelConfig.GetInfo(buildingIndex);
                comp.SetName(info.Name);
                bool bOpen = info.IsOpen != 0;
                bool bCanUpgrade = info.CanUpgrade != 0;
                // Baseline: an open parcel that cannot be upgraded and needs centre level 1 starts
                // in state 3, and everything else starts grayed in state 0. For example, IsOpen 1,
                // CanUpgrade 0 and ReqCenterLevel 1 give 3, while the same values with
                // ReqCenterLevel 2 give 0.
                if (bOpen && !bCanUpgrade && info.ReqCenterLevel == 1)
                {
                    comp.SetState(3);
                }
                else
                {
                    comp.SetState(0);
                }

                m_buildingDict.Add(buildingIndex, comp);
            }
            // Read once before the loop, so every building is compared against the same
            // command-centre level.
            uint cmdCenterLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);

            var buildDic = RoleBuildsData.Instance.GetBuildDataDic();
            foreach (BuildData bd in buildDic.Values)
            {
                if (!m_buildingDict.ContainsKey(bd.CellID))
                {
                    continue;
                }
                Config.BuildingLvlInfo lvlInfo = RoleBuildsData.Instance.GetBuildLvlInfo((EBuildingIndex)bd.CellID);
                Config.BuildingSumInfo sInfo = Config.ConfigManager.Instance.BuildingSumConfig.GetInfo(lvlInfo.Type);
                Config.BuildingLandParcelInfo pInfo = Config.ConfigManager.Instance.BuildingLandParcelConfig.GetInfo(bd.CellID);
                BaseBuilding bb = GetBuilding(bd.CellID);
                // A closed parcel hides its name and level and keeps its baseline state.
                if (pInfo.IsOpen == 0)
                {
                    bb.SetLevelVisible(false);
                    bb.SetNameVisible(false);
                }
                else
                {
                    // Name and level show only for parcels flagged to show a level and already
                    // built; otherwise both are hidden, though a later SetName in this loop makes
                    // the name visible again.
                    if (pInfo.IsShowLvl != 0 && lvlInfo.UpgradedLevel > 0)
                    {
                        bb.SetLevel(lvlInfo.UpgradedLevel);
                        bb.SetName(lvlInfo.Name);
                    }
                    else
                    {
                        bb.SetLevelVisible(false);
                        bb.SetNameVisible(false);
                    }

                    // Unbuilt parcels: the fight centre unlocks by role level, the rest by
                    // command-centre level. For example, centre level 3 with ReqCenterLevel 3
                    // gives state 3 if the parcel cannot be upgraded, or state 1 (unlock sign) if
                    // it can, while centre level 2 leaves the baseline untouched.
                    if (lvlInfo.UpgradedLevel == 0)
                    {
                        if (bd.CellID == (uint)EBuildingIndex.FightCenter)
                        {
                            var clientInfo = Config.ConfigManager.Instance.ClientFormulaConfig.GetInfo();
                            if (RoleBaseData.Instance.Level >= clientInfo.OpenFightCenterReqLvl)
                            {
                                bb.SetState(3);
                                bb.SetName(lvlInfo.Name);
                            }
                            else
                            {
                                bb.SetState(0);
                            }
                        }
                        else
                        {
                            if (cmdCenterLvl >= pInfo.ReqCenterLevel)
                            {
                                if (pInfo.CanUpgrade == 0)
                                {
                                    bb.SetState(3);
                                    bb.SetName(lvlInfo.Name);
                                }
                                else
                                {
                                    bb.SetState(1);
                                }
                            }
                        }
                        
                    }
                    else
                    {
                        // Built parcels show state 3 when idle and state 2 while levelling up; any
                        // other build state keeps the baseline.
                        if (bd.State == BuildState.BuildState_Free)
                        {
                            bb.SetState(3);
                            bb.SetName(lvlInfo.Name);
                        }
                        else if (bd.State == BuildState.BuildState_LevelUp)
                        {
                            bb.SetState(2);
                        }
                        // Sets the level again, which also makes its label visible, when the
                        // building type has a positive max level.
                        if (pInfo.IsShowLvl != 0 && sInfo.MaxLevel > 0)
                        {
                            bb.SetLevel(lvlInfo.UpgradedLevel);
                        }
                    }
                }    
            }
        }

        /// <summary>
        /// Acts only in the base scene. Unlike RefreshByData it never resets buildings to a
        /// baseline, so it only moves unbuilt open parcels to state 1 or 3, except the fight
        /// centre, which is set to 3 or 0 from role level on every call.
        /// </summary>
        public void CheckUnlockBuilding()
        {
            if(Common.Singleton<SceneManager>.Instance.CurrSceneType != SceneType.Base)
            {
                return;
            }
            uint cmdCenterLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);

            var buildDic = RoleBuildsData.Instance.GetBuildDataDic();
            foreach (BuildData bd in buildDic.Values)
            {
                if (!m_buildingDict.ContainsKey(bd.CellID))
                {
                    continue;
                }
                Config.BuildingLandParcelInfo pInfo = Config.ConfigManager.Instance.BuildingLandParcelConfig.GetInfo(bd.CellID);
                if (pInfo.IsOpen == 0)
                {
                    continue;
                }

                BaseBuilding bb = GetBuilding(bd.CellID);
                if (bd.CellID == (uint)EBuildingIndex.FightCenter)
                {
                    var clientInfo = Config.ConfigManager.Instance.ClientFormulaConfig.GetInfo();
                    if (RoleBaseData.Instance.Level >= clientInfo.OpenFightCenterReqLvl)
                    {
                        bb.SetState(3);
                    }
                    else
                    {
                        bb.SetState(0);
                    }
                }
                else
                {
                    Config.BuildingLvlInfo lvlInfo = RoleBuildsData.Instance.GetBuildLvlInfo((EBuildingIndex)bd.CellID);
                    if (lvlInfo.UpgradedLevel == 0)
                    {
                        if (cmdCenterLvl >= pInfo.ReqCenterLevel)
                        {
                            if (pInfo.CanUpgrade == 0)
                            {
                                bb.SetState(3);
                                bb.SetName(lvlInfo.Name);
                            }
                            else
                            {
                                bb.SetState(1);
                            }
                        }

                    }
                }
            }
            // Runs last so the part workshop's role-level rule overrides the state set above.
            RefreshPartWorkshopState();
        }

        /// <summary>
        /// Covers only the producing buildings; each refresh hides the sign first and shows it
        /// again only if a queue item is running.
        /// </summary>
        private void RefreshBuildingProductionSign()
        {
            RefreshTankFactoryProductionSign();
            RefreshDeviceWorkshopProductionSign();
            RefreshScienceCenterProductionSign();
        }

        // 坦克工厂
        public void RefreshTankFactoryProductionSign()
        {
            // The three factories read the first production list, the second production list and
            // the refit list, in that order.
            BaseBuilding bb1 = GetBuilding((uint)EBuildingIndex.Factory1);
            BaseBuilding bb2 = GetBuilding((uint)EBuildingIndex.Factory2);
            BaseBuilding bb3 = GetBuilding((uint)EBuildingIndex.Factory3);
            bb1.SetProductionSignVisible(false);
            bb2.SetProductionSignVisible(false);
            bb3.SetProductionSignVisible(false);
            List<ProductionTankData> list1 = RoleQueuesData.Instance.GetProductionList1();
            // The loop stops at the first item in state Doing, so each factory shows one icon even
            // when several items run.
            foreach (ProductionTankData ptd in list1)
            {
                if (ptd.QData.State == ProduceState.Doing)
                {
                    string iconName = Config.ConfigManager.Instance.TankAttrConfig.GetInfo(ptd.QData.Id).Icon;
                    bb1.SetProductionSign(UILogic.AllAtlas.Instance.GetAtlas(iconName), iconName);
                    bb1.SetProductionSignVisible(true);
                    break;
                }
            }
            List<ProductionTankData> list2 = RoleQueuesData.Instance.GetProductionList2();
            foreach (ProductionTankData ptd in list2)
            {
                if (ptd.QData.State == ProduceState.Doing)
                {
                    string iconName = Config.ConfigManager.Instance.TankAttrConfig.GetInfo(ptd.QData.Id).Icon;
                    bb2.SetProductionSign(UILogic.AllAtlas.Instance.GetAtlas(iconName), iconName);
                    bb2.SetProductionSignVisible(true);
                    break;
                }
            }
            // 改造
            List<ProductionTankData> list3 = RoleQueuesData.Instance.GetRefitList();
            foreach (ProductionTankData ptd in list3)
            {
                if (ptd.QData.State == ProduceState.Doing)
                {
                    string iconName = Config.ConfigManager.Instance.TankAttrConfig.GetInfo(ptd.QData.Id).Icon;
                    bb3.SetProductionSign(UILogic.AllAtlas.Instance.GetAtlas(iconName), iconName);
                    bb3.SetProductionSignVisible(true);
                    break;
                }
            }
        }

        // 装备工坊
        public void RefreshDeviceWorkshopProductionSign()
        {
            BaseBuilding bb = GetBuilding((uint)EBuildingIndex.Workshop);
            bb.SetProductionSignVisible(false);

            // The parcel name is written back only when a running item is found.
            var lpInfo = Config.ConfigManager.Instance.BuildingLandParcelConfig.GetInfo((uint)bb.m_buildingIndex);

            List<QueueData> list = RoleQueuesData.Instance.GetCreatePropList();
            foreach (QueueData qd in list)
            {
                if (qd.State == ProduceState.Doing)
                {
                    uint itemID = Config.ConfigManager.Instance.ProducePropConfig.GetInfo(qd.Index).ItemID;
                    string iconName = Config.ConfigManager.Instance.ItemConfig.GetInfo(itemID).icon;
                    bb.SetProductionSign(UILogic.AllAtlas.Instance.GetAtlas(iconName), iconName);
                    bb.SetProductionSignVisible(true);
                    bb.SetName(lpInfo.Name);
                    break;
                }
            }
        }


        /// <summary>
        /// Forces the sign visible and sets its shade fill; BaseBuildingUI turns surplus and sum
        /// into the fill amount.
        /// </summary>
        public void RefreshProgress(EBuildingIndex buildingIndex, long surplus, long sum)
        {
            BaseBuilding bb = GetBuilding((uint)buildingIndex);
            bb.SetProductionSignVisible(true);
            bb.SetProductionProcess(surplus, sum);
        }

        // 科技中心
        public void RefreshScienceCenterProductionSign()
        {
            BaseBuilding bb = GetBuilding((uint)EBuildingIndex.Lab);
            bb.SetProductionSignVisible(false);
            
            List<ScienceQueueData> list = RoleQueuesData.Instance.GetScienceList();
            foreach (ScienceQueueData qd in list)
			{
                if (qd.State == ScienceState.Doing)
                {
                    // The icon takes two lookups: the queue item's ID gives a science type, and
                    // that type's config holds the icon name.
                    uint iconID = Config.ConfigManager.Instance.ScienceUpReqConfig.GetInfo(qd.Id).ScienceType;
                    string iconName = Config.ConfigManager.Instance.ScienceConfig.GetInfo(iconID).icon;
                    bb.SetProductionSign(UILogic.AllAtlas.Instance.GetAtlas(iconName), iconName);
                    bb.SetProductionSignVisible(true);

                    break;
                }
            }
        }

        /// <summary>
        /// A level of 0 hides the army group's level label, as BaseBuilding.SetLevel does.
        /// </summary>
        public void RefreshArmyGroupLevel()
        {
            BaseBuilding bb = GetBuilding((uint)EBuildingIndex.ArmyGroup);
            bb.SetLevel(RoleBaseData.Instance.ArmyLvl);
        }

        /// <summary>
        /// Re-applies everything from current data without rebuilding the dictionary: each scene
        /// building gets its config baseline again, the build records then adjust it much as in
        /// InitBuildings, and the level, production and part-workshop refreshes follow.
        /// </summary>
        public void RefreshByData()
        {
            // These buildings are not passed to Create here, so their UI widgets must already
            // exist from Init.
            BaseBuilding[] buildings = GameObject.FindObjectsOfType<BaseBuilding>();
            foreach (BaseBuilding comp in buildings)
            {
                var info = Config.ConfigManager.Instance.BuildingLandParcelConfig.GetInfo((uint)comp.m_buildingIndex);
                comp.SetName(info.Name);
                bool bOpen = info.IsOpen != 0;
                bool bCanUpgrade = info.CanUpgrade != 0;
                if (bOpen && !bCanUpgrade && info.ReqCenterLevel == 1)
                {
                    comp.SetState(3);
                }
                else
                {
                    comp.SetState(0);
                }
            }

            uint cmdCenterLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);

            var buildDic = RoleBuildsData.Instance.GetBuildDataDic();
            foreach (BuildData bd in buildDic.Values)
            {
                if (!m_buildingDict.ContainsKey(bd.CellID))
                {
                    continue;
                }
                Config.BuildingLvlInfo lvlInfo = RoleBuildsData.Instance.GetBuildLvlInfo((EBuildingIndex)bd.CellID);
                Config.BuildingSumInfo sInfo = Config.ConfigManager.Instance.BuildingSumConfig.GetInfo(lvlInfo.Type);
                Config.BuildingLandParcelInfo pInfo = Config.ConfigManager.Instance.BuildingLandParcelConfig.GetInfo(bd.CellID);
                BaseBuilding bb = GetBuilding(bd.CellID);
                if (pInfo.IsOpen == 0)
                {
                    bb.SetLevelVisible(false);
                    bb.SetNameVisible(false);
                }
                else
                {
                    if (pInfo.IsShowLvl != 0 && lvlInfo.UpgradedLevel > 0)
                    {
                        bb.SetLevel(lvlInfo.UpgradedLevel);
                        bb.SetName(lvlInfo.Name);
                    }
                    else
                    {
                        bb.SetLevelVisible(false);
                        bb.SetNameVisible(false);
                    }

                    // Same unlock rule as InitBuildings but without the fight-centre branch, so
                    // here the fight centre follows the command-centre level; idle built parcels
                    // below also keep their name unchanged.
                    if (lvlInfo.UpgradedLevel == 0)
                    {
                        if (cmdCenterLvl >= pInfo.ReqCenterLevel)
                        {
                            if (pInfo.CanUpgrade == 0)
                            {
                                bb.SetState(3);
                                bb.SetName(lvlInfo.Name);
                            }
                            else
                            {
                                bb.SetState(1);
                            }
                        }
                    }
                    else
                    {
                        if (bd.State == BuildState.BuildState_Free)
                        {
                            bb.SetState(3);
                        }
                        else if (bd.State == BuildState.BuildState_LevelUp)
                        {
                            bb.SetState(2);
                        }
                        if (pInfo.IsShowLvl != 0 && sInfo.MaxLevel > 0)
                        {
                            bb.SetLevel(lvlInfo.UpgradedLevel);
                        }
                    }
                }
            }

            RefreshArmyGroupLevel();
            RefreshBuildingProductionSign();
            RefreshPartWorkshopState();
        }

        /// <summary>
        /// At or above the configured role level the workshop shows in state 3 with its parcel
        /// name; below it, the workshop is grayed and its name hidden.
        /// </summary>
        public void RefreshPartWorkshopState()
        {
            BaseBuilding bb = GetBuilding((uint)EBuildingIndex.PartWorkshop);
            var clientInfo = Config.ConfigManager.Instance.ClientFormulaConfig.GetInfo();
            var pInfo = Config.ConfigManager.Instance.BuildingLandParcelConfig.GetInfo((uint)bb.m_buildingIndex);

            if (RoleBaseData.Instance.Level >= clientInfo.OpenPartReqRoleLvl)
            {
                
                bb.SetState(3);
                bb.SetName(pInfo.Name);
            }
            else
            {
                bb.SetState(0);
                bb.SetNameVisible(false);
            }
        }

        /// <summary>
        /// True while any registered building is between OnClick and its timer callback; an empty
        /// dictionary gives false.
        /// </summary>
        public bool HaveBuildingOnClick()
        {
            foreach(BaseBuilding bb in m_buildingDict.Values)
            {
                if (!bb.CanClick)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
