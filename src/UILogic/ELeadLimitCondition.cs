namespace UILogic
{
    //引导界面的限制条件。
    public enum ELeadLimitCondition
    {
        /// <summary>
        /// NoLimit is 0, so the default means no condition.
        /// </summary>
        NoLimit = 0,    //没有时间限制，进入游戏直接引导
        RoleLvl,        //角色等级
        CmdCenterLvl,   //指挥中心等级
    }
}
