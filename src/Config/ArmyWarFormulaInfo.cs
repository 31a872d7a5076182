/*
 * Groups single-value tuning numbers as fields; the score fields are signed ints, so unlike the
 * unsigned limits they can hold negatives.
 */
using LitJson;

namespace Config
{
    public class ArmyWarFormulaInfo
    {
        public uint LvlLimit;               //等级限制
        public uint LineReward;             //两点连线奖励ID
        public int ScoreAdd;
        public int ScoreSub;
        public int ScoreMax;
        public uint armyWarCenterX;
        public uint armyWarCenterY;
        public int askPointDefenceInfoInterval;                 //点请求详细信息间隔
    }
}
