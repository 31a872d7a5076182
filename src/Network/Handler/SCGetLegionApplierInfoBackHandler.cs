/*
 * Replaces the cached list of legion applicants with the one the server sent, then tells the guild
 * UI. On failure it shows the error code instead. Deserialize must run before Process.
 */
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionApplierInfoBackHandler : HandlerBase
    {
        SCGetLegionApplierInfoBack m_packet;
        public SCGetLegionApplierInfoBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionApplierInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionApplierInfoBack.ErrorCode.SUCCESS)
            {
                // The shared list from RoleGuildData is cleared and refilled in place. Anyone
                // holding this list sees the new applicants, and a packet with no applicants
                // leaves it empty.
                List<Data.GuildApplierData> list = Data.RoleGuildData.Instance.GetApplierList();
                list.Clear();
                foreach (PBApplierInfo info in m_packet.ApplierList)
                {
                    Data.GuildApplierData data = new Data.GuildApplierData();
                    data.ID = info.ID;
                    // Names arrive as UTF-8 bytes and are decoded to strings.
                    data.Name = info.Name.UTF8ToStr();
                    data.Lvl = info.Level;
                    data.Power = info.Fight;
                    list.Add(data);
                }
                UILogic.UIManager.Instance.GuildUI.AskApplierListSuccess();
            }
            else
            {
                // On failure the cached list is left as it was.
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionApplierInfoBack, (uint)m_packet.Code);
            }
        }
    }
}
