/*
 * Two states with the explicit values Check=1 and ApplyWait=2.
 */
namespace UILogic
{
    public enum EGuildListItemState
    {
        Check = 1,
        ApplyWait = 2
    }
}
