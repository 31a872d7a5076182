/*
 * Shows floating number-change tips for fighting power and gold: each change instantiates a prefab
 * item under the full-screen sprite after pushing every existing tip, here and in the fly tips
 * popup, 60 units up. Fighting changes can be held back two ways: a count delay sums changes until
 * a set number has arrived, and a time window sums changes and shows the total once via Invoke.
 * mExsitTips holds live tips newest first.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Common;

namespace UILogic
{
    public class PopupNumChange : PopupBase
    {
        private List<UINumChangeItem> mExsitTips = new List<UINumChangeItem>();
        #region System Function
        public override void CheckWidgets()
        {

        }
        public override void Init()
        {

        }

        // 延迟显示战力变化
        private bool m_IsDelayShowFighting = false;
        private int m_DelayFightingNum = 0;
        private int m_MaxDelayCount = 0; // 要延迟几次变化
        private int m_CurDelayCount = 0; //当前延迟次数(最大值为m_MaxDelayCount)
        /// <summary>
        /// Example: SetDelayFighting(true, 3) then changes of 100, 50 and 20 show one tip of 170 on
        /// the third call. A count of 0 shows the next change at once. Calling with false flushes
        /// any held sum immediately.
        /// </summary>
        public void SetDelayFighting(bool isDelay, int count = 0)
        {
            m_IsDelayShowFighting = isDelay;
            m_MaxDelayCount = count;
            m_CurDelayCount = 0;
            if (isDelay)
            {
                m_DelayFightingNum = 0;
            }

            if (!m_IsDelayShowFighting && m_DelayFightingNum != 0)
            {
                ShowFightingChange(m_DelayFightingNum);
                m_DelayFightingNum = 0;
            }
        }
        /// <summary>
        /// For duration seconds after this call fighting changes are summed and shown once,
        /// delayTime seconds after the first of them.
        /// </summary>
        public void SetTimeDelay(float delayTime, float duration)
        {
            m_TimeDelayNum = 0;
            m_DelayTime = delayTime;
            m_DelayEndTime = Time.time + duration;
        }
        public override void BindingEvent()
        {

        }

        public override void Reset()
        {

        }

        public override void Show()
        {
            this.SetPanelActive(true);
        }
        public override void Hide()
        {
            this.SetPanelActive(false);
        }
        #endregion

        public void ShowFightingChange(int num)
        {
            if (m_IsDelayShowFighting)
            {
                ++m_CurDelayCount; //执行延迟次数加1
                m_DelayFightingNum += num;
                if (!IsDelayCountOver()) //延迟次数不够
                {
                    return;
                }

                num = m_DelayFightingNum;
                m_DelayFightingNum = 0;
                m_IsDelayShowFighting = false;
            }

            if (Time.time > m_DelayEndTime)
            {
                UINumChangeItem item = Show(num); 
                IconInfo info = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
                item.SetSprite(info.FightingNumChangeItem);
            }
            else
            {
                m_TimeDelayNum += num;
                // Invoke looks the method up by name, so renaming DelayShowFightingChange breaks
                // this; IsInvoking keeps a single pending call per window.
                if (!IsInvoking("DelayShowFightingChange"))
                    Invoke("DelayShowFightingChange", m_DelayTime);
            }
        }

        float m_DelayTime;

        float m_DelayEndTime;

        int m_TimeDelayNum;//时间级的延迟,不区分次数

        void DelayShowFightingChange()
        {
            // A window whose changes cancel out to zero shows no tip.
            if (m_TimeDelayNum == 0)
                return;
            int delayNum = m_TimeDelayNum;
            m_TimeDelayNum = 0;
            UINumChangeItem item = Show(delayNum);
            IconInfo info = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            item.SetSprite(info.FightingNumChangeItem);
        }
        //延迟次数是否达到
        private bool IsDelayCountOver()
        {
            if (m_MaxDelayCount == 0 || m_CurDelayCount >= m_MaxDelayCount)
            {
                return true;
            }

            return false;
        }

        public void ShowGoldChange(int num)
        {
            UINumChangeItem item = Show(num);
            IconInfo info = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            item.SetSprite(info.GoldNumChangeItem);
        }

        /// <summary>
        /// The item's setup calls run in the order CheckWidgets, Init, BindingEvent, Reset before
        /// Show(num), and the popup is activated in case it was hidden.
        /// </summary>
        private UINumChangeItem Show(int num)
        {
            const float MoveUpLength = 60f;//在战力、银币变换的时候，飘字提示栏整体要往上移
            Singleton<UILogic.PopupManager>.Instance.FlyTipsPopup.MoveUpExsitTips(MoveUpLength);
            MoveUpExsitTips(MoveUpLength);
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();

            GameObject go = NGUITools.AddChild(mFullScreenSprite.gameObject, Common.ResourcesManager.LoadPrefab(prefabInfo.NumChangeItem));
            UINumChangeItem uiItem = go.GetComponent<UINumChangeItem>();
            uiItem.CheckWidgets();
            uiItem.Init();
            uiItem.BindingEvent();
            uiItem.Reset();

            uiItem.Show(num);

            this.Show();
            mExsitTips.Insert(0, uiItem);
            return uiItem;
        }

        private void RemoveFinishedTips()
        {
            // Walks from the oldest tip and stops at the first one still running, so a finished
            // tip behind a running one stays listed until that one finishes.
            for (int i = mExsitTips.Count - 1; i >= 0; i--)
            {
                if (!mExsitTips[i].IsOver)
                {
                    break;
                }
                mExsitTips.RemoveAt(i);
            }
        }

        public void MoveUpExsitTips(float length)
        {
            RemoveFinishedTips();
            for (int i = mExsitTips.Count - 1; i >= 0; i--)
            {
                mExsitTips[i].MoveUp(length);
            }
        }
    }
}
