/*
 * Completes a building's construction or upgrade when the server reports that its timer is over. A
 * CellID of zero means a resource-area building keyed by Index; any other value is a base building
 * keyed by the cell cast to EBuildingIndex. In both branches the BuildData gets the new ID, is
 * marked idle with both timers zeroed, and UI panels are notified; the scene building is refreshed
 * only in the base scene. The completion voice plays at the end unless an early return happens.
 */
using UnityEngine;
using System;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using Logic;
using Scene;
using UILogic;

namespace Network.Handler
{
    public class SCBuildTimeOverHandler : HandlerBase
    {
        private SCBuildTimeOver m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuildTimeOver();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Hidden before any check, so even an early return clears the wait popup.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            uint cell = m_packet.CellID;
            uint index = m_packet.Index;
            uint pos = m_packet.Pos;
            uint oldID = m_packet.OldBuildID;
            uint newID = m_packet.NewBuildID;

            if (cell == 0)
            {
                BuildData buildData = null;
                uint newId;
                // OldBuildID 0 means a new resource building, read without a ContainsResBuild
                // check; otherwise the entry must already exist or the handler returns.
                if (oldID == 0)
                {
                    newId = newID;
                    buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(index);
                }
                else
                {
                    newId = oldID;
                    if (Singleton<RoleResBuildData>.Instance.ContainsResBuild(index))
                    {
                        buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(index);
                    }
                    if (buildData == null)
                    {
                        return;
                    }
                }
                // Index and Pos are written back as ResIndex and ResCellID.
                buildData.Id = newID;
                buildData.ResIndex = index;
                buildData.ResCellID = pos;
                buildData.State = BuildState.BuildState_Idle;
                buildData.SurplusTime = 0;
                buildData.AllTime = 0;

                // ResBuildingUI gets newId, which is the new ID for a fresh build and the old ID
                // for an upgrade: OldBuildID 0 with NewBuildID 5 passes 5, OldBuildID 3 with
                // NewBuildID 4 passes 3.
                Singleton<UIManager>.Instance.ResBuildingUI.UpgradeSuccess(newId, buildData);
                Singleton<UIManager>.Instance.RoleInfoUI.BuildUpSuccess(oldID, buildData);

                if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base)
                {
                    Singleton<ResAreaBuildingManager>.Instance.SetBuildingData(buildData);
                }
            }
            else
            {
                BuildData buildData = null;
                if (Singleton<RoleBuildsData>.Instance.ContainsBuild((EBuildingIndex)cell))
                {
                    buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)cell);
                }
                if (buildData == null)
                {
                    return;
                }
                // The local ID must match OldBuildID; a mismatch logs an error and stops before
                // any state, UI or sound change.
                if (buildData.Id != oldID)
                {
                    Output.Error(string.Format("SCBuildTimeOverHandler.Process(), oldID={0} is error", oldID));
                    return;
                }

                buildData.Id = newID;
                buildData.State = BuildState.BuildState_Idle;
                buildData.SurplusTime = 0;
                buildData.AllTime = 0;

                if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base) // 是否在基地场景
                {
                    BaseBuilding baseBuilding = Singleton<BaseBuildingManager>.Instance.GetBuilding(cell);
                    BuildingLvlInfo lvlInfo = Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo((EBuildingIndex)cell);
                    BuildingLandParcelInfo parcelInfo = ConfigManager.Instance.BuildingLandParcelConfig.GetInfo(buildData.CellID);
                    baseBuilding.SetState((uint)PopupManager.BaseUIType.Idle);
                    // The parcel config for the building's CellID decides whether a level label is
                    // set; the name is set either way.
                    if (parcelInfo.IsShowLvl > 0)
                    {
                        baseBuilding.SetLevel(lvlInfo.UpgradedLevel);
                        baseBuilding.SetName(lvlInfo.Name);
                    }
                    else
                    {
                        baseBuilding.SetName(lvlInfo.Name);
                    }
                    // For the command center cell, ELandParcelConfig.CommandCenter minus one,
                    // CheckUnlockBuilding also runs.
                    if (cell == (int)ELandParcelConfig.CommandCenter - 1)
                    {
                        Singleton<BaseBuildingManager>.Instance.CheckUnlockBuilding();
                    }
                }

                // These panels are notified whether or not the base scene is active, most of them
                // with the cell and new ID.
                Singleton<UIManager>.Instance.RoleInfoUI.BuildUpSuccess(oldID, buildData);
                Singleton<UIManager>.Instance.CommonBuildUI.BuildUpSuccess(cell, newID);
                Singleton<UIManager>.Instance.ProduceTanksUI.BuildUpSuccess(cell, newID);
                Singleton<UIManager>.Instance.ScienceCenterUI.BuildUpSuccess(cell, newID);
                Singleton<UIManager>.Instance.CmdCenterUI.BuildUpSuccess(cell, newID);
                Singleton<UIManager>.Instance.DeviceWorkshopUI.BuildUpSuccess(cell, newID);
                Singleton<UIManager>.Instance.RoleInfoUI.NoticeUnlock(cell, buildData);

                // The command center cell also fires the level-changed event and reports
                // ActivityOP.CmdCenterUpLvl to the activity manager with 201 and an empty string.
                if (cell == (int)ELandParcelConfig.CommandCenter - 1)
                {
                    Singleton<EventManager>.Instance.DispatchCmdCenterLvlChanged();
                    Singleton<ActivityManager>.Instance.OnClientEvent((uint)ActivityOP.CmdCenterUpLvl, 201u, "");
                }
            }
            Singleton<SoundManager>.Instance.PlayBuildCompleteVoice();
        }
    }
}
