/*
 * Holds one resource donation tier: a cost, five gains and a raw item string.
 */
using Common;
using UnityEngine;


namespace Config
{
    public class LegionResDonateInfo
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
