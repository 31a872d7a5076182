using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using Network;
using UnityEngine;

namespace UILogic
{
    public class UIMail : UIBase
    {
        private const float cUpdateTimeInterval = 1f;

        #region Cache
        public UIButton mCloseButton;
        public UIButtonEx mDeleteButton;
        public UIButton mWriteButton;
        public UILabel mCountLabel;
        public UISprite mAcceptTabSprite;
        public UISprite mReportTabSprite;
        public UISprite mSendTabSprite;
        public UIToggleEx mAcceptToggle;
        public UIToggleEx mReportToggle;
        public UIToggleEx mSendToggle;
        public UISprite mAcceptContentSprite;
        public UISprite mReportContentSprite;
        public UISprite mSendContentSprite;
        public UIScrollView mAcceptScrollView;
        public UIScrollView mReportScrollView;
        public UIScrollView mSendScrollView;
        public UIGrid mAcceptGrid;
        public UIGrid mReportGrid;
        public UIGrid mSendGrid;
        public UILabel mAcceptUnreadLabel;
        public UILabel mReportUnreadLabel;
        public UILabel mNoAcceptTipsLabel;
        public UILabel mNoReportTipsLabel;
        public UILabel mNoSendTipsLabel;
        #endregion

        private List<UIMailItem> mAcceptItemList = new List<UIMailItem>();
        private List<UIMailItem> mReportItemList = new List<UIMailItem>();
        private List<UIMailItem> mSendItemList = new List<UIMailItem>();
        private int mAcceptNamingIndex = 0;
        private int mReportNamingIndex = 0;
        private int mSendNamingIndex = 0;
        private uint mAcceptPageNum = 1;
        private uint mReportPageNum = 1;
        private uint mSendPageNum = 1;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mDeleteButton.gameObject).onClick = OnClickDelete;
            UIEventListenerEx.Get(mWriteButton.gameObject).onClick = OnClickWrite;
            UIEventListenerEx.Get(mAcceptTabSprite.gameObject).onClick = OnClickAcceptTab;
            UIEventListenerEx.Get(mReportTabSprite.gameObject).onClick = OnClickReportTab;
            UIEventListenerEx.Get(mSendTabSprite.gameObject).onClick = OnClickSendTab;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Main);
        }

        private void OnClickDelete(GameObject go)
        {
            // The message depends on the active tab. If no toggle is on, the popup shows an empty
            // message but still binds the confirm handler.
            string strPopupMsg = string.Empty;
            SingleInfo configInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            if (mAcceptToggle.value)
                strPopupMsg = configInfo.clearAllAccept;
            else if (mReportToggle.value)
                strPopupMsg = configInfo.clearAllReport;
            else if (mSendToggle.value)
                strPopupMsg = configInfo.clearAllSend;
            PopupManager.Instance.TwoButtonPopup.ShowTips(strPopupMsg, string.Empty);
            PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmDeleteAll);
        }

        private void OnClickWrite(GameObject go)
        {
            UIManager.Instance.ReadWriteMailUI.WriteMail(ECloseRWGoto.Mail, string.Empty, null);
        }

        private void OnClickAcceptTab(GameObject go)
        {
            SetAcceptCount();
            SetMailTipsAndDeleteButtonEnabled();
        }

        private void OnClickReportTab(GameObject go)
        {
            SetReportCount();
            SetMailTipsAndDeleteButtonEnabled();
        }

        private void OnClickSendTab(GameObject go)
        {
            SetSendCount();
            SetMailTipsAndDeleteButtonEnabled();
        }

        /// <summary>
        /// Closes the popup first, then tells the server about the clear before clearing locally.
        /// Only the tab whose toggle is on is cleared.
        /// </summary>
        private void PopupComfirmDeleteAll(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            // 服务器记录数据
            if (mAcceptToggle.value)
            {
                NetworkClient.Instance.SendMsgMailAcceptClear();
                ClearAllAccept();
            }
            else if (mReportToggle.value)
            {
                NetworkClient.Instance.SendMsgReportClear();
                ClearAllReport();
            }
            else if (mSendToggle.value)
            {
                NetworkClient.Instance.SendMsgMailSendClear();
                ClearAllSend();
            }
        }

        public override void Show()
        {
            base.Show();
            // Refreshes counts every cUpdateTimeInterval seconds while the screen is open. Hide
            // kills this same timer, so Show and Hide must stay paired, or a second timer would
            // keep running.
            TimerManager.Instance.CreateTimer(UpdateShow, 0f, cUpdateTimeInterval);
        }

        public override void Hide()
        {
            base.Hide();
            TimerManager.Instance.KillTimer(UpdateShow);
        }

        private void SetTabSeletedState(bool accpet, bool report, bool send)
        {
            mAcceptToggle.value = accpet;
            mReportToggle.value = report;
            mSendToggle.value = send;
            mAcceptContentSprite.gameObject.SetActive(accpet);
            mReportContentSprite.gameObject.SetActive(report);
            mSendContentSprite.gameObject.SetActive(send);
        }

        public void ShowTab(EMailType type)
        {
            UIManager.Instance.ShowUI(UIType.Mail);
            switch (type)
            {
                case EMailType.Accept:
                    SetTabSeletedState(true, false, false);
                    SetAcceptCount();
                    // A scroll bar value of 0 puts the list back at the top each time a tab is
                    // opened.
                    mAcceptScrollView.verticalScrollBar.value = 0f;
                    break;
                case EMailType.Report:
                    SetTabSeletedState(false, true, false);
                    SetReportCount();
                    mReportScrollView.verticalScrollBar.value = 0f;
                    break;
                case EMailType.Send:
                    SetTabSeletedState(false, false, true);
                    SetSendCount();
                    mSendScrollView.verticalScrollBar.value = 0f;
                    break;
                default:
                    Output.Error(string.Format("UIMail.ShowTab(), type={0} is error", (uint)type));
                    break;
            }
        }

        private void SetAcceptCount()
        {
            // mCountLabel is shared by all tabs, so only the active tab may write to it. Otherwise
            // the periodic update would overwrite it with another tab's counts.
            if (mAcceptToggle.value)
            {
                SingleInfo singleConfig = ConfigManager.Instance.SingleConfig.GetInfo();
                string unreadStr = string.Format(singleConfig.unreadMail, RoleMailData.Instance.MailAptNotReadCount);
                string summaryStr = string.Format(singleConfig.sumMail, RoleMailData.Instance.MailAptAllCount);
                mCountLabel.text = unreadStr + " " + summaryStr;
            }
        }

        private void SetReportCount()
        {
            if (mReportToggle.value)
            {
                SingleInfo singleConfig = ConfigManager.Instance.SingleConfig.GetInfo();
                string unreadStr = string.Format(singleConfig.unreadMail, RoleMailData.Instance.ReportNotReadCount);
                string summaryStr = string.Format(singleConfig.sumMail, RoleMailData.Instance.ReportAllCount);
                mCountLabel.text = unreadStr + " " + summaryStr;
            }
        }

        /// <summary>
        /// Sent mail has no unread state, so only the total is shown.
        /// </summary>
        private void SetSendCount()
        {
            if (mSendToggle.value)
            {
                SingleInfo singleConfig = ConfigManager.Instance.SingleConfig.GetInfo();
                string summaryStr = string.Format(singleConfig.sumMail, RoleMailData.Instance.MailSendAllCount);
                mCountLabel.text = summaryStr;
            }
        }

        private void SetAcceptUnreadShow()
        {
            uint count = RoleMailData.Instance.MailAptNotReadCount;
            // The badge is hidden when the count is zero. The text is still updated so it is
            // correct when the badge shows again.
            bool flag = count != 0;
            mAcceptUnreadLabel.gameObject.SetActive(flag);
            mAcceptUnreadLabel.text = count.ToString();
        }

        private void SetReportUnreadShow()
        {
            uint count = RoleMailData.Instance.ReportNotReadCount;
            bool flag = count != 0;
            mReportUnreadLabel.gameObject.SetActive(flag);
            mReportUnreadLabel.text = count.ToString();
        }

        private void SetMailTipsAndDeleteButtonEnabled()
        {
            // Every tab writes the same delete button. Only the active tab's branch runs, so the
            // button reflects that tab alone. An empty tab disables delete and shows its no-mail
            // tip.
            if (mAcceptToggle.value)
            {
                bool flag = RoleMailData.Instance.MailAptAllCount != 0;
                mNoAcceptTipsLabel.gameObject.SetActive(!flag);
                mDeleteButton.isEnabled = flag;
            }
            if (mReportToggle.value)
            {
                bool flag = RoleMailData.Instance.ReportAllCount != 0;
                mNoReportTipsLabel.gameObject.SetActive(!flag);
                mDeleteButton.isEnabled = flag;
            }
            if (mSendToggle.value)
            {
                bool flag = RoleMailData.Instance.MailSendAllCount != 0;
                mNoSendTipsLabel.gameObject.SetActive(!flag);
                mDeleteButton.isEnabled = flag;
            }
        }

        /// <summary>
        /// Each Fill call appends rows for every entry in the data lists and then renames them and
        /// adds the tips entry. The delete button and tips are then set for the active tab.
        /// </summary>
        public void FillData()
        {
            FillAcceptData();
            FillReportData();
            FillSendData();
            SetMailTipsAndDeleteButtonEnabled();
        }

        /// <summary>
        /// Every row is created from the same prefab and set up in the same order as the screen
        /// itself: CheckWidgets, Init, BindingEvent, Reset, then data. repositionNow makes the grid
        /// lay itself out again.
        /// </summary>
        private void AddMailItem(List<UIMailItem> list, UIGrid grid, EMailType type, MailData data)
        {
            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(grid.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.MailItem));
            UIMailItem item = go.GetComponent<UIMailItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillMailData(type, data);
            list.Add(item);
            grid.repositionNow = true;
        }

        /// <summary>
        /// Adds or reuses the single load-more entry, marked by a non-zero LastItemPageNum. The
        /// post-increments hand out the current page and naming numbers: the first call gets page 1
        /// and the counter moves to 2. Each call therefore also uses up one naming number.
        /// </summary>
        private void AddTipsItem(EMailType mailType)
        {
            uint pageNum = 0;
            int namingIndex = 0;
            UIGrid grid = null;
            List<UIMailItem> list = null;
            switch (mailType)
            {
                case EMailType.Accept:
                    pageNum = mAcceptPageNum++;
                    namingIndex = mAcceptNamingIndex++;
                    grid = mAcceptGrid;
                    list = mAcceptItemList;
                    break;
                case EMailType.Report:
                    pageNum = mReportPageNum++;
                    namingIndex = mReportNamingIndex++;
                    grid = mReportGrid;
                    list = mReportItemList;
                    break;
                case EMailType.Send:
                    pageNum = mSendPageNum++;
                    namingIndex = mSendNamingIndex++;
                    grid = mSendGrid;
                    list = mSendItemList;
                    break;
                default:
                    Output.Error(string.Format("UIMail.AddTipsItem(), mailType={0} is error", mailType));
                    return;
            }
            // Only one tips entry is kept. If one exists, it is moved to the new page number and
            // given the next name, so it stays after the newest items.
            foreach (UIMailItem item in list)
            {
                if (item.LastItemPageNum != 0)
                {
                    item.LastItemPageNum = pageNum;
                    item.name = namingIndex.ToString("d3");
                    return;
                }
            }

            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(grid.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.MailItem));
            UIMailItem tipsItem = go.GetComponent<UIMailItem>();
            tipsItem.CheckWidgets();
            tipsItem.Init();
            tipsItem.BindingEvent();
            tipsItem.Reset();
            tipsItem.FillTipsData(mailType, pageNum);
            tipsItem.name = namingIndex.ToString("d3");
            list.Add(tipsItem);
            grid.repositionNow = true;
        }

        private void AddAcceptTipsItem()
        {
            List<MailData> mailList = RoleMailData.Instance.GetMailAcceptList();
            // The tips entry is shown only while the server total is greater than the number of
            // items loaded locally. Once everything is loaded, it is removed.
            if (RoleMailData.Instance.MailAptAllCount > mailList.Count)
            {
                AddTipsItem(EMailType.Accept);
            }
            else
            {
                RemoveTipsItem(mAcceptItemList, mAcceptGrid);
            }
        }

        private void AddReportTipsItem()
        {
            List<PBReport> mailList = RoleMailData.Instance.GetReportsList();
            if (RoleMailData.Instance.ReportAllCount > mailList.Count)
            {
                AddTipsItem(EMailType.Report);
            }
            else
            {
                RemoveTipsItem(mReportItemList, mReportGrid);
            }
        }

        private void AddSendTipsItem()
        {
            List<MailData> mailList = RoleMailData.Instance.GetMailSendList();
            if (RoleMailData.Instance.MailSendAllCount > mailList.Count)
            {
                AddTipsItem(EMailType.Send);
            }
            else
            {
                RemoveTipsItem(mSendItemList, mSendGrid);
            }
        }

        private void RemoveTipsItem(List<UIMailItem> list, UIGrid grid)
        {
            // Removing from the list inside foreach works here only because the loop breaks right
            // after the removal.
            foreach (UIMailItem item in list)
            {
                if (item.LastItemPageNum != 0)
                {
                    GameObject.Destroy(item.gameObject);
                    list.Remove(item);
                    grid.repositionNow = true;
                    break;
                }
            }
        }

        private void FillAcceptData()
        {
            List<MailData> mailList = RoleMailData.Instance.GetMailAcceptList();
            foreach (MailData data in mailList)
            {
                AddMailItem(mAcceptItemList, mAcceptGrid, EMailType.Accept, data);
            }
            RenameAllAcceptItem();
        }

        public void AddNewAcceptItem(MailData data)
        {
            AddMailItem(mAcceptItemList, mAcceptGrid, EMailType.Accept, data);
            UIMailItem item = mAcceptItemList[mAcceptItemList.Count - 1];
            // The new entry takes "000" and every older entry moves up by one, for example "000"
            // to "001" and "002" to "003". Convert.ToInt32 needs every existing name to be a plain
            // number, which the "d3" naming ensures.
            item.name = "000";
            for (int i = 0; i < mAcceptItemList.Count - 1; i++)
            {
                UIMailItem tmpItem = mAcceptItemList[i];
                int name = Convert.ToInt32(tmpItem.name);
                tmpItem.name = (name + 1).ToString("d3");
            }
            mAcceptGrid.repositionNow = true;
        }

        /// <summary>
        /// Appends without renaming. The caller is expected to call RenameLastAcceptItem afterwards
        /// so the new rows get names.
        /// </summary>
        public void AddAcceptItem(MailData data)
        {
            AddMailItem(mAcceptItemList, mAcceptGrid, EMailType.Accept, data);
        }

        public void RemoveAcceptItem(uint index)
        {
            foreach (UIMailItem item in mAcceptItemList)
            {
                if (index == item.CurMailData.Base.Index)
                {
                    // The unread count goes down only if this mail had not been read. Both
                    // counters are guarded at zero because they are unsigned.
                    if (!item.CurMailData.Base.Readed && RoleMailData.Instance.MailAptNotReadCount > 0)
                        RoleMailData.Instance.MailAptNotReadCount--;
                    if (RoleMailData.Instance.MailAptAllCount > 0)
                        RoleMailData.Instance.MailAptAllCount--;

                    GameObject.Destroy(item.gameObject);
                    mAcceptItemList.Remove(item);
                    mAcceptGrid.repositionNow = true;
                    break;
                }
            }
        }

        private void ClearAllAccept()
        {
            List<MailData> mailList = RoleMailData.Instance.GetMailAcceptList();
            // Mail that still has a reward to claim keeps its place in the unread and total
            // counts. Only mail without a pending reward is subtracted. The > 0 checks stop the
            // uint counters from wrapping below zero.
            for (int i = mailList.Count - 1; i >= 0; i--)
            {
                MailData data = mailList[i];
                if (!data.Reward.CanAward)
                {
                    if (!data.Base.Readed && RoleMailData.Instance.MailAptNotReadCount > 0)
                        RoleMailData.Instance.MailAptNotReadCount--;
                    if (RoleMailData.Instance.MailAptAllCount > 0)
                        RoleMailData.Instance.MailAptAllCount--;
                }
            }
            // The local data list is emptied regardless of rewards, and every row is destroyed.
            // The naming and page counters go back to their start values so the next fill begins
            // at "000" and page 1.
            mailList.Clear();
            foreach (UIMailItem item in mAcceptItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            mAcceptItemList.Clear();
            mAcceptNamingIndex = 0;
            mAcceptPageNum = 1;

            // Sent after the local clear, with the accept tab type and 0.
            NetworkClient.Instance.SendMsgLastMail((uint)EMailType.Accept, 0);
        }

        private void FillReportData()
        {
            List<PBReport> reportList = RoleMailData.Instance.GetReportsList();
            foreach (PBReport data in reportList)
            {
                AddReportItem(data.Base);
            }
            RenameAllReportItem();
        }

        private void AddReportItem(PBReportBase pBReportBase)
        {
            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(mReportGrid.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.MailItem));
            UIMailItem item = go.GetComponent<UIMailItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillReportData(pBReportBase);
            mReportItemList.Add(item);
            mReportGrid.repositionNow = true;
        }

        public void AddNewReportData(PBReportBase pBReportBase)
        {
            AddReportItem(pBReportBase);
            UIMailItem item = mReportItemList[mReportItemList.Count - 1];
            item.name = "000";
            for (int i = 0; i < mReportItemList.Count - 1; i++)
            {
                UIMailItem tmpItem = mReportItemList[i];
                int name = Convert.ToInt32(tmpItem.name);
                tmpItem.name = (name + 1).ToString("d3");
            }
            mReportGrid.repositionNow = true;
        }

        public void AddReportData(PBReportBase pBReportBase)
        {
            AddReportItem(pBReportBase);
        }

        public void RemoveReportItem(uint index)
        {
            foreach (UIMailItem item in mReportItemList)
            {
                if (index == item.RBase.Index)
                {
                    if (!item.RBase.Readed && RoleMailData.Instance.ReportNotReadCount > 0)
                        RoleMailData.Instance.ReportNotReadCount--;
                    if (RoleMailData.Instance.ReportAllCount > 0)
                        RoleMailData.Instance.ReportAllCount--;

                    GameObject.Destroy(item.gameObject);
                    mReportItemList.Remove(item);
                    mReportGrid.repositionNow = true;
                    break;
                }
            }
        }

        private void ClearAllReport()
        {
            // Reports have no pending-reward exception, so both counts are set straight to zero.
            RoleMailData.Instance.ReportNotReadCount = 0;
            RoleMailData.Instance.ReportAllCount = 0;
            List<PBReport> reportList = RoleMailData.Instance.GetReportsList();
            reportList.Clear();
            foreach (UIMailItem item in mReportItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            mReportItemList.Clear();
            mReportNamingIndex = 0;
        }

        private void FillSendData()
        {
            List<MailData> mailList = RoleMailData.Instance.GetMailSendList();
            foreach (MailData data in mailList)
            {
                AddMailItem(mSendItemList, mSendGrid, EMailType.Send, data);
            }
            RenameAllSendItem();
        }

        public void AddNewSendItem(MailData data)
        {
            AddMailItem(mSendItemList, mSendGrid, EMailType.Send, data);
            UIMailItem item = mSendItemList[mSendItemList.Count - 1];
            item.name = "000";
            for (int i = 0; i < mSendItemList.Count - 1; i++)
            {
                UIMailItem tmpItem = mSendItemList[i];
                int name = Convert.ToInt32(tmpItem.name);
                tmpItem.name = (name + 1).ToString("d3");
            }
            mSendGrid.repositionNow = true;
        }

        public void AddSendItem(MailData data)
        {
            AddMailItem(mSendItemList, mSendGrid, EMailType.Send, data);
        }

        public void RemoveSendItem(uint index)
        {
            foreach (UIMailItem item in mSendItemList)
            {
                if (index == item.CurMailData.Base.Index)
                {
                    // Sent mail has no unread count, so only the total changes here.
                    RoleMailData.Instance.MailSendAllCount--;
                    GameObject.Destroy(item.gameObject);
                    mSendItemList.Remove(item);
                    mSendGrid.repositionNow = true;
                    break;
                }
            }
        }

        private void ClearAllSend()
        {
            RoleMailData.Instance.MailSendAllCount = 0;
            List<MailData> mailList = RoleMailData.Instance.GetMailSendList();
            mailList.Clear();
            foreach (UIMailItem item in mSendItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            mSendItemList.Clear();
            mSendNamingIndex = 0;
        }

        public void AskLastMailSuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
        }

        public void RenameLastAcceptItem(int lastCount)
        {
            int first = mAcceptItemList.Count - lastCount;
            // Walks backwards, so with a naming counter of 5 and lastCount 3 the last item becomes
            // "005", the one before it "006" and the third from last "007". lastCount must not
            // exceed the list length, or first goes negative and the loop indexes below zero.
            for (int i = mAcceptItemList.Count - 1; i >= first; i--)
            {
                UIMailItem item = mAcceptItemList[i];
                item.name = (mAcceptNamingIndex++).ToString("d3");
            }
            AddAcceptTipsItem();
        }

        public void RenameLastReportItem(int lastCount)
        {
            int first = mReportItemList.Count - lastCount;
            // Same naming as RenameLastAcceptItem, applied to the report list.
            for (int i = mReportItemList.Count - 1; i >= first; i--)
            {
                UIMailItem item = mReportItemList[i];
                item.name = (mReportNamingIndex++).ToString("d3");
            }
            AddReportTipsItem();
        }

        public void RenameLastSendItem(int lastCount)
        {
            // Same naming as RenameLastAcceptItem, applied to the send list.
            int first = mSendItemList.Count - lastCount;
            for (int i = mSendItemList.Count - 1; i >= first; i--)
            {
                UIMailItem item = mSendItemList[i];
                item.name = (mSendNamingIndex++).ToString("d3");
            }
            AddSendTipsItem();
        }

        /// <summary>
        /// Names run from the end of the list backwards, so the last entry gets "000". With three
        /// items this gives list[2]="000", list[1]="001" and list[0]="002". The counter ends at the
        /// next free number, which the tips item then takes.
        /// </summary>
        private void RenameAllAcceptItem()
        {
            mAcceptNamingIndex = 0;
            for (int i = mAcceptItemList.Count - 1; i >= 0; i--)
            {
                UIMailItem item = mAcceptItemList[i];
                item.name = (mAcceptNamingIndex++).ToString("d3");
            }
            AddAcceptTipsItem();
            mAcceptGrid.repositionNow = true;
        }

        private void RenameAllReportItem()
        {
            mReportNamingIndex = 0;
            for (int i = mReportItemList.Count - 1; i >= 0; i--)
            {
                UIMailItem item = mReportItemList[i];
                item.name = (mReportNamingIndex++).ToString("d3");
            }
            AddReportTipsItem();
            mReportGrid.repositionNow = true;
        }

        private void RenameAllSendItem()
        {
            mSendNamingIndex = 0;
            for (int i = mSendItemList.Count - 1; i >= 0; i--)
            {
                UIMailItem item = mSendItemList[i];
                item.name = (mSendNamingIndex++).ToString("d3");
            }
            AddSendTipsItem();
            mSendGrid.repositionNow = true;
        }

        private void UpdateShow(int deltaSeconds)
        {
            SetAcceptCount();
            SetReportCount();
            SetSendCount();
            SetAcceptUnreadShow();
            SetReportUnreadShow();
            SetMailTipsAndDeleteButtonEnabled();
        }

        public void SetAcceptItemAlreadyAward(uint index)
        {
            foreach (UIMailItem item in mAcceptItemList)
            {
                if (index == item.CurMailData.Base.Index)
                {
                    // Only the local flag is changed. It decides whether this mail keeps its
                    // counts when the tab is cleared.
                    item.CurMailData.Reward.CanAward = false;
                    break;
                }
            }
        }
    }
}
