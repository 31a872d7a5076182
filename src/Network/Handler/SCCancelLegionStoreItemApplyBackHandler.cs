/*
 * Handles the reply to cancelling a legion store item application: success tells the guild depot
 * UI, and any other code shows an error tip for this message.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using Logic;
using UILogic;
 
namespace Network.Handler
{
    public class SCCancelLegionStoreItemApplyBackHandler : HandlerBase
    {
        private SCCancelLegionStoreItemApplyBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCCancelLegionStoreItemApplyBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // No packet field besides Code is read here.
            if (m_packet.Code == SCCancelLegionStoreItemApplyBack.ErrorCode.Success)
            {
                Singleton<UIManager>.Instance.GuildDepotUI.CancelApplySuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCCancelLegionStoreItemApplyBack, (uint)m_packet.Code);
            }
        }
    }
}
