/*
 * Builds a ChatData from an incoming private chat and adds it to the chat UI. Sender name, legion
 * name and message content are decoded from UTF-8. ID, level, rank, VIP, power, time and head are
 * copied directly.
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
using UILogic;
using Model;
using DataTable;
using lx;

namespace Network.Handler
{
    public class SCPrivateChatHandler : HandlerBase
    {
        SCPrivateChat m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPrivateChat();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Data.ChatData data = new Data.ChatData();
            data.Base.Name = ConvertEx.UTF8ToStr(m_packet.Base.Name);
            data.Base.ID = m_packet.Base.ID;
            data.Base.Level = m_packet.Base.Level;
            data.Base.Rank = m_packet.Base.Rank;
            data.Base.VIP = m_packet.Base.Vip;
            // The packet's Fight value is stored as Power, just as Vip is stored as VIP.
            data.Base.Power = m_packet.Base.Fight;
            data.Base.ArmyGroupName = ConvertEx.UTF8ToStr(m_packet.Base.ArmyName);
            data.Base.Time = m_packet.Base.Time;
            data.Base.Head = m_packet.Base.Head;
            data.Content = ConvertEx.UTF8ToStr(m_packet.Content);

            // Only the chat UI receives the message; this handler stores nothing in role data.
            Singleton<UIManager>.Instance.ChatUI.AddPrivateChat(data);
        }
    }
}
