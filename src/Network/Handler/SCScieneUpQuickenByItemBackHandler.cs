/*
 * Handles the reply to speeding up a science upgrade with an item. On success, Process shows the
 * configured speed-up tip and builds a partial queue entry holding only the ID and the new
 * remaining time. It writes that entry into the role's queue data and passes it to the science
 * center UI. Otherwise it shows an error tip.
 */
using System.IO;
using Network;
using packet;
using Common;
using Config;
using Data;

namespace Network.Handler
{
    public class SCScieneUpQuickenByItemBackHandler : HandlerBase
    {
        private SCScieneUpQuickenByItemBack m_packet;

        public SCScieneUpQuickenByItemBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCScieneUpQuickenByItemBack();
            MessageHandler.Deserialize<SCScieneUpQuickenByItemBack>(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCScieneUpQuickenByItemBack.Operation.OPERATION_SUCCESS) {
                SingleInfo infoSingle = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                UILogic.FlyTips.ShowSingle(infoSingle.SpeedSuccessTipsStr);

                // Only Id and SurplusTime are filled, so AllTime and State keep their defaults in
                // this object.
                ScienceQueueData data = new ScienceQueueData();
                data.Id = m_packet.ID;
                data.SurplusTime = m_packet.SurplusTime;
                Singleton<RoleQueuesData>.Instance.UpdateScienceData(data);
                Singleton<UILogic.UIManager>.Instance.ScienceCenterUI.ScienceUpBack(data);
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCScieneUpQuickenByItemBack, (uint)m_packet.Code);
            }
        }
    }
}
