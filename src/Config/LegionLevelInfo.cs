/*
 * Per level: a signed required exp, plus member and vice leader caps.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class LegionLevelInfo
    {
        public uint Level;
        public int ReqExp;
        public uint MemCount;
        public uint ViceLeaderCount;
    }
}
