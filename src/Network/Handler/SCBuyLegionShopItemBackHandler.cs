/*
 * On a successful legion shop item purchase, passes the packet's Donation to
 * GuildShopUI.ExchangePropSuccess; any other code shows an error tip.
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
    public class SCBuyLegionShopItemBackHandler : HandlerBase
    {
        private SCBuyLegionShopItemBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuyLegionShopItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuyLegionShopItemBack.ErrorCode.Success)
            {
                // No data singleton is updated here; only the shop UI receives the result.
                Singleton<UIManager>.Instance.GuildShopUI.ExchangePropSuccess(m_packet.Donation);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuyLegionShopItemBack, (uint)m_packet.Code);
            }
        }
    }
}
