/*
 * Three chat tabs numbered 1 to 3, equal in name and value to EChatType's first three members.
 */
namespace UILogic
{
    public enum EChatTab
    {
        World = 1,
        ArmyGroup,
        Priv
    }
}
