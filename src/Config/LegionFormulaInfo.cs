/*
 * Collects legion-wide limits in one flat record: resource and gold costs to create, level caps,
 * donate, list, event and copy counts, and timing values.
 */
using LitJson;

namespace Config
{
    public class LegionFormulaInfo {
        public uint CreateReqCrys;
        public uint CreateReqIron;
        public uint CreateReqOil;
        public uint CreateReqLead;
        public uint CreateReqTi;
        public uint CreateReqGold;
        public uint VipCreateReqGold;
        public uint LegionMaxLevel;
        public uint ScieneMaxLevel;
        public uint DonateMaxCount;
        public uint ListSendCount;
        public uint DissolutionDay;
        /// <summary>
        /// GemUpdate is a raw string, unlike the unsigned counts around it.
        /// </summary>
        public string GemUpdate;
        public uint GemCnt;
        public uint EventSendCount;
        public uint EventMaxCount;
        public uint CpyMaxCount;
        public uint BuyItemTimeLimit;
    }
}
