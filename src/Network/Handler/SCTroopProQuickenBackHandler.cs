/*
 * Handles the reply to speeding up tank production. Success tells the produce-tanks UI the
 * speed-up worked, and any other code shows an error tip. Neither branch updates stored production
 * data here.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCTroopProQuickenBackHandler : HandlerBase
    {
        private SCTroopProQuickenBack m_packet;

        public SCTroopProQuickenBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCTroopProQuickenBack();
            MessageHandler.Deserialize<SCTroopProQuickenBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCTroopProQuickenBack.ErrorCode.Success) {
                Singleton<UILogic.UIManager>.Instance.ProduceTanksUI.QuickenProduceTankSuccess();
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCTroopProQuickenBack, (uint)m_packet.Code);
            }
        }
    }
}
