/*
 * Eight post-battle destinations, with Default at 0 as the enum's default value.
 */
namespace UILogic
{
    public enum EAfterBattleGotoUIType
    {
        Default,
        MinPoints,
        Supply,
        Main,
        BattleReport,
        GuildInstance,
        StationTroops,
        MilitaryExercise
    }
}
