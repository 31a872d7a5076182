/*
 * Syncs building timer states from the server into the existing build data dictionary, then
 * refreshes the command center, science center and role info panels and the help UI's command
 * center event; in the base scene the buildings are redrawn from that data.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using packet;
using Common;
using Config;
using Data;
using Logic;
using Scene;
using UILogic;
 
namespace Network.Handler
{
    public class SCBuildingTimerInfoHandler : HandlerBase
    {
        private SCBuildingTimerInfo m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuildingTimerInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            Dictionary<uint, BuildData> dic = Singleton<RoleBuildsData>.Instance.GetBuildDataDic();
            foreach (SCBuildingTimerInfo.Build info in m_packet.Builds)
            {
                // Entries whose Index has no local BuildData are skipped, not added, so the packet
                // only updates known buildings.
                if (dic.ContainsKey(info.Index))
                {
                    dic[info.Index].State = (BuildState)info.State;
                    dic[info.Index].AllTime = info.AllTime;
                    dic[info.Index].SurplusTime = info.SurplusTime;
                }
            }
            // Panels are refreshed once, after the whole list has been applied.
            Singleton<UIManager>.Instance.CmdCenterUI.FillBuildData();
            Singleton<UIManager>.Instance.ScienceCenterUI.FillBuildData();
            Singleton<UIManager>.Instance.RoleInfoUI.FillBuildData();
            Singleton<UIManager>.Instance.HelpUI.SetCmdCenterLvlUpEvent();

            if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base) // 是否在基地场景
            {
                Singleton<BaseBuildingManager>.Instance.RefreshByData();
            }
        }
    }
}
