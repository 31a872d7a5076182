/*
 * Collects client-side tuning values in one flat record: item and mine IDs, guide, chat and level
 * thresholds, and UI timings.
 */
namespace Config
{
    public class ClientFormulaInfo
    {
        public uint QuickenProduceID;
        public uint AmethystMineID;
        public uint IronMineID;
        public uint HeavyOilMineID;
        public uint NickelMineID;
        public uint DUMineID;
        public uint MainLineGuideStaySeconds;
        public uint OneChapterContainMinCount;
        /// <summary>
        /// The message scrolling interval and the per-frame pixel step are doubles, so fractional
        /// values are kept.
        /// </summary>
        public double MovingMsgInterval;
        public double MovingMsgFramePixel;
        public uint TodayActivityShowCount;
        public double WaitMaskDelayShowSeconds;
        public double WaitResponseTimeout;
        /// <summary>
        /// A signed int rather than a bool, so the recharge switch is stored as a number.
        /// </summary>
        public int IsOpenRecharge;
        public uint OpenFightCenterReqLvl;
        public uint ShowHelpTipsReqWaitSeconds;
        public uint ChangeBasePosPropID;
        public uint OpenPartReqRoleLvl;
        public uint ChatReqRoleLvl;
        public uint SendChatReqTimeInterval;
        public uint PositionBasePropID;
        public uint PositionResPropID;
    }
}
