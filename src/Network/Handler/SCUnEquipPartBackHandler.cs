/*
 * Handles the reply to unequipping a part. A nonzero code shows this message's error tip and
 * stops. Otherwise the part with the packet's UID is set to Idle in RoleItemData, and the part
 * info popup is told the unequip succeeded.
 */
using System.IO;
using Common;
using Data;
using LuaScript;
using ProtoBuf;
using UILogic;

namespace Network.Handler
{
    public class SCUnEquipPartBackHandler : HandlerBase
    {
        private packet.SCUnEquipPartBack m_packet;

        public SCUnEquipPartBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCUnEquipPartBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code != 0)
            {
                FlyTips.ShowErrorCode(MsgID.SCUnEquipPartBack, (uint)m_packet.Code);
                return;
            }

            Singleton<RoleItemData>.Instance.ModifyPartState(m_packet.UID, EPartState.Idle);

            Singleton<PopupManager>.Instance.PartInfoPopup.UnEquipPartSuccess(m_packet.UID);
        }
    }
}
