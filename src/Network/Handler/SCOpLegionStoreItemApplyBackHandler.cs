/*
 * Handles the reply to an application for a legion store item. On success it hides the waiting
 * popup and shows the success text from the single-value config. Otherwise it shows an error tip
 * for the code.
 */
using ClientServerCommon;
using System.IO;
using Common;
using Config;
using Network;
using packet;
using Scene;
using Constants;
using Utility;
using Config;
using Logic;
using UnityEngine;
using Protocol;
using UI;
using Model;
using DataTable;
using lx;

namespace Network.Handler
{
    public class SCOpLegionStoreItemApplyBackHandler : HandlerBase
    {
        SCOpLegionStoreItemApplyBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCOpLegionStoreItemApplyBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // The wait popup is hidden only in this success branch; the error branch does not
                // touch it.
                Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);			

                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                UILogic.FlyTips.ShowSingle(info.OpApplyListSuccess);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCOpLegionStoreItemApplyBack, (uint)m_packet.Code);
            }
        }
}
}
