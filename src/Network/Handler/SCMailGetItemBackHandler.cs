/*
 * Handles the reply to claiming a mail's attachments. On success the mail at the packet's index is
 * marked as claimed in both the stored mail data and the mail list UI, and the read/write mail
 * view is told the claim worked. Otherwise an error tip is shown.
 */
using ClientServerCommon;
using System;
using System.IO;
using Common;
using Data;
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
using System.Linq;
using lx;

namespace Network.Handler
{
    public class SCMailGetItemBackHandler : HandlerBase
    {
        SCMailGetItemBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMailGetItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // The stored data and the list UI are updated with the same index, so the two
                // agree on which mail was claimed.
                Singleton<RoleMailData>.Instance.SetAcceptAlreadyAward(m_packet.Index);
                Singleton<UILogic.UIManager>.Instance.MailUI.SetAcceptItemAlreadyAward(m_packet.Index);

                Singleton<UILogic.UIManager>.Instance.ReadWriteMailUI.AwardSuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCMailGetItemBack, (uint)m_packet.Code);
            }
        }
    }
}
