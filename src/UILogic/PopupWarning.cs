/*
 * Lists incoming attack warnings as UIWarningItem rows in a scrollable grid. AddWarning builds one
 * row from a prefab and requests a Countdown timer that ticks every 1.0 second. Countdown lowers
 * each row's ReachTime and refreshes the row's display only while the Warning popup is showing.
 * RemoveWarning deletes a row by its WarningIndex; when the last row goes, it stops the timer,
 * clears the main-UI warning tips and hides. Closing also hides the RedWarning popup, and the
 * defence button opens the guild defence popup only for a player who belongs to an army.
 */
using UnityEngine;
using System.Collections.Generic;


namespace UILogic
{
    public class PopupWarning : PopupBase    
    {
        public UIButton mCloseButton;
        public UIGrid mGrid;
        public UIScrollView mScrollView;
        public UIButton mDefenceButton;  //一键防守按钮


        /// <summary>
        /// Rows are added only by AddItem and removed only by RemoveWarning; WarningIndex is the
        /// key used to find a row.
        /// </summary>
        private List<UIWarningItem> mWarningItemList = new List<UIWarningItem>();

        public int GetWarningListCount()
        {
            // Returns 0 when the list is null.
            if(this.mWarningItemList != null)
            {
                return mWarningItemList.Count;
            }
            return 0;
        }

        public bool HaveWarning
        {
            get
            {
                if (this.mWarningItemList.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        override public void CheckWidgets()
        {

        }

        override public void Init()
        {

        }

        override public void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;

            UIEventListenerEx.Get(mDefenceButton.gameObject).onClick = OnClickDefence;
        }

        override public void Reset()
        {

        }

        override public void RegisterEvent()
        {

        }


        //一键防守
        void OnClickDefence(GameObject go)
        {
            //无军团直接返回,有则跳转

            if (string.IsNullOrEmpty(Common.Singleton<Data.RoleBaseData>.Instance.ArmyName))
            {
                // The player has no army name, so only a tip is shown and no navigation happens.
                Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.GuildDefenceTips);

                return;
            }

            //有军团隐藏菜单界面
            this.OnClickClose(null);
            Common.Singleton<PopupManager>.Instance.GuildMemberDefencePopup.ShowPopup();
        }

        void OnClickClose(GameObject go)
        {
            Hide();
            // Besides hiding itself, this hides the RedWarning popup and the main-UI warning tips.
            CloseWarnIngUI();
        }

        private void CloseWarnIngUI()
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.RedWarning);
            Common.Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetWarningTipsVisible(false);
        }


        public override void Show()
        {
            base.Show();
            // Resets the vertical scroll bar to 0 each time the popup opens.
            mScrollView.verticalScrollBar.value = 0.0f;
            // Lays out the grid immediately instead of waiting for the repositionNow flag that
            // AddItem and RemoveWarning set.
            mGrid.Reposition();
        }

        private void AddItem(uint index, string attackerName, uint posX, uint posY, long reachTime)
        {
            Config.UIItemPrefabInfo info = Common.Singleton<Config.ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(mGrid.gameObject, Common.ResourcesManager.LoadPrefab(info.WarningItem));
            UIWarningItem warningItem = item.GetComponent<UIWarningItem>();
            // Each new row runs CheckWidgets, Init, BindingEvent and Reset in that order before
            // FillData gives it content.
            warningItem.CheckWidgets();
            warningItem.Init();
            warningItem.BindingEvent();
            warningItem.Reset();
            warningItem.FillData(index, attackerName, posX, posY, reachTime);
            mWarningItemList.Add(warningItem);
            mGrid.repositionNow = true;
        }

        public void AddWarning(bool isSingleWarning, uint index, string attackerName, uint posX, uint posY, long reachTime)
        {
            AddItem(index, attackerName, posX, posY, reachTime);
            // Every call requests a Countdown timer with a 1.0-second interval; RemoveWarning
            // kills it only when the list becomes empty.
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
            // Only when isSingleWarning is true does this refresh the main UI's warning info.
            if (isSingleWarning)
            {
                Common.Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetWarningInfo();
            }
        }

        public void RemoveWarning(uint index)
        {
            foreach (UIWarningItem item in mWarningItemList)
            {
                if (index == item.WarningIndex)
                {
                    Destroy(item.gameObject);
                    // The method returns right after this removal, so the foreach never continues
                    // over the changed list.
                    mWarningItemList.Remove(item);
                    mGrid.repositionNow = true;

                    if (mWarningItemList.Count <= 0)
                    {
                        Common.Singleton<Common.TimerManager>.Instance.KillTimer(Countdown);
                        Common.Singleton<UIManager>.Instance.MainUI.FuncIconScript.CloseWarningTips();
                        Common.Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetWarningInfo();
                        Hide();
                    }
                    return;
                }
            }
            // Reached only when no row has the given index; the list is left unchanged.
            Common.Output.Error(string.Format("PopupWarning.RemoveWarning(), index={0} is error", index));
        }

        public UIWarningItem GetWarningItem(uint index)
        {
            foreach (UIWarningItem item in mWarningItemList)
            {
                if (index == item.WarningIndex)
                {
                    return item;
                }
            }
            return null;
        }

        public long GetMinReachTime()
        {
            if (mWarningItemList.Count <= 0)
            {
                // -1 means there are no warnings.
                return -1;
            }
            // Example: reach times 30, 12 and 45 give 12.
            long minReachTime = mWarningItemList[0].ReachTime;
            foreach (UIWarningItem item in mWarningItemList)
            {
                if (minReachTime > item.ReachTime)
                {
                    minReachTime = item.ReachTime;
                }
            }
            return minReachTime;
        }

        private void Countdown(int deltaSeconds)
        {
            foreach (UIWarningItem item in mWarningItemList)
            {
                // Rows whose ReachTime is already 0 are skipped.
                if (item.ReachTime > 0)
                {
                    // The row's display refreshes only while the popup is showing, but ReachTime
                    // decreases either way.
                    if (Common.Singleton<PopupManager>.Instance.IsShow(PopupType.Warning))
                    {
                        item.UpdateReachTime();
                    }
                    item.ReachTime -= deltaSeconds;
                    // Clamps at zero: a ReachTime of 3 with deltaSeconds 5 becomes -2 and is then
                    // set to 0.
                    if (item.ReachTime < 0)
                    {
                        item.ReachTime = 0;
                    }
                }
            }
        }
    }
}
