namespace UILogic
{
    /// <summary>
    /// Starts at 1; LegionFight is 8. The order fixes every value.
    /// </summary>
    public enum EEnemyType
    {
        Defense = 1,    //援助防守
        Points, //主线关卡
        Supply, //补给线
        Plunder,    //掠夺
        PlunderStrikeBack,  //掠夺反击
        GuildInstance,  //军团副本
        StationTroops,  //驻防部队
        LegionFight,    //军团战
    }
}
