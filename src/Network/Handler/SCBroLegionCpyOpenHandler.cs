/*
 * Marks one guild instance point as open when the server broadcasts it, then refreshes the
 * instance list UI and that point in the points UI. An ID with no stored point data changes
 * nothing.
 */
using System.IO;

using packet;
using Common;
using Config;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionCpyOpenHandler : HandlerBase
	{
		private SCBroLegionCpyOpen m_packet = null;

		public SCBroLegionCpyOpenHandler() : base() { }

		public override void Deserialize(MemoryStream stream)
		{
			m_packet = new SCBroLegionCpyOpen();
			MessageHandler.Deserialize<SCBroLegionCpyOpen>(stream, m_packet);			
		}

        /// <summary>
        /// 处理协议 
        /// </summary>
        public override void Process()
        {
            GuildInstancePointsData pointData = Singleton<RoleGuildData>.Instance.InstanceData.GetPointsData(m_packet.ID);
            if (null != pointData)
            {
                // This handler only ever sets Open to true and never closes a point.
                pointData.Open = true;
                Singleton<UIManager>.Instance.InstanceListUI.InstanceDataChange();
                Singleton<UIManager>.Instance.InstancePointsUI.PointsDataChange(m_packet.ID);
            }
        }
	}
}
