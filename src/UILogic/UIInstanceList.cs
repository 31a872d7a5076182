/*
 * Lists the guild trial instances. Init gives each preset item its array position as its index and
 * runs its lifecycle. FillData refreshes the attack-count label and every item. Show scrolls back
 * to the top and, if a task sent the player here, shows that task's tip once.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;

namespace UILogic
{
    /// <summary>
    /// 试炼副本列表
    /// </summary>
    public class UIInstanceList : UIBase
    {      
        public UILabel            m_attackNumLabel;
        public UIButton           m_dectButton;
        public UIButton           m_closeButton;
        public UIScrollView       m_scrollView;
        public UIInstanceItem[]   m_itemArray;

        private uint mTaskGotoID                      = 0u;

        private List<UIInstanceItem> m_itemList = new List<UIInstanceItem>();

        public uint TaskGotoID
        {
            set
            {
                mTaskGotoID = value;
            }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            for (uint i = 0; i < m_itemArray.Length; ++i)
            {
                UIInstanceItem item = m_itemArray[i];
                // Array order decides which instance block each item shows.
                item.Index = i;
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
                m_itemList.Add(item);
            }
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_dectButton.gameObject).onClick        = OnClickDect;
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick       = OnClickClose;
        }

        public override void Reset()
        {
        } 
        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            base.Show();
            m_scrollView.verticalScrollBar.value = 0f;

            // 0 means no task; the id is cleared after use, so later Shows don't repeat the tip.
            if (mTaskGotoID != 0)
            {
                TaskInfo taskInfo = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(mTaskGotoID);
                FlyTips.ShowTaskTips(taskInfo.goToTips);
                mTaskGotoID = 0;
            }
        }

        public void FillData()
        {
            Global.SetAttackCopyCount(m_attackNumLabel);

            foreach (UIInstanceItem item in m_itemList)
            {
                item.FillData();
            }
        }       

        private void OnClickDect(GameObject go)
        {
            
        }

        private void OnClickClose(GameObject go)
        {
            // Closing returns to the guild UI.
            Singleton<UIManager>.Instance.ShowUI(UIType.Guild);
        }

        /// <summary>
        /// Any instance data change rebuilds all items and the attack count.
        /// </summary>
        public void InstanceDataChange()
        {
            FillData();
        }
    }
}
