/*
 * Rebuilds the tank data from the login snapshot. Process clears RoleTroopData and adds one
 * AdditionData per tank type record, copying its eight attribute bonuses. It then sets each troop
 * entry's count by troop type, ID and position. Last, if the current scene is the warehouse or the
 * base, the matching tank manager refreshes from the new data.
 */
using System.IO;
using Common;
using Data;
using packet;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the tanks (idle, defense slots, damaged) and the per tank type attribute
    /// additions.
    /// </summary>
    public class SCRoleTroopInfoHandler : HandlerBase
    {
        private packet.SCRoleTroopInfo m_packet;

        public SCRoleTroopInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleTroopInfo();
            MessageHandler.Deserialize<packet.SCRoleTroopInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleTroopData roleTroop = Singleton<RoleTroopData>.Instance;
            roleTroop.ClearTroopData();
            foreach (SCPartAddChange info in m_packet.Adds)
            {
                AdditionData data = new AdditionData();
                // ETankType is an alias of packet.PBTankType, so the cast carries the wire number
                // over unchanged.
                data.TType = (ETankType)info.TType;
                data.AddHp = info.AttrHp;
                data.AddAtk = info.AttrAttack;
                data.AddHit = info.AttrHit;
                data.AddDodge = info.AttrDodge;
                data.AddCrit = info.AttrCrit;
                data.AddArmour = info.AttrArmour;
                // The names differ between packet and data: AttrProtect feeds AddDefense, while
                // AttrArmour feeds AddArmour.
                data.AddDefense = info.AttrProtect;
                data.AddBreak = info.AttrBreak;
                roleTroop.GetAdditionDataList().Add(data);
            }
            foreach (SCRoleTroopInfo.Troop info in m_packet.Troops)
            {
                // TroopType is an alias of packet.SCTroopChange.TroopType, so the wire type maps
                // onto it number for number.
                roleTroop.SetTankCount((TroopType)info.Type, info.ID, info.Count, info.Pos);
            }

            // At login no scene is built yet; a reconnect finds the tank models of its scene.
            if (Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Warehouse)
            {
                Singleton<Logic.IdleTankManager>.Instance.RefreshByData();
            }
            if (Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
            {
                Singleton<Logic.DefenseTankManager>.Instance.RefreshByData();
            }
        }
    }
}
