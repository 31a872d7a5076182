/*
 * Handles the reply to demolishing a resource building identified by Index. On success it removes
 * the record, updates two UIs and removes the scene object when the base scene is open. Any other
 * code shows an error tip.
 */
using System;
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCResBuildRemoveBackHandler : HandlerBase 
    {
        private packet.SCResBuildRemoveBack m_packet;
        
        public SCResBuildRemoveBackHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCResBuildRemoveBack ();
            MessageHandler.Deserialize<packet.SCResBuildRemoveBack> (stream, m_packet);
        }

        public override void Process () 
        {
            if((int)m_packet.Code == 0)
            {
                // The position is read before removal because the record is gone afterwards and
                // DemolitionBuilding needs it. The Index must exist, since the lookup result is
                // used directly.
                BuildData buildData = Singleton<RoleResBuildData>.Instance.GetResBuildData(m_packet.Index);
                uint pos = buildData.ResCellID;

                Singleton<RoleResBuildData>.Instance.RemoveResBuildData(m_packet.Index);

                Singleton<UIManager>.Instance.ResBuildingUI.RemoveSuccess(m_packet.Index);
                Singleton<UIManager>.Instance.RoleInfoUI.RemoveResBuilding(m_packet.Index);


                // The scene object is removed only while the base scene is current.
                if ( Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
                {
                    Singleton<Logic.ResAreaBuildingManager>.Instance.DemolitionBuilding(pos);
                }
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCResBuildRemoveBack, (uint)m_packet.Code);
            }
        }
    }
}
