/*
 * Holds one gem shop offer: group, item and tank grants with counts, buy limit and price.
 */
using Common;
using UnityEngine;
namespace Config
{
    public class LegionShopGemInfo
    {
        public uint Idx;
        public uint Group;
        public uint ItemID;
        public uint ItemCnt;
        public uint TankID;
        public uint TankCnt;
        public uint BuyCnt;
        public uint Price;
    }
}
