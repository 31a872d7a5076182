/*
 * Handles the reply to cancelling a building upgrade. On success the building, resource when
 * CellID is 0 (found by Index) or base (found by cell), returns to idle with both timers zeroed.
 * The matching UI and scene object are then updated, role info is notified and a cancel-success
 * tip shows; other codes show an error tip.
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
    public class SCBuildingUpCancelBackHandler : HandlerBase
    {
        private SCBuildingUpCancelBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuildingUpCancelBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
           if (m_packet.Code == SCBuildingUpCancelBack.ErrorCode.Success)
            {
                uint cell = m_packet.CellID;
                BuildData buildData = null;
                if (cell == 0) // 资源建筑
                {
                    // This path relies on the building existing locally, since its fields are
                    // written straight after the lookup.
                    buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(m_packet.Index);
                    buildData.State = BuildState.BuildState_Idle;
                    buildData.AllTime = 0;
                    buildData.SurplusTime = 0;
                    Singleton<UIManager>.Instance.ResBuildingUI.CancelUpgradeBack(buildData);
                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base) // 基地场景
                    {
                        Singleton<ResAreaBuildingManager>.Instance.SetBuildingData(buildData);
                    }
                }
                else
                {
                    buildData = Singleton<RoleBuildsData>.Instance.GetBuildData((EBuildingIndex)cell);
                    buildData.State = BuildState.BuildState_Idle;
                    buildData.AllTime = 0;
                    buildData.SurplusTime = 0;
                    // The scene building goes idle only in the base scene, while CancelUpBuildBack
                    // fires for base buildings in any scene.
                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base) // 基地场景
                    {
                        BaseBuilding baseBuilding = Singleton<BaseBuildingManager>.Instance.GetBuilding(cell);
                        baseBuilding.SetState((uint)PopupManager.BaseUIType.Idle);
                    }
                    Singleton<EventManager>.Instance.CancelUpBuildBack(cell);
                }
                // RoleInfoUI is told for both building kinds before the tip shows.
                Singleton<UIManager>.Instance.RoleInfoUI.CancelUpgradeBuildingBack(buildData);
                FlyTips.ShowSingle(ConfigManager.Instance.SingleConfig.GetInfo().cancelUpSuccess);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuildingUpCancelBack, (uint)m_packet.Code);
            }
        }
    }
}
