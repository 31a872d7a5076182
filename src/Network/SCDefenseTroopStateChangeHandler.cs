/*
 * Applies a defense troop state change pushed by the server. Process looks up the perform-task
 * entry by ActIdx, maps PBDS_Wait to Standby and PBDS_Defense to Defend, and zeroes both timers.
 * It then passes that same object to the embattle UI and to the main UI's troop progress view.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCDefenseTroopStateChangeHandler : HandlerBase
        {
            private packet.SCDefenseTroopStateChange m_packet = null;

            public SCDefenseTroopStateChangeHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDefenseTroopStateChange();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                PerformTaskData peftData = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_packet.ActIdx);
                if (m_packet.State == packet.PBDefenseState.PBDS_Wait)
                {
                    peftData.State = TroopState.Standby;
                }
                else if (m_packet.State == packet.PBDefenseState.PBDS_Defense)
                {
                    peftData.State = TroopState.Defend;
                }
                // For any other state, State keeps its previous value, but both timers are still
                // cleared here.
                peftData.AllTime = 0;
                peftData.SurplusTime = 0;

                Singleton<UIManager>.Instance.EmbattleUI.ModifyPerformTaskItem(peftData);
                Singleton<UIManager>.Instance.MainUI.TroopProgressUI.ModifyPerformTaskItem(peftData);
            }
        }
    }
}
