/*
 * An item base with a ground sprite and an empty widget check.
 */
using UnityEngine;


namespace UILogic
{
    public class StaticItemBase : UIItemBase
    {
        public UISprite GroundSprite;

        // 检查控件是否已经连接
        public override void CheckWidgets()
        {
        }
    }
}
