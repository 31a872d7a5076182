/*
 * Handles the reply to speeding up a troop action with an item. After Deserialize, Process on code
 * 0 shows the success tip, copies the new remaining time into the task record and refreshes both
 * troop-list screens. Any other code shows an error tip.
 */
using packet;
using System.IO;
using UILogic;
using Data;
using Config;

namespace Network.Handler
{
    public class SCActionQuickenByItemBackHandler : HandlerBase
    {
        SCActionQuickenByItemBack m_packet;
        
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActionQuickenByItemBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.SpeedSuccessTipsStr);

                PerformTaskData data = Common.Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_packet.Index);
                // If no record exists for the index, the time update and screen refresh are
                // skipped. The success tip has already been shown by then.
                if (data != null)
                {
                    data.SurplusTime = m_packet.SurplusTime;
                    Common.Singleton<UIManager>.Instance.EmbattleUI.ModifyPerformTaskItem(data);
                    Common.Singleton<UIManager>.Instance.MainUI.TroopProgressUI.ModifyPerformTaskItem(data);
                }
            }
            else
            {
                FlyTips.ShowErrorCode((MsgID.SCActionQuickenByItemBack), (uint)m_packet.Code);
            }
        }
    }
}
