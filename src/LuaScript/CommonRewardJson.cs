namespace LuaScript
{
    /// <summary>
    /// A reward as Lua hands it over in JSON (ToLuaMethodLogic.ShowGroupGoodsInfo): props, tanks,
    /// gold and prestige.
    /// </summary>
    public class CommonRewardJson
    {
        public RewardPropJson[] items = new RewardPropJson[0];
        public RewardTankJson[] tanks = new RewardTankJson[0];
        public uint gold;
        public uint prestige;
    }

    /// <summary>
    /// 奖励道具
    /// </summary>
    public class RewardPropJson
    {
        public uint id;
        public uint count;
    }

    /// <summary>
    /// 奖励坦克
    /// </summary>
    public class RewardTankJson
    {
        public uint id;
        public uint count;
    }
}
