/*
 * Marks one guild instance point, found by the packet's ID, as complete, then refreshes both the
 * instance list UI and that point's entry. An unknown ID leaves data and UI untouched.
 */
using System.IO;

using packet;
using Common;
using Config;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionCpyOverHandler : HandlerBase
	{
		private SCBroLegionCpyOver m_packet = null;

		public SCBroLegionCpyOverHandler() : base() { }

		public override void Deserialize(MemoryStream stream)
		{
			m_packet = new SCBroLegionCpyOver();
			MessageHandler.Deserialize<SCBroLegionCpyOver>(stream, m_packet);
		}
		
        public override void Process()
        {
            GuildInstancePointsData pointData = Singleton<RoleGuildData>.Instance.InstanceData.GetPointsData(m_packet.ID);
            if (null != pointData)
            {
                // The flag is followed by the same two UI refreshes as in the open broadcast
                // handler.
                pointData.Complete = true;
                Singleton<UIManager>.Instance.InstanceListUI.InstanceDataChange();
                Singleton<UIManager>.Instance.InstancePointsUI.PointsDataChange(m_packet.ID);
            }
        }
	}
}
