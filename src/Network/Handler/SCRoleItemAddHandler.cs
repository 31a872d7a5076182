/*
 * Adds each new entry in the packet to RoleItemData. Entries whose configured item type is 1
 * (parts) are also added to the part screen. The entries use the same Item type as the login bag
 * snapshot, and the part fields are copied even for plain items.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Items added to the bag as new entries (parts, each with its own UID).
    /// </summary>
    public class SCRoleItemAddHandler : HandlerBase
    {
        private packet.SCRoleItemAdd m_packet;

        public SCRoleItemAddHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleItemAdd();
            MessageHandler.Deserialize<packet.SCRoleItemAdd>(stream, m_packet);
        }

        public override void Process()
        {
            RoleItemData roleItem = Singleton<RoleItemData>.Instance;
            // The entries reuse SCRoleItemInfo.Item, so they carry the same fields as the login
            // bag snapshot.
            foreach (packet.SCRoleItemInfo.Item info in m_packet.Items)
            {
                ItemData data = new ItemData();
                data.ItemID = info.ID;
                data.Count = info.Count;
                data.Part.UID = info.UID;
                data.Part.StrengthLvl = info.StrengLvl;
                data.Part.RefitLvl = info.RefitLvl;
                data.Part.State = (EPartState)info.State;
                roleItem.AddItemData(data);
                // Each entry costs one config lookup, and only item type 1 reaches the part
                // screen.
                if (Singleton<Config.ConfigManager>.Instance.ItemConfig.GetInfo(data.ItemID).ItemType == 1)
                {
                    Singleton<UIManager>.Instance.PartUI.AddPartItems(data);
                }
            }
        }
    }
}
