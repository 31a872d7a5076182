/*
 * Two states, HaveIdle=1 and AllBusy=2, so zero names no state.
 */
namespace UILogic
{
    public enum EBuildPosState
    {
        HaveIdle = 1,
        AllBusy
    }
}
