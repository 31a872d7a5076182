/*
 * Turns a checkpoint battle result from the server into client state and the fight result screen.
 * Deserialize must run before Process, because Process reads m_packet, which stays null until
 * Deserialize fills it. Process copies the scalar fields and folds the Items and Tanks lists into
 * ID-to-count dictionaries. It records the assessment in RoleCheckpointData, then reads back that
 * checkpoint's points value to refresh the points UI, and finally hands everything to the fight
 * UI.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCCheckpointResultHandler : HandlerBase
        {
            private packet.SCCheckpointResult m_packet = null;

            public SCCheckpointResultHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCCheckpointResult();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                uint checkpointID = m_packet.CheckpointID;
                uint assess = m_packet.Assess;
                uint exp = m_packet.Exp;
                uint prestige = m_packet.Prestige;
                uint roleTroopCnt = m_packet.RoleTroopCnt;
                uint npcTroopCnt = m_packet.NpcTroopCnt;
                uint roleDestroyTroopCnt = m_packet.RoleDestroyTroopCnt;
                uint npcDestroyTroopCnt = m_packet.NpcDestroyTroopCnt;

                // Dictionary.Add throws on a repeated ID, so each ID in Items and Tanks is
                // expected only once. An empty list yields an empty dictionary.
                Dictionary<uint, uint> itemDic = new Dictionary<uint, uint>();
                foreach (var item in m_packet.Items)
                {
                    itemDic.Add(item.ID, item.Count);
                }

                Dictionary<uint, uint> tankDic = new Dictionary<uint, uint>();
                foreach (var item in m_packet.Tanks)
                {
                    tankDic.Add(item.ID, item.Count);
                }

                Singleton<RoleCheckpointData>.Instance.SetMinPointsAssess(checkpointID, assess);
                uint curPoints = Singleton<RoleCheckpointData>.Instance.GetPointsID(checkpointID);
                Singleton<UIManager>.Instance.PointsUI.SetPointsSumStar(curPoints);
                Singleton<UIManager>.Instance.FightUI.SetAttackPointsResult(assess, exp, prestige, itemDic, tankDic,
                    roleTroopCnt, npcTroopCnt, roleDestroyTroopCnt, npcDestroyTroopCnt);
            }
        }
    }
}
