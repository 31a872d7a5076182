/*
 * Describes one slot exchange: reward type, title, three position values and a reward tank string.
 */
using LitJson;

namespace Config
{
    public class SlotExchangeInfo
    {
        public uint Index;
        public uint RewardType;
        public string Title;
        public uint Pos1;
        public uint Pos2;
        public uint Pos3;
        public string RewardTank;
    }
}
