/*
 * Sets the HP of one guild instance point, looked up by the packet's ID, to the packet's Rate and
 * refreshes that point in the instance points UI. An unknown ID is ignored.
 */
using System.IO;

using packet;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
	public class SCBroLegionCpyHpChangeHandler : HandlerBase
	{
		private SCBroLegionCpyHpChange m_packet = null;
		public SCBroLegionCpyHpChangeHandler() : base() { }

		public override void Deserialize(MemoryStream stream)
		{
			m_packet = new SCBroLegionCpyHpChange();
			MessageHandler.Deserialize<SCBroLegionCpyHpChange>(stream, m_packet);
		}

        public override void Process()
        {
            GuildInstancePointsData pointData = Singleton<RoleGuildData>.Instance.InstanceData.GetPointsData(m_packet.ID);
            if (null != pointData)
            {
                // HP takes Rate unchanged, with no scaling here.
                pointData.HP = m_packet.Rate;
                Singleton<UIManager>.Instance.InstancePointsUI.PointsDataChange(m_packet.ID);
            }
        }
	}
}
