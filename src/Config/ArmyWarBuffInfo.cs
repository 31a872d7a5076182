/*
 * Describes one purchasable buff as plain fields; Val is a double, so it can carry fractional
 * amounts, while Price and Max are unsigned.
 */
using LitJson;

namespace Config
{
    public class ArmyWarBuffInfo
    {
        public uint Idx;                                        //Index
        public string name;
        public double Val;
        public uint Price;
        public uint Max;                                        //购买限制
        public string icon;                                     //ICON
        public string desc;                                     //描述
    }
}
