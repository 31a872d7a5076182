/*
 * Plain data holder for one guild row: its ID, ranking, name, member count, power and level, all
 * freely settable.
 */
using UnityEngine;
using Common;
using Message;

namespace UILogic
{
    public class GuildItemInfo
    {
        public ulong GuildID { get; set; }
        public uint Ranking { get; set; }
        public string GuildName { get; set; }      
        public uint MemberCount { get; set; }
        public ulong Power { get; set; }
        public uint GuildLv { get; set; }
    }
}
