/*
 * Handles the server's answer to a building-upgrade request. On success it finds the BuildData, a
 * resource building by Index when CellID is zero and otherwise a base building by cell, marks it
 * as levelling up and updates the UI and scene. A BuildPosFull code hides the wait popup and opens
 * the offer to buy another building slot; other codes show an error tip.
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
    public class SCBuildingUpBackHandler : HandlerBase
    {
        private SCBuildingUpBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuildingUpBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuildingUpBack.ErrorCode.Success)
            {
                uint cell = m_packet.CellID;
                uint index = m_packet.Index;
                long time = m_packet.Time;
                BuildData buildData = null;
                if (cell == 0)
                {
                    if (Singleton<RoleResBuildData>.Instance.ContainsResBuild(index))
                    {
                        buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(index);
                    }
                }
                else
                {
                    if (Singleton<RoleBuildsData>.Instance.ContainsBuild((EBuildingIndex)cell))
                    {
                        buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)cell);
                    }
                }
                // An unknown building ends processing quietly, with no UI update and no upgrade
                // sound.
                if (buildData == null)
                {
                    return;
                }
                buildData.State = BuildState.BuildState_LevelUp;
                // AllTime and SurplusTime start equal, so the upgrade begins with its full
                // duration remaining.
                buildData.AllTime = time;
                buildData.SurplusTime = time;
                Singleton<UIManager>.Instance.RoleInfoUI.UpgradeBuildingBack(buildData);
                // Resource buildings refresh ResBuildingUI and the resource-area scene object;
                // base buildings raise UpBuildBack and, in the base scene, switch to the upgrading
                // state.
                if (cell == 0)
                {
                    Singleton<UIManager>.Instance.ResBuildingUI.UpgradeBack(index);
                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base) // 基地场景
                    {
                        Singleton<ResAreaBuildingManager>.Instance.SetBuildingData(buildData);
                    }
                }
                else
                {
                    Singleton<EventManager>.Instance.UpBuildBack(cell);
                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base) // 基地场景
                    {
                        BaseBuilding baseBuilding = Singleton<BaseBuildingManager>.Instance.GetBuilding(cell);
                        baseBuilding.SetState((uint)PopupManager.BaseUIType.Upgrading);
                    }
                }
                Singleton<SoundManager>.Instance.PlayUpBuildingVoice();
            }
            else if (m_packet.Code == SCBuildingUpBack.ErrorCode.BuildPosFull)
            {
                // Only this branch hides the wait popup; the success and error branches leave it
                // to other code.
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                Singleton<UIManager>.Instance.MainUI.BuyBuildingPos();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuildingUpBack, (uint)m_packet.Code);
            }
        }
    }
}
