/*
 * Applies a fighting capacity update. It saves the old value, stores the new Fight on RoleBaseData
 * and refreshes the main and role info power displays. When IsShowChange is true, a popup shows
 * the signed difference.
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
        public class SCFightingChangeHandler : HandlerBase
        {
            private packet.SCFightingChange m_packet = null;

            public SCFightingChangeHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCFightingChange();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                ulong fightingCapacain = Singleton<RoleBaseData>.Instance.FightingCapacity;
                Singleton<RoleBaseData>.Instance.FightingCapacity = m_packet.Fight;
                Singleton<UIManager>.Instance.MainUI.PowerChange();
                Singleton<UIManager>.Instance.RoleInfoUI.PowerChange();

                if (m_packet.IsShowChange == true)
                {   // 显示变化的数值
                    // In an unchecked context, a drop from 1500 to 1200 wraps the ulong
                    // difference, and the int cast keeps its low 32 bits, giving -300.
                    Singleton<PopupManager>.Instance.NumChangePopup.ShowFightingChange((int)(m_packet.Fight - fightingCapacain));
                }
            }
        }
    }
}
