/*
 * On success, builds a fresh list of member donations and hands it to the guild UI. On failure it
 * shows the error code. Deserialize must run first. The shared member list is left alone.
 */
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionMemsDonationBackHandler : HandlerBase
    {
        SCGetLegionMemsDonationBack m_packet;
        public SCGetLegionMemsDonationBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionMemsDonationBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionMemsDonationBack.ErrorCode.Success)
            {
                // A new list of GuildMemberData is used, so the cached member list is not changed.
                List<Data.GuildMemberData> list = new List<Data.GuildMemberData>();
                foreach (PBMemberDonationInfo info in m_packet.List)
                {
                    Data.GuildMemberData data = new Data.GuildMemberData();
                    data.ID = info.ID;
                    data.Name = info.Name.UTF8ToStr();
                    data.Lvl = info.Level;
                    // Pos is cast to uint to fill Position.
                    data.Position = (uint)info.Pos;
                    // The donation amount is stored in WeekContribute, so the UI reads it from
                    // that field.
                    data.WeekContribute = info.Donation;
                    list.Add(data);
                }
                UILogic.UIManager.Instance.GuildUI.AskDonationListSuccess(list);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionMemsDonationBack, (uint)m_packet.Code);
            }
        }
    }
}
