/*
 * Handles the reply to upgrading a boss war buff. It closes the wait popup first, so the popup
 * also closes on failure. A nonzero code then shows the error tip and stops; otherwise the buff
 * popup receives the upgraded index and level.
 */
using System;
using System.IO;
using Common;
using Data;
using LuaScript;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCUpBossGainBackHandler : HandlerBase
    {
        private packet.SCUpBossGainBack m_packet;

        public SCUpBossGainBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCUpBossGainBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            if (m_packet.Code != 0)
            {
                FlyTips.ShowErrorCode(MsgID.SCUpBossGainBack, m_packet.Code);
                return;
            }

            Singleton<PopupManager>.Instance.BossWarUpBuffPopup.UpgradeBuffSuccess(m_packet.Index, m_packet.Lvl);
        }
    }
}
