/*
 * Fills the power tab of the ranking list from a page of server results, in the same order as the
 * checkpoint tab. It drops the tip item, pre-creates items for a non-empty page, adds a row per
 * entry, then reports whether the page was empty.
 */
using System;
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;
using System.Collections.Generic;

namespace Network
{
    namespace Handler
    {
        public class SCGetFightListBackHandler : HandlerBase
        {
            private packet.SCGetFightListBack m_packet = null;

            public SCGetFightListBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCGetFightListBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                // 删除提示
                Singleton<UIManager>.Instance.RankingListUI.PowerTab.RemoveTipsItem();

                // 创建缓存项
                if (m_packet.List.Count > 0)
                {
                    Singleton<UIManager>.Instance.RankingListUI.PowerTab.PreCreateItem();
                }

                foreach (var item in m_packet.List)
                {
                    string roleName = ConvertEx.UTF8ToStr(item.Name);
                    uint lvl = item.Lvl;
                    ulong fight = item.Fight;

                    // Fight fills the value slot, and the last flag is false.
                    Singleton<UIManager>.Instance.RankingListUI.PowerTab.AddRankingData(roleName, lvl, fight, false);
                }

                // An empty List gives isEmpty true, which is passed to AskLastRankingBack; any
                // entries give false.
                bool isEmpty = (m_packet.List.Count <= 0);
                Singleton<UIManager>.Instance.RankingListUI.PowerTab.AskLastRankingBack(isEmpty);
            }
        }
    }
}
