/*
 * Shows one help entry by copying a HelpInfo's title and description onto two labels; its
 * lifecycle methods do nothing.
 */
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// 帮助内容Item
    /// </summary>
    public class UIHelpItem : UIItemBase
    {
        public UILabel     TitleLabel;
        public UILabel     DescLabel;           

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

        public void FillData(Config.HelpInfo info)
        {
            TitleLabel.text = info.title;
            DescLabel.text = info.desc;
        }
    }
}
