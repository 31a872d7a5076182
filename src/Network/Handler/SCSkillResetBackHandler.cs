/*
 * Handles the reply to a skill reset. A Success code tells the role info UI the reset worked, and
 * any other code is shown as an error tip. No skill data is changed in this handler.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCSkillResetBackHandler : HandlerBase
    {
        private SCSkillResetBack m_packet;

        public SCSkillResetBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSkillResetBack();
            MessageHandler.Deserialize<SCSkillResetBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCSkillResetBack.ErrorCode.Success) {
                Singleton<UILogic.UIManager>.Instance.RoleInfoUI.ResetSkillSuccess();
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSkillResetBack, (uint)m_packet.Code);
            }
        }
    }
}
