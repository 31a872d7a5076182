/*
 * Pairs an unsigned life value with a sprite name.
 */
using LitJson;

namespace Config
{
    public class BossHPInfo
    {
        public uint Life;
        public string Sprite;
    }
}
