/*
 * Finds which NGUI atlas contains a named sprite by checking two inspector-assigned lists of
 * sample sprites, one for normal atlases and one for gray ones. The first instance to awaken
 * becomes Instance, and each awakening instance deactivates that instance's game object, so
 * lookups go through the static property.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Config;
using Common;

namespace UILogic
{
    public class AllAtlas : MonoBehaviour
    {
        public UISprite[] AtlasSpriteArray;
        public UISprite[] GrayAtlasSpriteArray;

        /// <summary>
        /// 图集管理类的单例实现
        /// </summary>
        private static AllAtlas mInstance;
        public static AllAtlas Instance
        {
            get { return mInstance; }
        }

        private bool mAlreadyStart = false;

        private void Awake()
        {
            if (mInstance == null)
            {
                mInstance = this;
            }
            mInstance.gameObject.SetActive(false);
        }

        void Start()
        {
            mAlreadyStart = true;
            foreach (UISprite atlasSprite in AtlasSpriteArray)
            {
            }
            foreach (UISprite atlasSprite in GrayAtlasSpriteArray)
            {
            }
        }

        private UIAtlas GetAtlas(UISprite[] atlasSpriteArray, string icon)
        {
            if (mAlreadyStart == false)
            {
                Start();
            }

            foreach (UISprite atlasSprite in atlasSpriteArray)
            {
                // Returns the first atlas in array order that has the sprite, or null if none
                // does.
                if (atlasSprite.atlas.GetSprite(icon) != null)
                {
                    return atlasSprite.atlas;
                }
            }
            return null;
        }

        public UIAtlas GetAtlas(string icon)
        {
            return GetAtlas(AtlasSpriteArray, icon);
        }

        public UIAtlas GetGrayAtlas(string icon)
        {
            return GetAtlas(GrayAtlasSpriteArray, icon);
        }
    }
}
