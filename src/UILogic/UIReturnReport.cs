/*
 * Shows the text of one battle report and lets the player return to the mail screen or delete the
 * report. ShowReport stores the report index, opens this UI and sets the content; the delete
 * button later uses that stored index.
 */
using Common;
using Network;

namespace UILogic
{
    public class UIReturnReport : UIBase
    {
        public UIButton mCloseButton;                       // 返回按钮
        public UILabel mContentLabel;
        public UIButton mDeleteButton;                      // 删除按钮  

        /// <summary>
        /// Zero until ShowReport sets it.
        /// </summary>
        private uint mIndex;                                // 需要删除的战报索引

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
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mDeleteButton.gameObject).onClick = OnClickDelete;
        }

        /// <summary>
        /// 数据重置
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
        /// 单击关闭按钮
        /// <para>关闭该界面，打开邮件</para>
        /// </summary>
        /// <param name="go">按钮</param>
        private void OnClickClose(UnityEngine.GameObject go)
        {
            // Close only switches back to Mail and keeps the report.
            Singleton<UIManager>.Instance.ShowUI(UIType.Mail);
        }

        /// <summary>
        /// 单击删除按钮
        /// <para>发送消息，并移除战报，打开邮件界面</para>
        /// </summary>
        /// <param name="go">按钮</param>
        private void OnClickDelete(UnityEngine.GameObject go)
        {
            // The local mail list entry is removed straight after the delete is sent, without
            // waiting for a reply, and then Mail is shown.
            Singleton<NetworkClient>.Instance.SendMsgReportDel(mIndex);
            Singleton<UIManager>.Instance.MailUI.RemoveReportItem(mIndex);
            Singleton<UIManager>.Instance.ShowUI(UIType.Mail);
        }

        public void ShowReport(uint index, string content)
        {
            mIndex = index;
            Singleton<UIManager>.Instance.ShowUI(UIType.ReturnReport);
            // The content is set after ShowUI has opened this screen.
            mContentLabel.text = content;
        }
    }
}
