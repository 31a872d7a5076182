/*
 * Applies troop attribute bonuses from the server. Each Addition sets a value in RoleTroopData for
 * one tank type and attribute type. The tank info UI refreshes its attributes once, after every
 * addition has been applied.
 */
using System.IO;
using Common;
using Data;
using UILogic;
using ProtoBuf;

namespace Network.Handler
{
    public class SCTroopsAddChangeHandler : HandlerBase
    {
        private packet.SCTroopsAddChange m_packet;

        public SCTroopsAddChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCTroopsAddChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            RoleTroopData roleTroop = Common.Singleton<RoleTroopData>.Instance;

            foreach (packet.SCTroopsAddChange.Addition addition in m_packet.Add)
            {
                roleTroop.SetAdditionData((ETankType)addition.TType, (AttrType)addition.AType, addition.Val);
            }

           Singleton<UIManager>.Instance.TankInfoUI.RefreshAttr();
        }
    }
}
