using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the bag: items, chips and parts (a part is one item with its own UID).
    /// </summary>
    public class SCRoleItemInfoHandler : HandlerBase
    {
        private packet.SCRoleItemInfo m_packet;

        public SCRoleItemInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleItemInfo();
            MessageHandler.Deserialize<packet.SCRoleItemInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleItemData roleItem = Singleton<RoleItemData>.Instance;
            // Only the items are replaced; the part additions come with SCRolePartAddInfo.
            roleItem.GetItemDataList().Clear();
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
            }
            // Both fills add rows; after a reconnect the depot and the bag keep the rows they have.
            if (!Singleton<ReconnectServer>.Instance.ReconnectState)
            {
                Singleton<UIManager>.Instance.PartUI.FillData();
                Singleton<UIManager>.Instance.GoodsUI.FillBagData();
            }
            // The skill tab was filled from SCRoleSkillsInfo, which comes before the items.
            Singleton<UIManager>.Instance.RoleInfoUI.SkillBookCountChange();
        }
    }
}
