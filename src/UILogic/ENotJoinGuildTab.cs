/*
 * Two tabs, Listing=1 and Create=2, so zero names no tab.
 */
namespace UILogic
{
    public enum ENotJoinGuildTab
    {
        Listing = 1,
        Create
    }
}
