/*
 * On a successful goods purchase, passes the bought entry's Idx to both the goods UI and the
 * lottery UI; any other code shows an error tip.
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
    public class SCBuyGoodsBackHandler : HandlerBase
    {
        private SCBuyGoodsBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuyGoodsBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuyGoodsBack.ErrorCode.NoError)
            {
                // The same Idx goes to both panels, goods first.
                Singleton<UIManager>.Instance.GoodsUI.BuyGoodsSuccess(m_packet.Idx);
                Singleton<UIManager>.Instance.LotteryUI.BuyCoinSuccess(m_packet.Idx);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuyGoodsBack, (uint)m_packet.Code);
            }
        }
    }
}
