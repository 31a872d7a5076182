/*
 * Holds the widget references for a red-bag item: a count label, an icon and a background icon.
 * Its UIItemBase overrides do nothing.
 */
namespace UILogic
{
    using UnityEngine;

    public class UIRedBagItem : UIItemBase
    {
        public UILabel mCountLabel;
        public UISprite mIconSprite;
        public UISprite mBgIconSprite;

        public override void BindingEvent()
        {
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }
    }
}
