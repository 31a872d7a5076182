/*
 * Two targets, Main=1 and Mail=2, so zero names no member.
 */
namespace UILogic
{
    public enum ECloseSpyGotoUI
    {
        Main = 1,
        Mail
    }
}
