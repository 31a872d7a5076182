/*
 * Holds one gold donation tier; its fields match LegionResDonateInfo one for one.
 */
using Common;
using UnityEngine;


namespace Config
{
    public class LegionGoldDonateInfo
    {
        public uint Count;
        public uint ReqRes;
        public uint Exp;
        public uint Contribution;
        public uint Prestige;
        public uint Funds;
        public string Item;
    }
}
