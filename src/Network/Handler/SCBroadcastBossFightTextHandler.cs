/*
 * Records each boss-fight broadcast entry in the shared BossWarData singleton and refreshes the
 * boss war UI's record list after each one.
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
    public class SCBroadcastBossFightTextHandler : HandlerBase
    {
        private SCBroadcastBossFightText m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            // Deserialize must run before Process, because Process reads only the packet object
            // built here.
            m_packet = new SCBroadcastBossFightText();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            foreach (SCBroadcastBossFightText.BroadcastParam info in m_packet.Params)
            {
                // The raw BType number is cast to BroadcastType before the record is stored.
                Singleton<BossWarData>.Instance.AddFightRecord(info.Time, (BroadcastType)info.BType, info.Param, info.Self);
                Singleton<UIManager>.Instance.BossWarUI.RefurbishRecord();
            }
        }
    }
}
