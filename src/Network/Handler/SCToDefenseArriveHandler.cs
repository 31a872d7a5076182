/*
 * Marks a troop as arrived at defense. Process fetches the perform-task entry by ActIdx and sets
 * it to Standby with zero full and remaining time. It then updates both the embattle UI and the
 * main screen troop progress list with the same entry.
 */
using System.IO;
using Network;
using packet;
using Data;
using Common;
using Logic;
using Scene;
using UILogic;

namespace Network.Handler
{
    public class SCToDefenseArriveHandler : HandlerBase
    {
        private SCToDefenseArrive m_packet;

        public SCToDefenseArriveHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCToDefenseArrive();
            MessageHandler.Deserialize<SCToDefenseArrive>(stream, m_packet);
        }

        public override void Process()
        {
            PerformTaskData performTaskData = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_packet.ActIdx);
            performTaskData.State = TroopState.Standby;
            // Both times are zeroed, so neither UI shows time left for this entry.
            performTaskData.AllTime = 0;
            performTaskData.SurplusTime = 0;

            Singleton<UIManager>.Instance.EmbattleUI.ModifyPerformTaskItem(performTaskData);
            Singleton<UIManager>.Instance.MainUI.TroopProgressUI.ModifyPerformTaskItem(performTaskData);
        }
    }
}
