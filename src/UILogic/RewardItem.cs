/*
 * Holds one reward's display data in RewardGoodsInfo and draws it in a RewardItem cell: background
 * and icon sprites, a name, and an x-prefixed count. The two fill methods produce identical
 * output, and the lifecycle overrides do nothing.
 */
using UnityEngine;
using Common;
using Config;
using Message;

namespace UILogic
{
    /// <summary>
    /// Plain data carrier read by RewardItem and SingleGoodsGO.
    /// </summary>
    public class RewardGoodsInfo
    {
        public uint ID
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public ulong Count
        {
            get;
            set;
        }

        public string Icon
        {
            get;
            set;
        }

        public string IconBG
        {
            get;
            set;
        }

        public string Desc
        {
            get;
            set;
        }

        /// <summary>
        /// Decides which info popup SingleGoodsGO opens when its icon is clicked.
        /// </summary>
        public EGoodsType GoodsType
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 奖励物品/坦克小格子公共脚本
    /// </summary>
    public class RewardItem : StaticItemBase
    {
        public UISprite IconGroundSprite;         //图标背景
        public UISprite IconSprite;               //图标
        public UILabel NameLabel;                 //名称
        public UILabel CountLabel;                  //数量

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Each sprite's atlas is looked up by that sprite's own name, so the background and the
        /// icon may come from different atlases.
        /// </summary>
        private void SetSpriteInfo(string iconBG, string icon)
        {
            IconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(iconBG);
            IconGroundSprite.spriteName = iconBG;
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
            IconSprite.spriteName = icon;
        }

        private void SetName(string name)
        {
            NameLabel.text = name;
        }

        public void FillSignInData(RewardGoodsInfo info)
        {
            SetSpriteInfo(info.IconBG, info.Icon);
            SetName(info.Name);
            // A count of 1200 shows as x1200; the raw number is printed with no unit formatting.
            CountLabel.text = "x" + info.Count.ToString();
        }

        public void FillRewardData(RewardGoodsInfo info)
        {
            SetSpriteInfo(info.IconBG, info.Icon);
            SetName(info.Name);
            CountLabel.text = "x" + info.Count.ToString();
        }
    }
}
