/*
 * Reacts to a guild instance reset broadcast without reading any packet field. It asks the server
 * for fresh instance info, but only while one of the three instance screens is shown.
 */
using System.IO;

using packet;
using Common;
using Config;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCBroLegionCpyResetHandler : HandlerBase
	{
		private SCBroLegionCpyReset m_packet = null;

		public SCBroLegionCpyResetHandler() : base() { }

		/// <summary>
		/// 反序列化
		/// </summary>
		public override void Deserialize(MemoryStream stream)
		{
			m_packet = new SCBroLegionCpyReset();

			MessageHandler.Deserialize<SCBroLegionCpyReset>(stream, m_packet);
		}

        /// <summary>
        /// 处理协议 
        /// </summary>
        public override void Process()
        {
            // If none of InstanceList, InstancePoints or InstancePointsDetaile is visible, no
            // request is sent and the stored data is left as it is.
            if (Singleton<UIManager>.Instance.IsShow(UIType.InstanceList)
                || Singleton<UIManager>.Instance.IsShow(UIType.InstancePoints)
                || Singleton<UIManager>.Instance.IsShow(UIType.InstancePointsDetaile))
            {
                Singleton<NetworkClient>.Instance.SendMsgGetLegionCpysInfo();
            }
        }
	}
}
