/*
 * Either asks the server for army groups matching a typed name or, when no name is given, asks the
 * open guild screen to reload its list. Every exit hides the popup and then calls Reset, so the
 * label and input are empty on the next show.
 */
using UnityEngine;
using Common;
using Network;
using Config;
using ClientServerCommon;

namespace UILogic
{
    /// <summary>
    /// 搜索军团弹出界面
    /// </summary>
    public class PopupSearchGuild : PopupBase
    {
        public UIButton  mCloseButton;         /// 关闭按钮
        public UILabel   mSearchNameLabel;     /// 搜索军团的名字
        public UIInput   mSearchNameInput;     /// 输入搜索军团名字
        public UIButton  mSearchButton;        /// 搜索按钮

        /// <summary>
        /// 初始化空间
        /// </summary>
        public override void CheckWidgets()
        {
            
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Init()
        {
            
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick  = OnClickClose;
            UIEventListenerEx.Get(mSearchButton.gameObject).onClick = OnClickSearch;
        }

        /// <summary>
        /// 重置面板状态
        /// </summary>
        public override void Reset()
        {
            // Both widgets are cleared because the search reads the label, not the input.
            mSearchNameLabel.text = string.Empty;
            mSearchNameInput.value = string.Empty;
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterEvent()
        {

        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <param name="go"></param>
        private void OnClickClose(GameObject go)
        {
            Hide();

            Reset();
        }

        /// <summary>
        /// 界面搜索
        /// </summary>
        /// <param name="go"></param>
        private void OnClickSearch(GameObject go)
        {
            // The name comes from the label's text, not from mSearchNameInput.value.
            string searchGuildName = mSearchNameLabel.text;

            if (searchGuildName != string.Empty)
            {
                NetworkClient.Instance.SendMsgQueryLegions(searchGuildName);
            }
            else 
            {
                // With no name, the create-guild screen is checked before the guild screen. If
                // neither is showing, nothing is requested.
                if (UIManager.Instance.IsShow(UIType.CreateGuild))
                {
                    UIManager.Instance.CreateGuildUI.AskGuildList();
                }
                else if (UIManager.Instance.IsShow(UIType.Guild))
                {
                    UIManager.Instance.GuildUI.AskGuildList();
                }
            }

            Hide();

            Reset();
        }
    }
}
