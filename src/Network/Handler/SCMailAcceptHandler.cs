/*
 * Turns a mail pushed by the server into a MailData entry. Process decodes the UTF-8 title,
 * content and sender and copies any attached rewards. It then appends the entry to the role's
 * accepted-mail list, raises the unread and total counters, and hands the same object to the mail
 * UI. The stored list and the UI call therefore receive one and the same MailData instance.
 */
using ClientServerCommon;
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Data;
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

namespace Network.Handler
{
    public class SCMailAcceptHandler : HandlerBase
    {
        SCMailAccept m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMailAccept();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            List<MailData> inboxList = Singleton<RoleMailData>.Instance.GetMailAcceptList();
            MailData data = new MailData();
            PBMailBase mailBase = data.Base;

            mailBase.Index = m_packet.Index;
            mailBase.RoleID = m_packet.ID;
            mailBase.Title = ConvertEx.UTF8ToStr(m_packet.Title, 0, m_packet.Title.Length);
            mailBase.Content = ConvertEx.UTF8ToStr(m_packet.Content, 0, m_packet.Content.Length);
            mailBase.Time = m_packet.Time;
            mailBase.Readed = m_packet.Readed;
            data.Src = ConvertEx.UTF8ToStr(m_packet.From, 0, m_packet.From.Length);

            // Items is null when the mail has no attachment. In that case none of the reward
            // fields, including HaveReward, are set here, so they keep the values a new MailData
            // gives them.
            if (m_packet.Items != null)
            {
                BaseGoods goods;

                data.Reward.HaveReward = true;
                // CanAward comes from the packet's Effective flag rather than being assumed true.
                data.Reward.CanAward = m_packet.Items.Effective;
                data.Reward.Gold = m_packet.Items.Gold;
                data.Reward.Exp = m_packet.Items.Exp;
                data.Reward.Prestige = m_packet.Items.Prestige;

                // Each item param and each tank param becomes its own BaseGoods with ID and count.
                // For example, two item params and one tank param give two entries in ItemList and
                // one in TankList.
                foreach (PBMailItem.Param param in m_packet.Items.Item)
                {
                    goods = new BaseGoods();
                    goods.ID = param.ID;
                    goods.Count = param.Count;
                    data.Reward.ItemList.Add(goods);
                }

                foreach (PBMailItem.Param param in m_packet.Items.Tank)
                {
                    goods = new BaseGoods();
                    goods.ID = param.ID;
                    goods.Count = param.Count;
                    data.Reward.TankList.Add(goods);
                }
            }

            // The entry is stored before the counters change and before the UI is called, so the
            // list already holds it when the UI receives it.
            inboxList.Add(data);

            //红点
            Singleton<RoleMailData>.Instance.MailAptNotReadCount++;
            Singleton<RoleMailData>.Instance.MailAptAllCount++;

            Singleton<UILogic.UIManager>.Instance.MailUI.AddNewAcceptItem(data);
        }
    }
}
