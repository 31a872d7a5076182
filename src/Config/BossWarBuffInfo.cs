/*
 * Describes one buff for display and purchase: text, two icon names and an unsigned cost count.
 */
using System;
using LitJson;

namespace Config
{
    public class BossWarBuffInfo
    {
        public uint Index;
        public string Name;
        public string Desc;
        public string Icon;             //Buff图标
        public string CostIcon;         //花费图标
        public uint CostCount;          //一阶buff花费
    }
}
