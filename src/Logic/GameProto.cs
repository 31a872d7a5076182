namespace GameProto
{
    /// <summary>
    /// Activity messages of ActivityBuJi, ActivityChengzhang, ActivityChongBang and
    /// ActivityChongZhiQianDao: 1 init, 2 rate change, 3 get, 4 get back, 7 close; the activity's
    /// own messages are its id * 100 + n (UIGrowthPlan sends 1201).
    /// </summary>
    public enum ActivityEvent
    {
        Init = 1,
        RateChange = 2,
        Get = 3,
        GetBack = 4,
        Award = 5,
        Close = 7,
        Buy = 1201,
        BuyBack = 1202,
        Baoqian = 1901,
        BaoqianBack = 1902,
        Recharge = 1903,
    }

    public enum ActivityErrorCode
    {
        Success = 0,
    }

    /// <summary>
    /// Activity config ids passed to ActivityNoticeUI.AddActivityItem.
    /// </summary>
    public enum ActivityLogicType
    {
        Chengzhang = 6,
        Recharge = 7,
    }
}
