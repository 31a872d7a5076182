/*
 * Eight chat types numbered 1 to 8, whose first three equal EChatTab's values.
 */
namespace UILogic
{
    public enum EChatType
    {
        World = 1,
        ArmyGroup,
        Priv,
        Sys,
        WorldReport,
        ArmyGroupReport,
        WorldArmyWar,
        ArmyGroupArmyWar
    }
}
