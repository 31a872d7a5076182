/*
 * Runs the practice record screen, listing the role's practice records newest-first in a reusable
 * grid. Init points the grid at the configured item prefab, and FillRecordData fills the rows from
 * RolePracticeData. RemoveRecordItem and CheckPracticeSuccess find a row by record Index, looking
 * only at active rows, then clear it or mark it as read. Closing returns to the military exercise
 * screen.
 */
using Config;
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    public class UIPracticeRecord : UIBase
    {
        public UIButton CloseButton;
        public PracticeRecordGrid RecordGrid;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            UIItemPrefabInfo info = Common.Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            RecordGrid.InitItemPrefabPath(info.PracticeRecordItem);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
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
            // Scrolls the list to its top edge, passing InAnimationLength.
            RecordGrid.ScrollToEdge(EListEdge.Top, InAnimationLength);
        }

        private void OnClickClose(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.MilitaryExercise);
        }

        public void FillRecordData()
        {
            List<PracticeRecordData> dataList = Common.Singleton<RolePracticeData>.Instance.GetRecordList();
            // Makes the grid provide rows for every record, then hides them all so that only the
            // rows filled below become visible.
            RecordGrid.ExpandCreateItem(dataList.Count);
            RecordGrid.HideAllItem();

            int index = 0;
            // Walks the list backwards, so the last record lands in the first grid row. Example:
            // with 3 records, record 2 goes to row 0 and record 0 to row 2.
            for (int i = dataList.Count - 1; i >= 0; --i)
            {
                PracticeRecordData recordData = dataList[i];
                UIPracticeRecordItem item = RecordGrid.ItemList[index++];
                item.FillData(recordData);
            }

            RecordGrid.RepositionList();
        }

        public void RemoveRecordItem(UInt32 index)
        {
            for (int i = 0; i < RecordGrid.ItemList.Count; ++i)
            {
                UIPracticeRecordItem item = RecordGrid.ItemList[i];
                // Inactive rows are skipped, so a hidden row still carrying an old Index cannot
                // match.
                if (Common.BitUnity.GetActiveSelf(item.gameObject) && index == item.Index)
                {
                    // The row's Reset zeroes its fields and deactivates it, and the reposition
                    // then closes the gap.
                    item.Reset();
                    RecordGrid.RepositionList();
                    break;
                }
            }
        }

        public void CheckPracticeSuccess(UInt32 index)
        {
            // Hides the wait popup first, even when no row matches the index.
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            for (int i = 0; i < RecordGrid.ItemList.Count; ++i)
            {
                UIPracticeRecordItem item = RecordGrid.ItemList[i];
                if (Common.BitUnity.GetActiveSelf(item.gameObject) && index == item.Index)
                {
                    item.SetReadedState(true);
                    break;
                }
            }
        }
    }
}
