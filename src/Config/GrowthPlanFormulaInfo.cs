/*
 * Holds the two unsigned unlock requirements for the growth plan.
 */
using LitJson;

namespace Config
{
    public class GrowthPlanFormulaInfo
    {
        public uint ReqGold;        //消耗钻石
        public uint ReqVIPLvl;        //解锁需要的贵族等级
    }
}
