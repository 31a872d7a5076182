/*
 * Runs a two-tab panel of activities and notices, and keeps a red count badge for each tab plus a
 * combined effect flag on the main UI's function icon. ShowTab opens the panel, selects a tab and
 * scrolls that tab's list to the top during the opening animation. It then flags the other tab, so
 * the first later click on that tab also scrolls it to the top. Activity items are handed to
 * ActivityS, while notices are refilled from RoleNoticeData into NoticeGridScript. Removing an
 * activity, changing its effect, refilling notices and marking a notice read each end in
 * RefreshIconEffect, which recounts both tabs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Data;
using Protocol;
using Config;
using Common;
using Network;
using Scene;

namespace UILogic
{
    /// <summary>
    /// 活动公告页.
    /// </summary>
    public class UIActivityNotice : UIBase
    {
        #region UI组件变量

        //*[TYPE]* UI组件变量 *BEGIN*//
        public UIButton CloseButton;

        /// <summary>
        /// Its spriteName is swapped by SwitchMainBoxSprite between the configured box with a
        /// sub-tab strip and the box without one.
        /// </summary>
        public UISprite MainBoxSprite;

        /// <summary>
        /// ToggleArray index 0 gets the activity click handler and index 1 the notice handler; the
        /// selected index is compared with EActivityNoticeTab values cast to int, so those enum
        /// values and the toggle order must line up.
        /// </summary>
        public TabScript Tabs;

        public ActivityScript ActivityS;

        /// <summary>
        /// Badge for the activity tab; SetCountTips hides it whenever the count is zero or less.
        /// </summary>
        public UILabel ActivityCountTipsLabel;

        /// <summary>
        /// Badge for the notice tab, driven by RefreshNoticeIconEffect through SetCountTips.
        /// </summary>
        public UILabel NoticeCountTipsLabel;

        /// <summary>
        /// Pooled notice rows; ItemList is reused across refills, so hidden leftovers stay in it
        /// and the loops below skip inactive entries.
        /// </summary>
        public NoticeItemGrid NoticeGridScript;
        //*[TYPE]* UI组件变量 *END*//

        #endregion

        #region 脚本工具生成的代码
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            AddActivityItem(10000, 38);
        }

        public override void BindingEvent()
        {
            //*[TYPE]* 事件绑定 *BEGIN*//
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            // Only these two toggles get handlers, and each handler runs its optional scroll
            // before restyling the main box.
            UIEventListenerEx.Get(Tabs.ToggleArray[0].gameObject).onClick = OnClickActivityTab;
            UIEventListenerEx.Get(Tabs.ToggleArray[1].gameObject).onClick = OnClickNoticeTab;
            //*[TYPE]* UI事件绑定 *END*//
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        //*[TYPE]* UI事件处理 *BEGIN*//
        private void OnClickClose(GameObject go)
        {
            // Closing switches to the Main UI through UIManager rather than hiding this panel
            // itself.
            UIManager.Instance.ShowUI(UIType.Main);
        }

        /// <summary>
        /// 点击活动Tab.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickActivityTab(GameObject go)
        {
            // Set only by ShowTab when the notice tab was opened first; clearing it here makes the
            // scroll happen on the first click alone, with zero duration.
            if (mActivityScrollToTop)
            {
                mActivityScrollToTop = false;
                ActivityS.ScrollToTop(0);
            }
            // Runs on every click, so the box style follows whichever tab Tabs now reports as
            // selected.
            SwitchMainBoxSprite();
        }
        //*[TYPE]* UI事件处理 *END*//

        /// <summary>
        /// 点击公告Tab.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickNoticeTab(GameObject go)
        {
            if (mNoticeScrollToTop)
            {
                mNoticeScrollToTop = false;
                NoticeGridScript.ScrollToEdge(EListEdge.Top, 0f);
            }
            SwitchMainBoxSprite();
        }
        #endregion

        /// <summary>
        /// 打开指定活动或者公告.
        /// </summary>
        /// <param name="tab">Tab.</param>
        public void ShowTab(EActivityNoticeTab tab)
        {
            // The panel is shown before the tab is selected and scrolled, so the scroll below
            // overlaps the opening animation.
            UIManager.Instance.ShowUI(UIType.ActivityNotice);
            SetTabSelectedState(tab);

            // Branches on the index Tabs reports after selection rather than on the tab argument.
            if (Tabs.GetSelectedTabIndex() == (int)EActivityNoticeTab.Activity)
            {
                ActivityS.SetSelectTab(EActivityTab.TimeLimit);
                // The scroll takes half of InAnimationLength, finishing while the panel is still
                // animating in.
                ActivityS.ScrollToTop(InAnimationLength * 0.5f);
                // The notice list was not scrolled on this open, so its first later click scrolls
                // it to the top.
                mNoticeScrollToTop = true;
            }
            else
            {
                NoticeGridScript.ScrollToEdge(EListEdge.Top, InAnimationLength * 0.5f);
                // Mirror case: the notice tab was opened, so the activity list is flagged for a
                // one-time scroll.
                mActivityScrollToTop = true;
            }
        }

        /// <summary>
        /// 切换选择Tab时左边主面板的样式.
        /// </summary>
        private void SwitchMainBoxSprite()
        {
            var iconInfo = ConfigManager.Instance.IconConfig.GetInfo();
            // The activity tab has a sub-tab strip (ActivityS.SetSelectTab), so it gets the
            // HasSubTabMainBox sprite; the notice tab gets the other one.
            if (Tabs.GetSelectedTabIndex() == (int)EActivityNoticeTab.Activity)
            {
                this.MainBoxSprite.spriteName = iconInfo.HasSubTabMainBox;
            }
            else
            {
                this.MainBoxSprite.spriteName = iconInfo.WithoutSubTabMainBox;
            }
        }

        /// <summary>
        /// 设置选择Tab.
        /// </summary>
        /// <param name="tab">Tab.</param>
        private void SetTabSelectedState(EActivityNoticeTab tab)
        {
            var iconInfo = ConfigManager.Instance.IconConfig.GetInfo();
            // Activities are re-sorted only when the activity tab is requested, and before Tabs
            // changes selection.
            if (EActivityNoticeTab.Activity == tab)
            {
                // 择优选中.
                this.ActivityS.SortActivityItem();
            }
            Tabs.SetTabSelectedState((int)tab);
            SwitchMainBoxSprite();
        }

        /// <summary>
        /// 设置红问号计数标签文字.
        /// </summary>
        /// <param name="countTipsLabel">计数标签.</param>
        /// <param name="tipsCount">计数.</param>
        private void SetCountTips(UILabel countTipsLabel, int tipsCount)
        {
            // Example: 3 shows the label with text "3"; 0 hides the label and leaves its old text
            // untouched.
            if (tipsCount > 0)
            {
                BitUnity.SetActiveSelf(countTipsLabel.gameObject, true);
                countTipsLabel.text = tipsCount.ToString();
            }
            else
            {
                BitUnity.SetActiveSelf(countTipsLabel.gameObject, false);
            }
        }

        /// <summary>
        /// 刷新红问号计数.
        /// </summary>
        public void RefreshIconEffect()
        {
            // Both counts are computed first so both badges update; the main icon effect is on if
            // either is positive. Example: 0 activities and 2 notices hides the activity badge,
            // shows "2" on the notice badge and turns the effect on.
            int activityCount = RefreshActivityIconEffect();
            int noticeCount = RefreshNoticeIconEffect();
            Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetActivityEffectVisible(activityCount > 0 || noticeCount > 0);
        }

        #region 活动
        /// <summary>
        /// 添加一个活动项.
        /// </summary>
        /// <returns>The activity item.</returns>
        /// <param name="activityID">Activity I.</param>
        /// <param name="configID">Config I.</param>
        public UIActivityItem AddActivityItem(uint activityID, uint configID)
        {
            // Only delegates to ActivityS; unlike removal, it does not refresh the badges.
            return ActivityS.AddActivityItem(activityID, configID);
        }

        /// <summary>
        /// 通过活动Id获取UIActivityItem.
        /// </summary>
        /// <returns>The activity item.</returns>
        /// <param name="activityID">Activity I.</param>
        public UIActivityItem GetActivityItem(uint activityID)
        {
            return ActivityS.GetActivityItem(activityID);
        }

        /// <summary>
        /// 移除指定的活动.
        /// </summary>
        /// <param name="activityID">Activity I.</param>
        public void RemoveActivityItem(uint activityID)
        {
            // Badges are recounted after removal so the removed item no longer counts.
            ActivityS.RemoveActivityItem(activityID);
            RefreshIconEffect();
        }

        /// <summary>
        /// 设置是否有活动特效.
        /// </summary>
        /// <param name="activityID">Activity I.</param>
        public void SetActivityEffect(uint activityID, bool isNew)
        {
            // isNew is stored on the item by ActivityS, then every badge is recounted.
            ActivityS.SetActivityEffect(activityID, isNew);            
            RefreshIconEffect();
        }

        /// <summary>
        /// 刷新活动的红问号.
        /// </summary>
        private int RefreshActivityIconEffect()
        {
            // ActivityS reports the count itself; this method only shows it and passes it back to
            // RefreshIconEffect.
            int activityCount = ActivityS.RefreshIconEffect();            
            SetCountTips(ActivityCountTipsLabel, activityCount);
            return activityCount;
        }
        #endregion

        #region 公告
        /// <summary>
        /// 填充公告页面列表.
        /// </summary>
        public void RefillNoticeInfo()
        {
            // The list order comes from RoleNoticeData; the loop below shows it reversed.
            List<NoticeBaseData> noticeGroupList = RoleNoticeData.Instance.GetNoticeBaseDataList();
            int noticeCount = noticeGroupList.Count;
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            NoticeGridScript.InitItemPrefabPath(prefabInfo.NoticeItem);
            // The pool grows to at least noticeCount rows, then every row is hidden so rows left
            // from an earlier, longer list do not stay visible.
            this.NoticeGridScript.ExpandCreateItem(noticeCount);
            this.NoticeGridScript.HideAllItem();
            if (noticeCount > 0)
            {
                int index = 0;
                // Reversed fill: with 3 notices, row 0 gets list[2], row 1 gets list[1] and row 2
                // gets list[0], so the last list entry is shown first.
                for (int i = noticeCount - 1; i >= 0; i--)
                {
                    UINoticeItem item = this.NoticeGridScript.ItemList[index++];
                    item.FillData(noticeGroupList[i]);
                }
                // Layout is recomputed only when rows were filled; an empty list leaves every row
                // hidden.
                NoticeGridScript.RepositionList();
            }
            // Runs even for an empty list, which sets the notice badge count to zero.
            RefreshIconEffect();
        }

        /// <summary>
        /// 设置一条公告为已读.
        /// </summary>
        /// <param name="index">Index.</param>
        public void SetNoticeAlreadyRead(ulong index)
        {
            // Matches only active rows by their Index and stops at the first match; if none
            // matches, nothing is marked but badges are still recounted.
            for (int i = 0; i < this.NoticeGridScript.ItemList.Count; i++)
            {
                UINoticeItem item = this.NoticeGridScript.ItemList[i];
                if (BitUnity.GetActiveSelf(item.gameObject))
                {
                    if (index == item.Index)
                    {
                        item.SetAlreadyRead();
                        break;
                    }
                }
            }
            RefreshIconEffect();
        }

        /// <summary>
        /// 刷新公告的红问号.
        /// </summary>
        private int RefreshNoticeIconEffect()
        {
            // A visible notice counts if it is unread, or if it is read and RoleNoticeData reports
            // its award not yet taken. Example: rows unread, read-unclaimed and read-claimed give
            // 2.
            int count = 0;
            for (int i = 0; i < this.NoticeGridScript.ItemList.Count; i++)
            {
                UINoticeItem item = this.NoticeGridScript.ItemList[i];
                if (BitUnity.GetActiveSelf(item.gameObject))
                {
                    if (!item.Readed)
                    {
                        count++;
                    }
                    else
                    {
                        NoticeData data = RoleNoticeData.Instance.GetNoticeData(item.Index);
                        // A read row with no matching NoticeData is not counted.
                        if (data != null)
                        {
                            if (!data.AlreadyAward)
                            {
                                count++;
                            }
                        }
                    }
                }
            }
            SetCountTips(NoticeCountTipsLabel, count);
            return count;
        }

        /// <summary>
        /// 请求公告内容成功回调.
        /// </summary>
        /// <param name="noticeData">Notice data.</param>
        public void AskNoticeContentSuccess(NoticeData noticeData)
        {
            // Closes the Wait popup, then hands the content to NoticeUI before the row is marked
            // read and the badges recounted.
            PopupManager.Instance.HidePopup(PopupType.Wait);
            Singleton<UIManager>.Instance.NoticeUI.ShowNotice(noticeData);
            SetNoticeAlreadyRead(noticeData.Index);
        }
        #endregion

        #region Field
        // 下一次点击活动Tab滚到顶部.
        private bool mActivityScrollToTop = false;
        // 下一次点击公告Tab滚到顶部.
        private bool mNoticeScrollToTop = false;
        #endregion Field
    }
}
