/*
 * Syncs the role's boss war status from the server. Process stores the state and its end time in
 * BossWarData, then updates the boss war UI's state, total damage, attack count, cooldown and
 * killer name. It also passes the ExLvl value to the buff popup and rebuilds the saved troop list.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;
using System.Collections.Generic;

namespace Network
{
    namespace Handler
    {
        public class SCGetBossRoleInfoBackHandler : HandlerBase
        {
            private packet.SCGetBossRoleInfoBack m_packet = null;

            public SCGetBossRoleInfoBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCGetBossRoleInfoBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<BossWarData>.Instance.SetStateAndTime((BossWarState)m_packet.State, m_packet.StateEndTime);
                Singleton<UIManager>.Instance.BossWarUI.ActivityStateChange((BossWarState)m_packet.State);
                Singleton<UIManager>.Instance.BossWarUI.SyncHurtResult(m_packet.TotalHurt, m_packet.AtkCnt, m_packet.CD);

                Singleton<UIManager>.Instance.BossWarUI.SyncKillerName(ConvertEx.UTF8ToStr(m_packet.Killer));
                Singleton<PopupManager>.Instance.BossWarUpBuffPopup.SyncBuffData(m_packet.ExLvl);

                // The list returned by BossWarData is cleared and refilled, so afterward it holds
                // only this packet's troops. Entries whose ID is 0 are skipped.
                List<TroopData> list = Singleton<BossWarData>.Instance.GetSavedTroopList();
                list.Clear();
                foreach (var item in m_packet.TroopInfo)
                {
                    if (item.ID == 0)
                        continue;

                    TroopData troop = new TroopData();
                    troop.Pos = item.Pos;
                    troop.ID = item.ID;
                    troop.Count = item.Count;
                    list.Add(troop);
                }
            }
        }
    }
}
