/*
 * Holds one reward bundle; Buff, Item and Tank are raw strings that this class never parses.
 */
using LitJson;

namespace Config
{
    public class ArmyWarRewardInfo
    {
        public uint Idx;                    //ID
        public string Buff;                 //Buff
        public string Item;                 //道具
        public string Tank;                 //战备
        public uint Gold;                   //钻石
    }
}
