/*
 * Updates one perform-task entry when the server changes the state of a legion-fight action. The
 * entry is found in RolePerformTaskData by ActIdx and its timers are zeroed. Both the embattle UI
 * and the main UI's troop progress list are then refreshed with it.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using packet;

namespace Network.Handler
{
    public class SCLegionFightActStateChangeHandler : HandlerBase
    {
        private packet.SCLegionFightActStateChange m_packet;

        public SCLegionFightActStateChangeHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionFightActStateChange();
            MessageHandler.Deserialize<packet.SCLegionFightActStateChange>(stream, m_packet);
        }

        public override void Process()
        {
            PerformTaskData data = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_packet.ActIdx);
            // Only a State of 5 changes the entry's TroopState; for any other value the state is
            // left as it was, though the timers are still cleared.
            if (m_packet.State == 5)
            {
                data.State = TroopState.LegionFightDefend;
            }
            data.AllTime = 0;
            data.SurplusTime = 0;
            Singleton<UIManager>.Instance.EmbattleUI.ModifyPerformTaskItem(data);
            Singleton<UIManager>.Instance.MainUI.TroopProgressUI.ModifyPerformTaskItem(data);
        }
    }
}
