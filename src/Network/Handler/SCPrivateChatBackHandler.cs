/*
 * Shows a confirm-popup tip when the server rejects a private chat message. A zero code does
 * nothing here.
 */
using Protocol;
using System.IO;
using packet;
using UILogic;
using Utility;

namespace Network.Handler
{
    public class SCPrivateChatBackHandler : HandlerBase
    {
        SCPrivateChatBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPrivateChatBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != 0)
            {
                // The tip text is looked up from a fixed message number and the returned code.
                string tipMsg = Global.GetErrorCodeTips(547u, (uint)m_packet.Code);

                //对颜色进行处理
                string
                    colorTip = "[ff0000]",
                    end = "[-]";

                // The looked-up text sits between an opening color tag and the closing tag, so
                // only this text is colored.
                string showTip = string.Format("{0}{1}{2}", colorTip, tipMsg, end);

                Common.Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(showTip);
            }
        }
    }
}
