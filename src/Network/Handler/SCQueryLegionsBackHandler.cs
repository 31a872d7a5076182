/*
 * Turns the server's list of legions into GuildItemInfo rows and hands them to the relevant guild
 * screen. Deserialize fills m_packet from the stream and Process reads it, so Deserialize must run
 * first on the same instance.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;
using System.Collections.Generic;

namespace Network.Handler
{
    public class SCQueryLegionsBackHandler : HandlerBase 
    {
        /// <summary>
        /// Holds the decoded reply between Deserialize and Process; it stays null until Deserialize
        /// runs.
        /// </summary>
        private packet.SCQueryLegionsBack m_packet;
        
        public SCQueryLegionsBackHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCQueryLegionsBack ();
            MessageHandler.Deserialize<packet.SCQueryLegionsBack> (stream, m_packet);
        }

        public override void Process () 
        {
            List<GuildItemInfo> guildInfoList = new List<GuildItemInfo>();
            foreach(packet.PBLegionInfo info in m_packet.List)
            {
                GuildItemInfo guildItemInfo = new GuildItemInfo();
                guildItemInfo.GuildID = info.ID;
                guildItemInfo.Ranking = info.Ranking;
                // The name arrives as UTF-8 bytes and is turned into a string.
                guildItemInfo.GuildName = ConvertEx.UTF8ToStr(info.Name);
                guildItemInfo.MemberCount = info.MemCount;
                guildItemInfo.Power = info.Fight;
                guildItemInfo.GuildLv = info.Level;
                guildInfoList.Add(guildItemInfo);
            }
            
            // Players already in a guild get the results in GuildUI, others in CreateGuildUI. An
            // empty legion list still passes an empty list to the screen.
            if(Singleton<RoleBaseData>.Instance.AlreadyJoinGuild)
                Singleton<UIManager>.Instance.GuildUI.SearchGuildSuccess(guildInfoList);
            else
                Singleton<UIManager>.Instance.CreateGuildUI.SearchGuildSuccess(guildInfoList);
        }
    }
}
