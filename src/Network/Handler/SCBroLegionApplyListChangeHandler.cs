/*
 * Keeps the guild applicant list in step with broadcasts. When IsAdd is true, a GuildApplierData
 * is built from the packet's applier and added; when it is false, the applier is removed by ID.
 * Each branch changes RoleGuildData first and the guild UI second.
 */
using System.IO;

using packet;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCBroLegionApplyListChangeHandler : HandlerBase
    {
        private SCBroLegionApplyListChange m_packet = null;
        public SCBroLegionApplyListChangeHandler() : base() { ;}

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionApplyListChange();
            MessageHandler.Deserialize<SCBroLegionApplyListChange>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.IsAdd)
            { // 申请者加入
                // Lvl and Power come from the packet's Level and Fight fields, and the name is
                // decoded from UTF-8.
                GuildApplierData applierDat = new GuildApplierData();
                applierDat.ID = m_packet.Applier.ID;
                applierDat.Name = ConvertEx.UTF8ToStr(m_packet.Applier.Name);
                applierDat.Lvl = m_packet.Applier.Level;
                applierDat.Power = m_packet.Applier.Fight;

                Singleton<RoleGuildData>.Instance.AddApplierData(applierDat);

                // On add the whole applier list is refilled, while removal drops only the one item
                // with that ID.
                Singleton<UIManager>.Instance.GuildUI.FillApplierData();
            }
            else
            { // 申请者离开
                Singleton<RoleGuildData>.Instance.RemoveApplierData(m_packet.Applier.ID);
                Singleton<UIManager>.Instance.GuildUI.RemoveApplierItem(m_packet.Applier.ID);
            }
        }
    }
}
