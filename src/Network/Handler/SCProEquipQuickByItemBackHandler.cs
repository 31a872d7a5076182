/*
 * Handles the reply to speeding up equipment production with an item. On success it shows the
 * configured success tip and finds the queue entry whose Id matches the packet's Index. It sets
 * that entry's remaining time and refreshes the item in the device workshop UI. Failure shows an
 * error tip.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Config;
using Data;
using packet;
using UILogic;

namespace Network.Handler
{
    public class SCProEquipQuickByItemBackHandler : HandlerBase
    {
        private SCProEquipQuickByItemBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCProEquipQuickByItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.SpeedSuccessTipsStr);

                List<QueueData> list = Singleton<RoleQueuesData>.Instance.GetCreatePropList();
                foreach (QueueData data in list)
                {
                    // Only the first matching entry is updated, and the method then returns at
                    // once. If no entry matches, the success tip has still been shown but nothing
                    // else changes.
                    if (data.Id == m_packet.Index)
                    {
                        // Only SurplusTime changes; AllTime keeps its old value.
                        data.SurplusTime = m_packet.SurplusTime;

                        Singleton<UIManager>.Instance.DeviceWorkshopUI.UpdateProductionItem(data);

                        return;
                    }
                }
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCProEquipQuickByItemBack, (uint)m_packet.Code);
            }
        }
    }
}
