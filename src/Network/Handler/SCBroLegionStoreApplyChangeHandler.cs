/*
 * Mirrors a change in the guild depot's pending requests. The packet's Apply entry is copied into
 * a new DepotApplyingData, which is passed to RoleGuildDepotData.ModifyApplyingData together with
 * the packet's IsAdd flag. The depot UI is then told that the request list changed.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Config;
using Data;

namespace Network.Handler
{
    public class SCBroLegionStoreApplyChangeHandler : HandlerBase
    {
        private SCBroLegionStoreApplyChange m_packet = null;
        public SCBroLegionStoreApplyChangeHandler() : base() { ;}

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionStoreApplyChange();
            MessageHandler.Deserialize<SCBroLegionStoreApplyChange>(stream, m_packet);
        }

        public override void Process()
        {
            DepotApplyingData data = new DepotApplyingData();
            data.Order = m_packet.Apply.Order;
            data.RoleID = m_packet.Apply.RoleID;
            data.RoleName = ConvertEx.UTF8ToStr(m_packet.Apply.Name);
            data.Date = m_packet.Apply.Date;
            // ItemType is cast to EGuildGoodsType. Order, role ID, date, item ID and count are
            // copied as they are, and only the name is decoded from UTF-8.
            data.GoodsType = (EGuildGoodsType)m_packet.Apply.ItemType;
            data.GoodsID = m_packet.Apply.ItemID;
            data.GoodsCount = m_packet.Apply.ItemCnt;
            // 改变数据
            bool isAdd = m_packet.IsAdd;
            Singleton<RoleGuildDepotData>.Instance.ModifyApplyingData(isAdd, data);
            // 通知仓库界面
            Singleton<UIManager>.Instance.GuildDepotUI.ApplyingChanged();
        }
    }
}
