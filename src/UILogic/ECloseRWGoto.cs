/*
 * Five targets numbered 1 to 5, where Nothing is 5 rather than 0.
 */
namespace UILogic
{
    public enum ECloseRWGoto
    {
        Mail = 1,
        Chat,
        Guild,
        PlayerInfo,
        Nothing
    }
}
