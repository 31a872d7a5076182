/*
 * Handles the reply to speeding up a building with an item. On success it shows the speed-up tip
 * and overwrites the building's remaining time with the packet's SurplusTime. It then refreshes
 * the same views as an upgrade start: role info, then either the resource building UI and
 * resource-area scene object or the UpBuildBack event and upgrading scene state. Failures show an
 * error tip.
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
    public class SCBuildingUpQuickenByItemBackHandler : HandlerBase
    {
        private SCBuildingUpQuickenByItemBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuildingUpQuickenByItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuildingUpQuickenByItemBack.ErrorCode.Success)
            {
                uint cell = m_packet.CellID;
                uint index = m_packet.Index;
                long time = m_packet.SurplusTime;

                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.SpeedSuccessTipsStr); // 飞行提示   加速成功

                BuildData buildData;
                // CellID 0 selects the resource building by Index; other cells are cast to
                // EBuildingIndex, and neither lookup is checked, so the building must exist
                // locally.
                if (cell == 0)
                {
                    buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(index);
                }
                else
                {
                    buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)cell);
                }

                // Only SurplusTime changes: a 600 s upgrade cut to 120 s remaining keeps AllTime
                // at 600.
                buildData.SurplusTime = time;
                Singleton<UIManager>.Instance.RoleInfoUI.UpgradeBuildingBack(buildData);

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
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuildingUpQuickenByItemBack, (uint)m_packet.Code);
            }
        }
    }
}
