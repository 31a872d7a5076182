/*
 * Names the march route prefab, three route sprites, and way sign sprites for five directions from
 * top to bottom.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class WorldMarchRouteInfo
    {
        public string Perfab;
        public string AttackRouteSprite;
        public string SelfRouteSprite;
        public string OtherRouteSprite;
        public string WaySignTop;
        public string WaySignTopRight;
        public string WaySignRight;
        public string WaySignBottomRight;
        public string WaySignBottom;
    }
}
