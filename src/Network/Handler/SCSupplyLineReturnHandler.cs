/*
 * Delivers the result of a supply line attack. The packet's fields are read into locals, and the
 * fight UI always receives the rating, rewards and troop counts. Only a rating above zero records
 * the result in the supply data and tells the part UI which supply line was attacked.
 */
using System.Collections.Generic;
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCSupplyLineReturnHandler : HandlerBase
    {
        private SCSupplyLineReturn m_packet;

        public SCSupplyLineReturnHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSupplyLineReturn();
            MessageHandler.Deserialize<SCSupplyLineReturn>(stream, m_packet);
        }

        public override void Process()
        {
            uint SupplyLineID = m_packet.ID;
            uint assess = m_packet.Assess;
            uint exp = m_packet.Exp;
            uint prestige = m_packet.Prestige;
            List<uint> listItemIds = m_packet.ItemIDs;
            uint roleTroopCnt = m_packet.RoleTroopCnt;
            uint npcTroopCnt = m_packet.NpcTroopCnt;
            uint roleDestroyTroopCnt = m_packet.RoleDestroyTroopCnt;
            uint npcDestroyTroopCnt = m_packet.NpcDestroyTroopCnt;

            // An assess of 0 skips recording and only updates the fight UI. An assess of 3 also
            // stores the result for that supply line ID.
            if (assess > 0) {
                Singleton<Data.RoleSupplyData>.Instance.SetAttackResult(SupplyLineID, assess, false);
                Singleton<UILogic.UIManager>.Instance.PartUI.AttackSupplyResult(SupplyLineID);
            }
            Singleton<UILogic.UIManager>.Instance.FightUI.SetAttackSupplyResult(assess
                , exp, prestige, listItemIds, roleTroopCnt
                , npcTroopCnt, roleDestroyTroopCnt, npcDestroyTroopCnt);
        }
    }
}
