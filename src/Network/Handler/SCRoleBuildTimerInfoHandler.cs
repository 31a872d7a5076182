/*
 * Updates the timers of existing resource buildings from the server. Both the common and the
 * special lists are handled, each entry overwriting Id, state and timers of the record found by
 * its Index. The two resource-building screens are then refilled.
 */
using System;
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCRoleBuildTimerInfoHandler : HandlerBase 
    {
        private packet.SCRoleBuildTimerInfo m_packet;
        
        public SCRoleBuildTimerInfoHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRoleBuildTimerInfo ();
            MessageHandler.Deserialize<packet.SCRoleBuildTimerInfo> (stream, m_packet);
        }

        public override void Process () 
        {
            RoleResBuildData roleBuildData = Singleton<RoleResBuildData>.Instance;
            foreach(packet.SCRoleBuildTimerInfo.ResBuild build in m_packet.ComBuilds)
            {
                // The result is used directly, so each Index must already be stored. Entries
                // update existing records and never add new ones.
                BuildData buildData = roleBuildData.GetResBuildData(build.Index);
                buildData.Id = build.Id;
                // The wire state is cast straight to BuildState.
                buildData.State = (BuildState)build.State;
                buildData.AllTime = build.AllTime;
                buildData.SurplusTime = build.SurplusTime;
            }

            // Special buildings are updated the same way and in the same store.
            foreach(packet.SCRoleBuildTimerInfo.ResBuild build in m_packet.SpeBuilds)
            {
                BuildData buildData = roleBuildData.GetResBuildData(build.Index);
                buildData.Id = build.Id;
                buildData.State = (BuildState)build.State;
                buildData.SurplusTime = build.SurplusTime;
                buildData.AllTime = build.AllTime;
            }

            // The screens are refilled once, after both lists are applied.
            Singleton<UIManager>.Instance.RoleInfoUI.FillResBuildData();
            Singleton<UIManager>.Instance.ResBuildAreaUI.FillData();
        }
    }
}
