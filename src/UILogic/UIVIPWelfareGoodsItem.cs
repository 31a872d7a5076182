/*
 * A reward slot that adds to RewardItem a MaskSprite, which UIVIPWelfareItem toggles. Its widget
 * check defers to RewardItem, and its other setup hooks do nothing.
 */
using UnityEngine;

namespace UILogic
{
    public class UIVIPWelfareGoodsItem : RewardItem
    {
        public UISprite MaskSprite;

        public override void CheckWidgets()
        {
            base.CheckWidgets();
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
    }
}
