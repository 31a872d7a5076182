/*
 * On a successful legion gem exchange, hands the packet's Donation value to the guild shop UI;
 * other codes show an error tip for this message ID.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using Logic;
using UILogic;
 
namespace Network.Handler
{
    public class SCBuyLegionGemItemBackHandler : HandlerBase
    {
        private SCBuyLegionGemItemBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuyLegionGemItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuyLegionGemItemBack.ErrorCode.Success)
            {
                // Donation is the only packet field read on success.
                Singleton<UIManager>.Instance.GuildShopUI.ExchangeGemSuccess(m_packet.Donation);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuyLegionGemItemBack, (uint)m_packet.Code);
            }
        }
    }
}
