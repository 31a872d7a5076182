/*
 * Two tabs, Activity=1 and Notice=2, so zero is not a named tab.
 */
namespace UILogic
{
    public enum EActivityNoticeTab
    {
        Activity = 1,
        Notice
    }
}
