/*
 * Holds one emoji's sprite name and nothing else.
 */
namespace Config
{
    public class EmojiInfo
    {
        public string SpriteName;
    }
}
