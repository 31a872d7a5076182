/*
 * Stores the two resource-building allowances sent by the server, refreshes the open-land display
 * and rechecks unlocks when the base scene is active.
 */
using System.IO;
using UnityEngine;
using UILogic;
using Common;
using Config;

namespace Network.Handler
{
    public class SCResBuildCountChangeHandler : HandlerBase 
    {
        private packet.SCResBuildCountChange m_packet;
        
        public SCResBuildCountChangeHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCResBuildCountChange ();
            MessageHandler.Deserialize<packet.SCResBuildCountChange> (stream, m_packet);
        }

        public override void Process () 
        {
            // BaseCount goes to ComBuildCount and TiCount goes to SpeBuildCount.
            Singleton<Data.RoleResBuildData>.Instance.ComBuildCount = m_packet.BaseCount;
            Singleton<Data.RoleResBuildData>.Instance.SpeBuildCount = m_packet.TiCount;

            Singleton<UIManager>.Instance.ResBuildAreaUI.SetOpenLand();

            // The scene manager is rechecked only while the base scene is current.
            if ( Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
            {
                Singleton<Logic.ResAreaBuildingManager>.Instance.CheckUnlock();
            }
        }

        
    }
}
