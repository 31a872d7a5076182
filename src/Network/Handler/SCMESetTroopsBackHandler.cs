/*
 * Handles the server's reply to saving a troop setup for the exercise screen. Deserialize reads
 * the packet into m_packet, and Process depends on that field being set first. On success Process
 * confirms the save on the exercise UI; otherwise it shows an error tip.
 */
using ClientServerCommon;
using System.IO;
using Common;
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
    public class SCMESetTroopsBackHandler : HandlerBase
    {
        SCMESetTroopsBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMESetTroopsBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Singleton<UILogic.UIManager>.Instance.MilitaryExerciseUI.AskSaveSetArmySuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCMESetTroopsBack, (uint)m_packet.Code);
            }
        }
    }
}
