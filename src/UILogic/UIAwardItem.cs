/*
 * Fills an award cell's background, icon, name and "x"-count text for one goods type, taking the
 * data from the matching source. Exp, Prestige and GuildExp use the other-goods config by id; gold
 * uses the gold info for the count; Prop and Box use the item config; Tank uses the tank info for
 * the id and count. Any other type leaves all three strings empty.
 */
using UnityEngine;
using Config;
namespace UILogic
{
    public class UIAwardItem : StaticItemBase
    {
        public UISprite mGoodsGroundSprite;
        public UISprite mGoodsSprite;
        public UILabel mGoodsNameLabel;
        public UILabel mGoodsCountLabel;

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

        public void FillAwardData(FightRewardGoods goods)
        {
            // Unpacks a FightRewardGoods into its type, item id and count.
            FillAwardData(goods.RewardGoodsType, goods.ItemID, goods.Count);
        }

        public void FillAwardData(EGoodsType goodsType, uint goodsID, uint count)
        {
            gameObject.SetActive(true);
            string iconBG = string.Empty;
            string icon = string.Empty;
            string name = string.Empty;

            if (goodsType == EGoodsType.Exp || goodsType == EGoodsType.Prestige || goodsType == EGoodsType.GuildExp)
            {
                OtherGoodsInfo info = ConfigManager.Instance.OtherGoodsConfig.GetInfo(goodsID);
                iconBG = info.iconGround;
                icon = info.icon;
                name = info.name;

            }
            else if (goodsType == EGoodsType.Gold)
            {
                // Gold is looked up by count, so goodsID plays no part in this branch.
                RewardGoodsInfo goldInfo = Global.GetGoldInfo(count);
                iconBG = goldInfo.IconBG;
                icon = goldInfo.Icon;
                name = goldInfo.Name;
            }
            else if (goodsType == EGoodsType.Prop || goodsType == EGoodsType.Box)
            {
                ItemInfo item = ConfigManager.Instance.ItemConfig.GetInfo(goodsID);
                iconBG = item.iconbg;
                icon = item.icon;
                name = item.Name;
            }
            else if (goodsType == EGoodsType.Tank)
            {
                RewardGoodsInfo tank = Global.GetTankInfo(goodsID, count);
                iconBG = tank.IconBG;
                icon = tank.Icon;
                name = tank.Name;
            }
            mGoodsGroundSprite.atlas = AllAtlas.Instance.GetAtlas(iconBG);
            mGoodsGroundSprite.spriteName = iconBG;

            mGoodsSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
            mGoodsSprite.spriteName = icon;

            mGoodsNameLabel.text = name;
            // A count of 5 shows "x5".
            mGoodsCountLabel.text = "x" + count;
        }
    }

}
