/*
 * Drops a pending legion application when the server sends a refusal. The ID in the packet is
 * removed from RoleApplyGuildData, then the same ID is passed to the create-guild UI's
 * SetCancelApplyState. The data store is updated before the UI.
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
    public class SCLegionRefuseHandler : HandlerBase
    {
        private packet.SCLegionRefuse m_packet;

        public SCLegionRefuseHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionRefuse();
            MessageHandler.Deserialize<packet.SCLegionRefuse>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleApplyGuildData>.Instance.RemoveApplyData(m_packet.ID);
            Singleton<UIManager>.Instance.CreateGuildUI.SetCancelApplyState(m_packet.ID);
        }
    }
}
