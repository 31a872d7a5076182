/*
 * Describes one recharge option; IsDefaultSelect is a signed int, not a bool.
 */
using Common;
using UnityEngine;
using Config;
namespace Config
{
    public class RechargeInfo
    {
        public uint Idx;
        public uint RMB;
        public uint Gold;
        public string Tips;
        public string GroundColor;
        public int IsDefaultSelect;
    }    
}
