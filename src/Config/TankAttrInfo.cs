/*
 * Attributes of one tank: quality, class, attack and max HP, the HitRate through BreakRate
 * doubles, and a buff with value, group, icon and text. It also holds load, repair money and
 * crystal costs, description and background icon.
 */
using Common;
using System;

namespace Config
{
    public class TankAttrInfo
    {
        public uint ID;
        public string Name;
        public uint Quality;
        public uint ClassType;
        public string Icon;
        public uint Atk;
        public uint MaxHp;
        public double HitRate;
        public double DodgeRate;
        public double CritRate;
        public double DefRate;
        public double ProRate;
        public double BreakRate;
        public uint Type;
        public double BuffVal;
        public uint BuffGroup;
        public string BuffIcon;
        public string BuffDesc;
        public uint Load;
        public double RepairMoney;
        public uint RepairCrys;
        public string Desc;
        public string BgIcon;
    }
}
