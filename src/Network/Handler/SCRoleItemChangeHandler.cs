/*
 * Sets one item's count in RoleItemData, then tells every screen and popup that shows owned counts
 * about the change. The data is written first, so screens that refresh by reading RoleItemData see
 * the new count. Parts, item type 1, also update the part screen with the same id and count.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// The count of one item changed; a count of 0 removes it.
    /// </summary>
    public class SCRoleItemChangeHandler : HandlerBase
    {
        private packet.SCRoleItemChange m_packet;

        public SCRoleItemChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleItemChange();
            MessageHandler.Deserialize<packet.SCRoleItemChange>(stream, m_packet);
        }

        public override void Process()
        {
            uint id = m_packet.ID;
            uint count = m_packet.Count;
            // This has to come before the screen calls below, since they refresh from the stored
            // count.
            Singleton<RoleItemData>.Instance.SetCount(id, count);

            Singleton<UIManager>.Instance.GoodsUI.ModifyBagData(id, count);
            Singleton<UIManager>.Instance.RoleInfoUI.SkillBookCountChange();
            Singleton<UIManager>.Instance.DeviceWorkshopUI.SkillBookChanged();
            Singleton<UIManager>.Instance.PartStrengthenUI.ReqItemChanged();
            Singleton<UIManager>.Instance.DeviceWorkshopUI.OwnGoodsChanged(id);
            Singleton<UIManager>.Instance.BuffInfoUI.SetOwnGoodsCount();
            Singleton<UIManager>.Instance.DepotStoreUI.OwnGoodsChanged();
            // The buy-resource popup is told about the change even when it is not open.
            Singleton<PopupManager>.Instance.UpdateBuyRes.OwnGoodsChanged();
            // Chips and materials are parts (item type 1) counted as one stack each.
            if (Singleton<Config.ConfigManager>.Instance.ItemConfig.GetInfo(id).ItemType == 1)
            {
                // The part screen receives the same id and count that were just stored.
                Singleton<UIManager>.Instance.PartUI.PartItemsChange(id, count);
            }
        }
    }
}
