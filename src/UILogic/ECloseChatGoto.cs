/*
 * Two targets, Main=1 and Guild=2, so zero names no member.
 */
namespace UILogic
{
    public enum ECloseChatGoto
    {
        Main = 1,
        Guild
    }
}
