/*
 * Turns a server system message into a system chat line. The content is decoded from UTF-8 and the
 * time is taken from the packet as sent. When IsRun is set, the same text also scrolls in the
 * moving message popup. In every case the line is added to chat.
 */
using System.IO;
using Network;
using packet;
using Data;
using Config;
using Common;
using Common.ConfigData;
using Scene;
using Logic;
using UILogic;

namespace Network.Handler
{
    public class SCSysInfoHandler : HandlerBase
    {
        private SCSysInfo m_packet;

        public SCSysInfoHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSysInfo();
            MessageHandler.Deserialize<SCSysInfo>(stream, m_packet);
        }

        public override void Process()
        {
            ChatData chat = new ChatData();
            chat.Content = m_packet.Content.UTF8ToStr();
            chat.Base.Time = m_packet.Time;
            if (m_packet.IsRun) {
                Singleton<PopupManager>.Instance.MovingMsgPopup.StartMoving(chat.Content);
            }
            Singleton<UIManager>.Instance.ChatUI.AddSysChat(chat);
        }
    }
}
