/*
 * Handles the reply to sending troops to plunder a map cell. On success it shows a departure tip
 * and builds a PerformTaskData with its troops for the outgoing march. It then stores that task in
 * the role's task data, adds it to the embattle and troop progress UIs, and saves troop setups
 * locally. On failure it shows an error tip. In both cases it then shows the main UI and hides the
 * wait popup.
 */
using ClientServerCommon;
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Config;
using Data;
using Network;
using packet;
using Scene;
using Constants;
using Utility;
using Config;
using Logic;
using UnityEngine;
using Protocol;
using UI;
using Model;
using DataTable;
using lx;

namespace Network.Handler
{
    public class SCPlunderBackHandler : HandlerBase
    {
        SCPlunderBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPlunderBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                SingleInfo Singleinfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                string info = Singleinfo.troopLeaveTips;
                // Coordinates are shown one-based: packet X 4 and Y 9 appear as 5 and 10 in the
                // tip.
                UILogic.FlyTips.ShowSingle(string.Format(info, m_packet.X + 1, m_packet.Y + 1));

                PerformTaskData data = new PerformTaskData();
                data.Index = m_packet.Index;
                data.State = TroopState.Go;

                string objName = ConvertEx.UTF8ToStr(m_packet.Name, 0, m_packet.Name.Length);
                uint x = m_packet.X + 1;
                uint y = m_packet.Y + 1;
                // The cell ID uses the raw zero-based coordinates, unlike the displayed text.
                data.CellID = WorldMap.GetCellID(m_packet.X, m_packet.Y);
                // For example, name "Mine", level 3, X 4 and Y 9 give "Mine Lv.3(5,10)".
                data.Info = objName + " Lv." + m_packet.Lvl + "(" + x + "," + y + ")";
                // A new march starts with its remaining time equal to its full time.
                data.AllTime = m_packet.Time;
                data.SurplusTime = m_packet.Time;
                data.Res = 0;
                data.ResID = 0;
                data.Load = m_packet.Load; //资源

                List<TroopData> Troops = data.GetTroopDataList();
                TroopData tData;
                // Each troop in the packet becomes a TroopData holding its position, ID and count.
                foreach (packet.SCPlunderBack.Troop scTroopInfo in m_packet.Troops)
                {
                    tData = new TroopData();
                    tData.Pos = scTroopInfo.Pos;
                    tData.ID = scTroopInfo.ID;
                    tData.Count = scTroopInfo.Count;
                    Troops.Add(tData);
                }

                Singleton<RolePerformTaskData>.Instance.AddPerformTaskData(data);
                Singleton<UILogic.UIManager>.Instance.EmbattleUI.AddPerformTaskItem(data);
                Singleton<UILogic.UIManager>.Instance.MainUI.TroopProgressUI.AddPerformTaskItem(data);
                UILogic.SaveEmbattle.Instance.SaveTroopsDataToLocal();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCPlunderBack, (uint)m_packet.Code);
            }

            // These two calls run for success and failure alike, so the wait popup is hidden after
            // either reply.
            UILogic.UIManager.Instance.ShowUI(UILogic.UIType.Main);
            Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
        }
    }
}
