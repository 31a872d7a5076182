/*
 * Two states, Read=1 and Write=2, so zero names neither.
 */
namespace UILogic
{
    public enum ERWState
    {
        Read = 1,
        Write
    }
}
