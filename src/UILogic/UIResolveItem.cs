/*
 * Fills one row of a list of items from a breakdown with background, icon, name and count taken
 * from a ResolveItemsInfo; its lifecycle overrides do nothing.
 */
namespace UILogic
{
    public class UIResolveItem : UIItemBase
    {
        public UISprite mIconGroundSprite;                          // 图标背景
        public UISprite mIconSprite;                                // 图标
        public UILabel mNameLabel;                                  // 名称
        public UILabel mCountLabel;                                 // 数量

        /// <summary>
        /// 控件检测
        /// <para>需求中有些控件并不是在所有情况下都有的，所以需要检测是否有相应控件并获得引用</para>
        /// </summary>
        public override void CheckWidgets()
        {

        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public override void Init()
        {

        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public override void BindingEvent()
        {

        }

        /// <summary>
        /// 数据重置
        /// </summary>
        public override void Reset()
        {

        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="info">分解物品的信息</param>
        public void FillData(ResolveItemsInfo info)
        {
            mIconGroundSprite.spriteName = info.iconGround;
            
            // The atlas comes from AllAtlas by icon name and is set before spriteName, so the
            // sprite resolves in that atlas.
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            mIconSprite.spriteName = info.icon;
           
            mNameLabel.text = info.name;
            // The count is shown as x followed by Global.ResToDownString of info.count.
            mCountLabel.text = "x" + Global.ResToDownString(info.count);
        }
    }
}
