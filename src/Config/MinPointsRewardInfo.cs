/*
 * Describes one star-count reward in a chapter: fixed exp, prestige and gold, plus item and tank
 * drop lists.
 */
using LitJson;

namespace Config
{
    public class MinPointsRewardInfo
    {
        public uint ChapterID;                  //关卡ID
        public int RewardIndex;                 //奖励序号
        public uint NeedStars;                  //需要星数
        public uint Exp;                        //指挥官经验
        public uint Prestige;                   //伯爵威望
        public uint Gold;                       //钻石
        /// <summary>
        /// Kept as one unparsed string; this class does not split it into entries.
        /// </summary>
        public string Items;                    //几率掉落的道具，格式为道具A+道具B+道具C:概率:最小数量:最大数量,道具D+道具E:概率:最小数量:最大数量
        public string Tanks;                    //几率掉落的战备，格式为战备A+战备B+战备C:概率,战备D+战备E:概率
    }
}
