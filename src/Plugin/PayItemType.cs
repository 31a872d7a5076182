/*
 * Two payment item kinds: Gold is 0, which is the default, and Card is 1.
 */
namespace Plugin
{
    public enum PayItemType
    {
        Gold,
        Card
    }
}
