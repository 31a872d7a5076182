/*
 * Handles the reply to withdrawing a legion join application: success tells the guild check popup
 * that the cancel worked, and other codes show an error tip.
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
    public class SCCancelJoinLegionBackHandler : HandlerBase
    {
        private SCCancelJoinLegionBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCCancelJoinLegionBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            // The result goes to the popup itself, not to a data singleton.
            if (m_packet.Code == SCCancelJoinLegionBack.ErrorCode.NoError)
            {
                Singleton<PopupManager>.Instance.CheckGuildPopup.CancelApplySuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCCancelJoinLegionBack, (uint)m_packet.Code);
            }
        }
    }
}
