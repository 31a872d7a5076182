/*
 * Stores new part attribute bonuses for one tank type and passes the updated record to the part
 * UI.
 */
using System.IO;
using Common;
using Data;
using packet;
using UI;
using UILogic;

namespace Network.Handler
{
    public class SCPartAddChangeHandler : HandlerBase
    {
        private SCPartAddChange m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPartAddChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // TType selects which stored addition record is used. Each of the eight bonus fields
            // below is overwritten from the packet.
            AdditionData data = Singleton<RoleItemData>.Instance.GetPartAdditionData((uint)m_packet.TType);

            data.AddHp = m_packet.AttrHp;
            data.AddAtk = m_packet.AttrAttack;
            data.AddHit = m_packet.AttrHit;
            data.AddDodge = m_packet.AttrDodge;
            data.AddCrit = m_packet.AttrCrit;
            data.AddArmour = m_packet.AttrArmour;
            // The names do not match one-to-one: the packet's protect value goes to AddDefense,
            // and its attack value goes to AddAtk.
            data.AddDefense = m_packet.AttrProtect;
            data.AddBreak = m_packet.AttrBreak;

            Singleton<UIManager>.Instance.PartUI.TankAddChange(data);
        }
    }
}
