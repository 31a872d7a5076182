/*
 * Maps a level to one unsigned cost value, zero until set.
 */
using LitJson;

namespace Config
{
    public class BossBuffCostInfo
    {
        public uint Lvl;
        public uint Cost;       //一阶buff花费
    }
}
