/*
 * Fills a fixed set of world-building descriptions once, in Init, from WorldBuildingDescConfig.
 * Each config entry sets one icon, one title and one description slot, and a click on the
 * full-screen sprite is routed to OnClickFullScreen.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{    
    public class PopupWorldBuildingDesc : PopupBase
    {
        public UISprite[] IconSpriteArray;

        public UILabel[] TitleLabelArray;

        public UILabel[] DescLabelArray;

        public override void CheckWidgets()
        {
            foreach (var item in IconSpriteArray)
            {
            }

            foreach (var item in TitleLabelArray)
            {
            }

            foreach (var item in DescLabelArray)
            {
            }
        }

        public override void Init()
        {
            FillConfigInfo();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickFullScreen;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void FillConfigInfo()
        {
            List<Config.WorldBuildingDescInfo> infoList = Common.Singleton<Config.ConfigManager>.Instance.WorldBuildingDescConfig.GetInfoList();
            // Entry i fills slot i of all three arrays. Each array needs at least infoList.Count
            // elements, or indexing throws IndexOutOfRangeException.
            for (int i = 0; i < infoList.Count; ++i)
            {
                Config.WorldBuildingDescInfo info = infoList[i];
                // The atlas is picked by the icon name before spriteName is set, so the sprite
                // name is looked up in that atlas.
                IconSpriteArray[i].atlas = AllAtlas.Instance.GetAtlas(info.Icon);
                IconSpriteArray[i].spriteName = info.Icon;
                TitleLabelArray[i].text = info.Title;
                DescLabelArray[i].text = info.Desc;
            }
        }
    }    
}
