/*
 * Applies an energy update pushed by the server. It stores the new Energy and its RTime value on
 * RoleBaseData, then has the main UI and the role info UI refresh their energy display. The data
 * is written before the UI calls, so both refreshes can read the updated values.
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
        public class SCEnergyChangeHandler : HandlerBase
        {
            private packet.SCEnergyChange m_packet = null;

            public SCEnergyChangeHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCEnergyChange();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                RoleBaseData rdd = Singleton<RoleBaseData>.Instance;
                rdd.Energy = m_packet.Energy;
                rdd.EnergyRTime = m_packet.RTime;

                Singleton<UIManager>.Instance.MainUI.EnergyChange();
                Singleton<UIManager>.Instance.RoleInfoUI.EnergyChange();
            }
        }
    }
}
