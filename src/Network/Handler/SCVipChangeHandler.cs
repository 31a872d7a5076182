/*
 * Stores the new VIP level in RoleBaseData and then dispatches the VIP level changed event, so
 * listeners run after the level is already stored.
 */
using System.IO;
using Common;
using Data;
using LuaScript;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCVipChangeHandler : HandlerBase
    {
        private packet.SCVipChange m_packet;

        public SCVipChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCVipChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<RoleBaseData>.Instance.VIP = m_packet.VipLvl;
            Singleton<UILogic.EventManager>.Instance.DispatchVIPLvlChanged();
        }
    }
}
