/*
 * Handles the defender data of a legion fight point in one of two ways, chosen by the screen now
 * showing. On the embattle screen it passes only the first defender's troops to that screen and
 * hides the wait popup. Otherwise it stores the point's owner, occupier, score and every defender
 * with their troops in the army war data. Then it refreshes the point detail UI. Deserialize must
 * run first.
 */
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionFightPointDefsBackHandler : HandlerBase
    {
        SCGetLegionFightPointDefsBack m_packet;
        public SCGetLegionFightPointDefsBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionFightPointDefsBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The current UI type, not anything in the packet, chooses the branch.
            if (UILogic.UIManager.Instance.CurrentUIType == UILogic.UIType.NewEmbattle)
            {
                List<Data.TroopData> troopList = new List<Data.TroopData>();
                // Only Def[0] is used here. With no defenders, an empty list is still passed, so
                // the screen gets cleared data.
                if (m_packet.Def.Count > 0)
                {
                    foreach (SCGetLegionFightPointDefsBack.TroopParam troop in m_packet.Def[0].Troops)
                    {
                        Data.TroopData data = new Data.TroopData();
                        data.Pos = troop.Pos;
                        data.ID = troop.ID;
                        data.Count = troop.Count;
                        troopList.Add(data);
                    }

                }
                UILogic.UIManager.Instance.NewEmbattleUI.FillDefenserTroopData(troopList);
                // The wait popup is hidden only in this branch.
                UILogic.PopupManager.Instance.HidePopup(UILogic.PopupType.Wait);
            }
            else
            {
                // Names arrive as UTF-8 bytes. Score is cast to int.
                Data.ArmyWarData.Instance.PointOwnerName = m_packet.OwnerName.UTF8ToStr();
                Data.ArmyWarData.Instance.PointOccupierName = m_packet.OccuptName.UTF8ToStr();
                Data.ArmyWarData.Instance.PointScore = (int)m_packet.Score;
                List<Data.PointDefenceData> list = Data.ArmyWarData.Instance.GetDefenceDataList();
                // The shared defence list is cleared and refilled in place.
                list.Clear();
                for (int i = 0; i < m_packet.Def.Count; i++)
                {
                    SCGetLegionFightPointDefsBack.DefParam def = m_packet.Def[i];
                    Data.PointDefenceData data = new Data.PointDefenceData();
                    data.RoleName = def.Name.UTF8ToStr();
                    data.LogionName = def.LegionName.UTF8ToStr();
                    data.TroopsPower = def.Fight;
                    // Each defender gets its own TroopList, filled in the packet's order.
                    for (int j = 0; j < def.Troops.Count; j++)
                    {
                        SCGetLegionFightPointDefsBack.TroopParam troop = def.Troops[j];
                        Data.TroopData troopData = new Data.TroopData();
                        troopData.Pos = troop.Pos;
                        troopData.ID = troop.ID;
                        troopData.Count = troop.Count;

                        data.TroopList.Add(troopData);
                    }

                    list.Add(data);
                }
                UILogic.UIManager.Instance.ArmyWarPointDetailUI.FillDefenceData();
            }
        }
    }
}
