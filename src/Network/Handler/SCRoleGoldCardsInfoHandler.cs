/*
 * Converts each card in the packet into a RechargeCardData and hands the whole list to the
 * recharge screen. Nothing is kept in a data singleton here, so the screen owns the result.
 */
using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the monthly gold cards: days left and whether today's reward can be claimed.
    /// </summary>
    public class SCRoleGoldCardsInfoHandler : HandlerBase
    {
        private packet.SCRoleGoldCardsInfo m_packet;

        public SCRoleGoldCardsInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleGoldCardsInfo();
            MessageHandler.Deserialize<packet.SCRoleGoldCardsInfo>(stream, m_packet);
        }

        public override void Process()
        {
            // A new list is built on each call, and an empty packet gives the screen an empty
            // list.
            List<RechargeCardData> cardDataList = new List<RechargeCardData>();
            foreach (packet.SCRoleGoldCardsInfo.Card info in m_packet.Cards)
            {
                RechargeCardData data = new RechargeCardData();
                // Idx identifies the card, SurplusDays counts the days left, and CanAward says
                // whether today's reward can be claimed.
                data.Index = info.Idx;
                data.SurplusDays = info.Days;
                data.CanAward = info.CanReward;
                cardDataList.Add(data);
            }
            Singleton<UIManager>.Instance.RechargeUI.FillCardData(cardDataList);
        }
    }
}
