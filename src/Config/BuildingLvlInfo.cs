/*
 * One building level row: type and level reached, required center level, two description texts,
 * five resource costs, upgrade time, and a double upgrade value.
 */
using Common;
using LitJson;
using System;

namespace Config
{
    public class BuildingLvlInfo
    {
        public uint ID;
        public string Name;
        public uint Type;
        public uint UpgradedLevel;
        public int ReqCenterLevel;
        public string ShortDesc;
        public string desc;
        public uint ReqIron;
        public uint ReqOil;
        public uint ReqLead;
        public uint ReqTi;
        public uint ReqCrys;
        public uint UpgradeTime;
        public double UpgradeValue;
    }
}
