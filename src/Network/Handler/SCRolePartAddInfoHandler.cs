/*
 * Rebuilds the per-tank-type part bonus table in RoleItemData from the login packet, then has the
 * part screen redraw its tank bonus view. Deserialize must run before Process.
 */
using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the attribute additions the equipped parts give, per tank type.
    /// </summary>
    public class SCRolePartAddInfoHandler : HandlerBase
    {
        private packet.SCRolePartAddInfo m_packet;

        public SCRolePartAddInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRolePartAddInfo();
            MessageHandler.Deserialize<packet.SCRolePartAddInfo>(stream, m_packet);
        }

        public override void Process()
        {
            Dictionary<uint, AdditionData> dic = Singleton<RoleItemData>.Instance.GetPartAdditionDataDic();
            // Clearing first means a tank type missing from the packet has no bonus left over from
            // an earlier snapshot.
            dic.Clear();
            foreach (packet.SCPartAddChange info in m_packet.Adds)
            {
                AdditionData data = new AdditionData();
                // The packet's tank type number is cast to ETankType as it stands.
                data.TType = (ETankType)info.TType;
                data.AddHp = info.AttrHp;
                data.AddAtk = info.AttrAttack;
                data.AddHit = info.AttrHit;
                data.AddDodge = info.AttrDodge;
                data.AddCrit = info.AttrCrit;
                data.AddArmour = info.AttrArmour;
                // The packet field AttrProtect is what fills AddDefense.
                data.AddDefense = info.AttrProtect;
                data.AddBreak = info.AttrBreak;
                // The key is the raw tank type number, and a repeated type keeps the last entry.
                dic[(uint)info.TType] = data;
            }
            // Runs after the loop, so the screen reads the complete, rebuilt table.
            Singleton<UIManager>.Instance.PartUI.FillTankAddInfo();
        }
    }
}
