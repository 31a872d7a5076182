/*
 * Applies the result of strengthening a part. The UI gets the result first, whether it succeeded
 * or not. On success, a sound plays and the role's item list is scanned for the item whose part
 * UID matches. That item's strength level is updated, the tank info UI refreshes that part, and
 * the method returns at the first match.
 */
using System.Collections.Generic;
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCStrengPartResultHandler : HandlerBase
    {
        private SCStrengPartResult m_packet;

        public SCStrengPartResultHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCStrengPartResult();
            MessageHandler.Deserialize<SCStrengPartResult>(stream, m_packet);
        }

        public override void Process()
        {
            uint uID = m_packet.UID;
            uint strengthLvl = m_packet.StrengLvl;
            Singleton<UILogic.UIManager>.Instance.PartStrengthenUI.StrengthBack(m_packet.IsSuccess, uID, strengthLvl);
            if (m_packet.IsSuccess) {
                Singleton<SoundManager>.Instance.PlayPromote();
                List<Data.ItemData> listDatas = Singleton<Data.RoleItemData>.Instance.GetItemDataList();
                foreach (Data.ItemData item in listDatas) {
                    if (uID == item.Part.UID) {
                        item.Part.StrengthLvl = strengthLvl;

                        Singleton<UILogic.UIManager>.Instance.TankInfoUI.RefreshTankPartInfo(uID);
                        return;
                    }
                }
                // Reached only when success was reported but no item in the list has a matching
                // part UID. The problem is logged, not thrown.
                Output.Error(string.Format("SCStrengPartResultHandler.Process(), uID={0} is error", uID));
            }
        }
    }
}
