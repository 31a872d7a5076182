/*
 * Maps a signed sequence index and a level to a gold amount.
 */
using LitJson;

namespace Config
{
    public class GrowthPlanInfo
    {
        public int Idx;         //序列
        public uint Lvl;        //等级
        public uint Gold;       //返还钻石
    }
}
