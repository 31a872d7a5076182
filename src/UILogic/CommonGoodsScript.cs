/*
 * Reward goods cell based on UIItemBase; its lifecycle overrides do nothing. FillData looks up
 * each atlas by sprite name and fills the background, icon, name and count from one
 * RewardGoodsInfo.
 */
using Config;
using Data;

namespace UILogic
{
    public class CommonGoodsScript : UIItemBase
    {
        public UISprite GoodsGroundSprite;
        public UISprite GoodsSprite;
        public UILabel GoodsNameLabel;
        public UILabel GoodsCountLabel;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            //如果有需要绑定的项则实现
        }

        public override void Reset()
        {
        }

        public void FillData(RewardGoodsInfo info)
        {
            GoodsGroundSprite.atlas = AllAtlas.Instance.GetAtlas(info.IconBG);
            GoodsGroundSprite.spriteName = info.IconBG;
            GoodsSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
            GoodsSprite.spriteName = info.Icon;
            GoodsNameLabel.text = info.Name;
            // The count is shown with an "x" prefix, for example 5 becomes "x5".
            GoodsCountLabel.text = "x" + info.Count;
        }
    }
}
