/*
 * Applies a tank count change for one troop type. The count is always written to the role troop
 * data first. The produce-tanks UI is then told for every type except Repair. A switch routes the
 * change to the matching view: repairs to the embattle UI, idle tanks to the idle manager in the
 * Warehouse scene only, and defense tanks to the defense manager in the Base scene only.
 */
using System;
using System.IO;
using Network;
using packet;
using Data;
using Common;
using Scene;
using Logic;
using UILogic;

namespace Network.Handler
{
    public class SCTroopChangeHandler : HandlerBase
    {
        private SCTroopChange m_packet;

        public SCTroopChangeHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCTroopChange();
            MessageHandler.Deserialize<SCTroopChange>(stream, m_packet);
        }

        public override void Process()
        {
            TroopType type = (TroopType)m_packet.Type;
            uint typeID = m_packet.ID;
            uint count = m_packet.Count;
            uint pos = m_packet.Pos;

            Singleton<RoleTroopData>.Instance.SetTankCount(type, typeID, count, pos);

            if (type != TroopType.Repair) {
                Singleton<UIManager>.Instance.ProduceTanksUI.TankCountChanged(typeID);
            }

            switch (type) {
                case TroopType.Repair:
                    Singleton<UIManager>.Instance.EmbattleUI.NeedRepairTankChange(typeID, count);
                    break;
                case TroopType.Idle:
                    // Outside the Warehouse scene only the stored data changes, and the idle tank
                    // manager is not called.
                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Warehouse) {
                        Singleton<IdleTankManager>.Instance.SetTankCount(typeID, count);
                    }
                    break;
                case TroopType.Defense:
                    if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base) {
                        Singleton<DefenseTankManager>.Instance.SetTankCount(pos, typeID, count);
                    }
                    break;
                default:
                    // Any other type value is logged, after the data and the produce UI have
                    // already been updated above.
                    Output.Error(string.Format("SCTroopChangeHandler.Process(), type={0} is error", (uint)type));
                    break;
            }
        }
    }
}
