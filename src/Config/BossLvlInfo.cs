/*
 * Maps a level to the reward ID it grants.
 */
using LitJson;

namespace Config
{
    public class BossLvlInfo
    {
        public uint Lvl;
        public uint RewardID;
    }
}
