/*
 * Reacts to the server's silence notice by adding a system chat line with fixed text, stamped with
 * the local clock. The packet's contents are not read.
 */
using System;
using System.IO;
using Network;
using packet;
using Data;
using Common;

namespace Network.Handler
{
    public class SCSilenceHandler : HandlerBase
    {
        private SCSilence m_packet;

        public SCSilenceHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSilence();
            MessageHandler.Deserialize<SCSilence>(stream, m_packet);
        }

        public override void Process()
        {
            ChatData chat = new ChatData();
            chat.Content = "已被禁言";
            // HH:mm gives a 24-hour time, for example 14:05.
            chat.Base.Time = DateTime.Now.ToString("HH:mm");
            Singleton<UILogic.UIManager>.Instance.ChatUI.AddSysChat(chat);
        }
    }
}
