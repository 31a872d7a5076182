/*
 * Three synchronization event kinds, numbered 0 to 2 in declared order.
 */
namespace Plugin
{
    public enum SynchroEvnetType
    {
        CreateRole,
        EnterGame,
        RoleLevelUp
    }
}
