/*
 * Pairs a numeric id with a prefab name; nothing here loads it.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class AnimateSpriteInfo
    {
        public uint id;                 //ID

        public string prefab;           //贴图预设
    }
}
