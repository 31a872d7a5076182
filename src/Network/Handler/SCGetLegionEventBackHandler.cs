/*
 * Builds a fresh list of legion events from the reply and hands it to the guild event UI. On
 * failure it shows the error code. Deserialize must run first. Nothing is cached in shared data;
 * the list exists only for this call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionEventBackHandler : HandlerBase
    {
        SCGetLegionEventBack m_packet;
        public SCGetLegionEventBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionEventBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionEventBack.ErrorCode.Success)
            {
                // A new list is built on each call, so earlier events are not kept here.
                List<UILogic.GuildEventData> list = new List<UILogic.GuildEventData>();
                foreach (PBEventParam info in m_packet.Events)
                {
                    UILogic.GuildEventData data = new UILogic.GuildEventData();
                    data.Date = info.Date.UTF8ToStr();
                    // The event index is cast to uint and, with the date, picks the event text the
                    // UI shows.
                    data.Index = (uint)info.EventIdx;
                    // Each parameter is decoded from UTF-8 in order, so the UI receives ParamList
                    // in the packet's order.
                    foreach (byte[] param in info.Params)
                    {
                        string strDate = param.UTF8ToStr();
                        data.ParamList.Add(strDate);
                    }
                    list.Add(data);
                }
                UILogic.UIManager.Instance.GuildEventUI.AskEventSuccess(list);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionEventBack, (uint)m_packet.Code);
            }
        }
    }
}
