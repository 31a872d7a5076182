/*
 * Updates one item in the guild depot from a broadcast. The type, ID and count are passed to
 * RoleGuildDepotData.ModifyGoodsData, and then the depot UI refills its goods list.
 */
using System;
using System.IO;

using packet;
using Common;
using UILogic;
using Config;
using Data;

namespace Network.Handler
{
    public class SCBroLegionStroeItemChangeHandler : HandlerBase
    {
        private SCBroLegionStoreItemChange m_packet = null;
        public SCBroLegionStroeItemChangeHandler() : base() { ;}

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionStoreItemChange();
            MessageHandler.Deserialize<SCBroLegionStoreItemChange>(stream, m_packet);
        }

        public override void Process()
        {
            EGuildGoodsType goodsType = (EGuildGoodsType)m_packet.Type;
            ulong goodsID = m_packet.ID;
            // Count goes through a uint cast before it is widened into the ulong local.
            ulong goodsCount = (uint)m_packet.Count;
            // 改变数据
            Singleton<RoleGuildDepotData>.Instance.ModifyGoodsData(goodsType, goodsID, goodsCount);
            // 通知仓库界面
            Singleton<UIManager>.Instance.GuildDepotUI.ReFillGoodsData();
        }
    }
}
