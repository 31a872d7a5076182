/*
 * Applies the server's answer to using an item that adds practice attempts. On success the
 * remaining count from the packet replaces the stored count and the exercise UI is told; otherwise
 * an error tip is shown.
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
    public class SCMEUseCntItemBackHandler : HandlerBase
    {
        SCMEUseCntItemBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMEUseCntItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Data.RolePracticeData data = Singleton<Data.RolePracticeData>.Instance;

                // The count is overwritten, not added to, so the stored value equals the server's
                // value. It is set before the UI call runs.
                data.BaseData.SurplusCount = m_packet.SurplusCnt;
                Singleton<UILogic.UIManager>.Instance.MilitaryExerciseUI.UsePracticePropSuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCMEUseCntItemBack, (uint)m_packet.Code);
            }
        }
    }
}
