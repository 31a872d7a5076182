/*
 * Single member TopToBottom=1, so the default value 0 names nothing.
 */
namespace UILogic
{
    public enum EListDirection
    {
        TopToBottom = 1
    }
}
