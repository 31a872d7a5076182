/*
 * Same offer shape as LegionShopGemInfo, with a required legion level in place of a group.
 */
using LitJson;

namespace Config
{
    public class LegionShopPropInfo
    {
        public uint Idx;
        public uint ReqLegionLvl;
        public uint ItemID;
        public uint ItemCnt;
        public uint TankID;
        public uint TankCnt;
        public uint BuyCnt;
        public uint Price;
    }
}
