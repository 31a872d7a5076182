/*
 * Passes the outcome of sending a mail to the read/write mail view, whether it succeeded or
 * failed. The sent-mail total is incremented only when the code equals Success.
 */
using ClientServerCommon;
using System;
using System.IO;
using Common;
using Data;
using Network;
using packet;
using Scene;
using UI;
using Constants;
using Utility;
using Config;
using Logic;
using UnityEngine;
using Protocol;
using Model;
using DataTable;
using lx;

namespace Network.Handler
{
    public class SCMailSendBackHandler : HandlerBase
    {
        SCMailSendBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMailSendBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The code, index and time are read first and forwarded unchanged. The UI receives the
            // code even on failure, so the UI is what reacts to errors here.
            uint errorCode = (uint)m_packet.Code;
            uint index = m_packet.Index;
            string time = m_packet.Time;

            if (m_packet.Code.Equals(SCMailSendBack.ErrorCode.Success))
            {
                Singleton<RoleMailData>.Instance.MailSendAllCount++;
            }

            Singleton<UILogic.UIManager>.Instance.ReadWriteMailUI.SendBack(169u, errorCode, index, time);
        }
    }
}
