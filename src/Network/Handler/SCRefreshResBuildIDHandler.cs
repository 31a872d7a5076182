/*
 * Replaces the ID of the resource building at a map position once an upgrade ends. It resets the
 * building to idle with zero timers, notifies two UIs and updates the scene object when the base
 * scene is open.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCRefreshResBuildIDHandler : HandlerBase 
    {
        private packet.SCRefreshResBuildID m_packet;
        
        public SCRefreshResBuildIDHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRefreshResBuildID ();
            MessageHandler.Deserialize<packet.SCRefreshResBuildID> (stream, m_packet);
        }

        public override void Process () 
        {
            uint pos = m_packet.Pos;
            uint buildId = m_packet.BuildID;

            BuildData buildData = Singleton<RoleResBuildData>.Instance.GetResBuildDataByPos(pos);
            // An unknown position is ignored, and no UI is updated.
            if(buildData == null)
            {
                return;
            }
            // The old ID is saved before it is overwritten, because both UI callbacks need the old
            // ID and the updated record.
            uint oldId = buildData.Id;
            buildData.Id = buildId;
            buildData.State = BuildState.BuildState_Idle;
            buildData.SurplusTime = 0;
            buildData.AllTime = 0;

            Singleton<UIManager>.Instance.ResBuildingUI.UpgradeSuccess(oldId, buildData);
            Singleton<UIManager>.Instance.RoleInfoUI.BuildUpSuccess(oldId, buildData);

            // Scene objects are touched only while the base scene is current.
            if ( Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
            {
                Singleton<Logic.ResAreaBuildingManager>.Instance.SetBuildingData(buildData);
            }
        }
    }
}
