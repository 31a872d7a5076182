/*
 * Sends either a share message or a legion fight report to the world or army-group chat.
 * ShowSendSelect chooses the mode: the string overload turns share mode on and keeps the text,
 * while the other overload turns it off and keeps the report index. Both send buttons hide the
 * popup, then branch on that mode. In share mode they open the matching chat tab and place the
 * text in its input; otherwise they send the stored report index to the server with the chosen
 * chat type.
 */
using UnityEngine;
using Common;
using Network;
using Config;
using ClientServerCommon;

namespace UILogic
{
    /// <summary>
    /// 发送军团邮件界面
    /// </summary>
    public class PopupSendLegionReport : PopupBase
    {
        public UIButton  mCloseButton;              /// 关闭按钮
        public UIButton  mSendToWorldButton;        /// 发送到世界按钮
        public UIButton  mSendToGuildButton;        /// 发送到军团按钮

        private ulong    mReportIndex = 0;
        /// <summary>
        /// True after the string overload of ShowSendSelect and false after the report overload; it
        /// decides what both send buttons do.
        /// </summary>
        private bool     mIsShare     = false;
        private EReportType mReportType = EReportType.ReportRecord;
        /// <summary>
        /// Kept from the last share and not cleared when a report is shown later.
        /// </summary>
        private string   mShareMessage = string.Empty;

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
            // The popup hides before either mode acts.
            Hide();
            if (mIsShare)
            {
                UIManager.Instance.ChatUI.ShowTab(EChatTab.World);
                UIManager.Instance.ChatUI.SetInputMessage(mShareMessage);                
            }
            else
            {
                // The chat type enum is cast to uint for the network message. The index is the one
                // stored by the last report-mode ShowSendSelect.
                NetworkClient.Instance.SendMsgLegionFightChat(mReportIndex, (uint)EChatType.World);
            }
        }

        /// <summary>
        /// 按钮到军团
        /// </summary>
        /// <param name="go"></param>
        private void OnClickSendToGuild(GameObject go)
        {
            Hide();
            if (mIsShare)
            {
                // Same as the world button, but using the army-group tab and chat type.
                UIManager.Instance.ChatUI.ShowTab(EChatTab.ArmyGroup);
                UIManager.Instance.ChatUI.SetInputMessage(mShareMessage);

            }
            else
            {
                NetworkClient.Instance.SendMsgLegionFightChat(mReportIndex, (uint)EChatType.ArmyGroup);
            }
        }

        /// <summary>
        /// 显示按钮
        /// </summary>
        /// <param name="message"></param>
        public void ShowSendSelect(string message)
        {
            mIsShare      = true;
            mShareMessage = message;
            Show();
        }

        public void ShowSendSelect(EReportType reportType, ulong reportIndex)
        {
            mIsShare     = false;
            mReportType  = reportType;
            mReportIndex = reportIndex;
            Show();
        }

        /// <summary>
        /// 发送战报成功
        /// </summary>
        /// <param name="index"></param>
        public void SendReportSuccess(ulong index)
        {
            // Shows the configured success tip.
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.ArmyWarFightLogSendSuccessTips);
        }
    }
}
