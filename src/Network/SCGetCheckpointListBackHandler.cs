/*
 * Fills the checkpoint tab of the ranking list from a page of server results. Process removes the
 * tab's tip item and pre-creates items only when the list is non-empty. It adds one row per entry
 * with the decoded name, level and score, then reports whether the page was empty.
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
        public class SCGetCheckpointListBackHandler : HandlerBase
        {
            private packet.SCGetCheckpointListBack m_packet = null;

            public SCGetCheckpointListBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCGetCheckpointListBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                // 删除提示
                Singleton<UIManager>.Instance.RankingListUI.CheckPointTab.RemoveTipsItem();

                // 创建缓存项
                if (m_packet.List.Count > 0)
                {
                    Singleton<UIManager>.Instance.RankingListUI.CheckPointTab.PreCreateItem();
                }

                foreach (var item in m_packet.List)
                {
                    string roleName = ConvertEx.UTF8ToStr(item.Name);
                    uint lvl = item.Lvl;
                    ulong assess = item.Score;

                    // The final true argument sets this call apart from the power ranking, which
                    // passes false to the same method.
                    Singleton<UIManager>.Instance.RankingListUI.CheckPointTab.AddRankingData(roleName, lvl, assess, true);
                }

                bool isEmpty = (m_packet.List.Count <= 0);
                Singleton<UIManager>.Instance.RankingListUI.CheckPointTab.AskLastRankingBack(isEmpty);
            }
        }
    }
}
