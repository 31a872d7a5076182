/*
 * Two join types: All=0 is the default, and NeedApply is 1.
 */
namespace UILogic
{
    public enum EGuildJoinType
    {
        All = 0,
        NeedApply
    }
}
