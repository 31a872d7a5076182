namespace UILogic
{
    /// <summary>
    /// Building IDs run from 1 to 14 in this exact order. Changing the order changes every later
    /// value.
    /// </summary>
    public enum EBuildingID
    {
        Iron = 1,   //铁矿场
        Nickel,     //镍矿场
        DU,     //贫铀矿场
        HeavyOil,   //重油井
        CmdCenter,  //指挥中心
        ScienceCenter,  //科研所
        TankFactory,    //坦克工厂
        RefitFactory,   //改装厂
        AmethystFactory,    //紫晶塔
        GoodsFactory,   //道具工厂
        Depot,  //供应站仓库
        ArmyGroup,  //军团
        FightCenter,    //作战中心
        TankDepot
    }
}
