/*
 * Maps a signed level range, from begin to end, to a sprite name.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class BaseLvlSpriteInfo
    {
        public int lvlBegin;        //起始等级

        public int lvlEnd;          //结束等级

        public string spriteName;   //图片名
    }
}
