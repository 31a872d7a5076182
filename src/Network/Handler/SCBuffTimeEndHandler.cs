/*
 * Handles a buff-end packet by removing the effect from RoleBuffData and then telling both the
 * depot store UI and the buff info UI to stop that effect.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using UILogic;
 
namespace Network.Handler
{
    public class SCBuffTimeEndHandler : HandlerBase
    {
        private SCBuffTimeEnd m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuffTimeEnd();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleBuffData>.Instance.RemoveBuffData(m_packet.EffectID);

            // Both views are told by effect ID only after the data entry has been removed.
            Singleton<UIManager>.Instance.DepotStoreUI.StopBuff(m_packet.EffectID);
            Singleton<UIManager>.Instance.BuffInfoUI.StopBuff(m_packet.EffectID);
        }
    }
}
