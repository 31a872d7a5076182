/*
 * Shows one explore-reward icon for a group of Kafka parts and opens a popup listing them on tap.
 * Both FillConfigInfo overloads replace the stored list and redraw the icon from its first part's
 * item config.
 */
namespace UILogic
{
    using System.Collections.Generic;
    using UnityEngine;

    public class UIKafkaExploreItem : UIItemBase
    {
        public UISprite IconSprite;
        public UISprite GroundSprite;
        /// <summary>
        /// Holds its own copy of the parts, so callers may clear or reuse the list they passed in.
        /// </summary>
        private List<Config.KafkaPartInfo> mPartList = new List<Config.KafkaPartInfo>();

        public UIKafkaExploreItem()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.IconSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickIcon);
        }

        public override void CheckWidgets()
        {
        }

        public void FillConfigInfo(List<Config.KafkaPartInfo> partList)
        {
            this.mPartList.Clear();
            using (List<Config.KafkaPartInfo>.Enumerator enumerator = partList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Config.KafkaPartInfo current = enumerator.Current;
                    this.mPartList.Add(current);
                }
            }
            this.SetIconInfo();
        }

        public void FillConfigInfo(Config.KafkaPartInfo info)
        {
            this.mPartList.Clear();
            this.mPartList.Add(info);
            this.SetIconInfo();
        }

        public override void Init()
        {
        }

        private void OnClickIcon(GameObject go)
        {
            // The popup receives every stored part, not just the one drawn on the icon.
            Common.Singleton<PopupManager>.Instance.KafkaPartPopup.ShowPartReward(this.mPartList);
        }

        public override void Reset()
        {
        }

        private void SetIconInfo()
        {
            // Only the first part sets the icon and background, so the list must not be empty or
            // this index throws.
            Config.KafkaPartInfo info = this.mPartList[0];
            Config.ItemInfo itemInfo = Common.Singleton<Config.ConfigManager>.Instance.ItemConfig.GetInfo(info.ID);
            this.IconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            this.IconSprite.spriteName = itemInfo.icon;
            this.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            this.GroundSprite.spriteName = itemInfo.iconbg;
        }
    }
}
