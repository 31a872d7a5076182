/*
 * One icon in the welcome popup. FillData sets the atlas found for the icon name, the sprite and
 * the name label, and keeps an activity id and a goto function name. A click always hides the
 * welcome popup. When a function name is set, the click also asks the Lua bridge to open that
 * activity and marks the popup as having moved to another UI.
 */
using UnityEngine;

namespace UILogic
{
    public class UIWelcomeItem : StaticItemBase
    {
        public UISprite IconSprite;
        public UIButton IconButton;
        public UILabel NameLabel;
        private uint mActivityID;
        /// <summary>
        /// Starts empty, so a click before FillData, or after FillData with an empty func, only
        /// closes the popup.
        /// </summary>
        private string mGotoFunc = string.Empty;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(IconButton.gameObject).onClick = OnClickIcon;
        }

        public override void Reset()
        {
        }

        private void OnClickIcon(GameObject go)
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Welcome);

            if (mGotoFunc != string.Empty)
            {
                //跳转到某活动页面
                Common.Singleton<LuaScript.CallLuaMethod>.Instance.ActivityGoTo(mGotoFunc, mActivityID);

                //设置已经跳转过了
                Common.Singleton<PopupManager>.Instance.WelcomePopup.SetIsGotoOtherUI(true);
            }
        }

        public void FillData(uint activityID, string icon , string name , string func)
        {
            mActivityID = activityID;
            mGotoFunc = func;

            // The atlas is looked up by the same icon name before spriteName is set, because NGUI
            // resolves sprite names inside the assigned atlas.
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
            IconSprite.spriteName = icon;
            NameLabel.text = name;
        }
    }
}
