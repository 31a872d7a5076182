/*
 * Handles the reply to a skill upgrade. A non-success code shows an error tip. Success only plays
 * the same sound the science level-up handler plays, with no data or UI update here.
 */
using System.IO;
using packet;
using Data;
using Network;
using Common;

namespace Network.Handler
{
    public class SCSkillUpBackHandler : HandlerBase
    {
        private SCSkillUpBack m_packet;

        public SCSkillUpBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSkillUpBack();
            MessageHandler.Deserialize<SCSkillUpBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != SCSkillUpBack.ErrorCode.Success) {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSkillUpBack, (uint)m_packet.Code);
            }
            else {
                Singleton<SoundManager>.Instance.PlayNewTechnologyVoice();
            }
        }
    }
}
