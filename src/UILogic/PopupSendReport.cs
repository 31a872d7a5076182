/*
 * Lets the player send a stored report to world or army-group chat. ShowSendSelect saves the
 * report type and index and opens the popup. Each send button hides it and passes those saved
 * values with its own chat type to Global.AskSendReportToChat.
 */
using UnityEngine;
using Common;
using Network;
using Config;
using ClientServerCommon;

namespace UILogic
{
    /// <summary>
    /// 发送邮件界面
    /// </summary>
    public class PopupSendReport : PopupBase
    {
        public UIButton  mCloseButton;              /// 关闭按钮
        public UIButton  mSendToWorldButton;        /// 发送到世界按钮
        public UIButton  mSendToGuildButton;        /// 发送到军团按钮

        /// <summary>
        /// Keep the values from the last ShowSendSelect until the next call; closing does not clear
        /// them.
        /// </summary>
        private uint     mReportIndex = 0;
        private EReportType mReportType = EReportType.ReportRecord;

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
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick       = OnClickClose;
            UIEventListenerEx.Get(mSendToWorldButton.gameObject).onClick = OnClickSendToWorld;
            UIEventListenerEx.Get(mSendToGuildButton.gameObject).onClick = OnClickSendToGuild;
        }

        /// <summary>
        /// 重置面板状态
        /// </summary>
        public override void Reset()
        {
            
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
        }

        /// <summary>
        /// 按钮到世界
        /// </summary>
        /// <param name="go"></param>
        private void OnClickSendToWorld(GameObject go)
        {
            Hide();
            
            // Sent with the world report chat type after the popup is hidden.
            Global.AskSendReportToChat(mReportType, ESendReportChatType.WorldReport, mReportIndex);
        }

        /// <summary>
        /// 按钮到军团
        /// </summary>
        /// <param name="go"></param>
        private void OnClickSendToGuild(GameObject go)
        {
            Hide();
            
            // Sent with the army-group report chat type after the popup is hidden.
            Global.AskSendReportToChat(mReportType, ESendReportChatType.ArmyGroupReport, mReportIndex);
        }

        /// <summary>
        /// 显示按钮
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="reportIndex"></param>
        public void ShowSendSelect(EReportType reportType, uint reportIndex)
        {
            // Stored before Show so the buttons read the new values.
            mReportType = reportType;
            mReportIndex = reportIndex;
            Show();
        
        }
    }
}
