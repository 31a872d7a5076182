/*
 * On success, turns the legion gem reply into a map from index to count and passes it, with the
 * donation value, to the guild shop UI. On failure it shows the error code. Deserialize must run
 * first.
 */
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionGemInfoBackHandler : HandlerBase
    {
        SCGetLegionGemInfoBack m_packet;
        public SCGetLegionGemInfoBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionGemInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionGemInfoBack.ErrorCode.Success)
            {
                // The map is keyed by Idx. Dictionary.Add throws ArgumentException if the same Idx
                // appears twice in Items.
                Dictionary<uint, uint> items = new Dictionary<uint, uint>();
                foreach (SCGetLegionGemInfoBack.ItemParam info in m_packet.Items)
                {
                    items.Add(info.Idx, info.Cnt);
                }
                // Donation is passed as is, next to the new map.
                UILogic.UIManager.Instance.GuildShopUI.FillGemData(m_packet.Donation, items);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionGemInfoBack, (uint)m_packet.Code);
            }
        }
    }
}
