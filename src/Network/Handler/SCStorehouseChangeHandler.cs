/*
 * Applies a change to the depot's protected storage. The packet's Storehouse value is written to
 * the role's resource data as DepotProtect, and only after that is the depot UI told it changed.
 */
using System.IO;
using Network;
using packet;
using Common;
using Data;
using Logic;
using Scene;
using UILogic;
using Config;

namespace Network.Handler
{
    public class SCStorehouseChangeHandler : HandlerBase
    {
        private SCStorehouseChange m_packet;

        public SCStorehouseChangeHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCStorehouseChange();
            MessageHandler.Deserialize<SCStorehouseChange>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleResData>.Instance.DepotProtect = m_packet.Storehouse;
            Singleton<UIManager>.Instance.DepotStoreUI.DepotProtectChanged();
        }
    }
}
