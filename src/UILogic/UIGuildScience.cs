/*
 * Controls the guild science panel. Its table holds a guild status row at index 0, followed by one
 * row per guild science entry. FillData grows the table, hides every row and refills the rows from
 * RoleGuildScienceData. While the panel is shown, change handlers update the rows directly; while
 * it is hidden most of them only set mDataChanged, and the next Show replays five handlers once.
 * Every Show then shrinks all rows and scrolls to the top.
 */
using System.Collections.Generic;
using UnityEngine;
using Config;
using Common;
using Network;
using Data;
using Games.GlobeDefine;
using GCGame;

namespace UILogic
{
    public class UIGuildScience : UIBase
    {
        public UIButton mCloseButton;
        public GuildScienceTable ScienceTable;

        /// <summary>
        /// Set by change handlers that run while the panel is hidden, and cleared by Show after it
        /// replays the updates.
        /// </summary>
        private bool mDataChanged = false;

        public List<UIGuildScienceItem> GetScienceItemList()
        {
            return ScienceTable.ItemList;
        }

        #region override function=================================================
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            ScienceTable.InitItemPrefabPath(itemPrefabInfo.GuildScienceItem);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            // Own-resource changes arrive through the event manager, while the other change
            // handlers are public methods.
            Singleton<EventManager>.Instance.AddOwnResChanged(OwnResChanged);
        }

        public override void Show()
        {
            base.Show();

            // The flag is cleared after all five handlers have run, so any of them setting it
            // again is discarded.
            if (mDataChanged)
            {
                DonateCountChanged();
                OwnResChanged();
                UpdateUnlockTips();
                ScienceExpChanged();
                ScienceLvlChanged();

                mDataChanged = false;
            }

            ShrinkAllItem();
        }

        #endregion===================================================================

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Guild);
        }

        public void RefreshAllItem()
        {
            for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
            {
                UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                infoItem.RefreshItem();
            }
        }

        private void ShrinkAllItem()
        {
            for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
            {
                UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                infoItem.ShrinkItem();
            }

            // Rows are repositioned after shrinking so the scroll to the top edge uses the smaller
            // layout.
            ScienceTable.RepositionList();
            ScienceTable.ScrollToEdge(EListEdge.Top, InAnimationLength);
        }

        private void AddItem(UIGuildScienceItem item, uint scienceID)
        {
            // Null rows are skipped. Each row receives the table's scroll view and vertical
            // padding before its data.
            if (item != null)
            {
                item.InitAutoCenterItem(ScienceTable.ScrollView, ScienceTable.Table.padding.y);
                item.FillData(scienceID);
            }
        }

        public void FillData()
        {
            List<GuildScienceData> guildScienceList = RoleGuildScienceData.Instance.GetGuildScienceList();

            // One extra slot for the status row, e.g. 5 science entries need 6 rows, indices 0 to
            // 5.
            ScienceTable.ExpandCreateItem(guildScienceList.Count + 1);
            ScienceTable.HideAllItem();
            UIGuildScienceItem item0 = ScienceTable.ItemList[0];
            AddItem(item0, 0u); // 公会状态行

            int startIndex = 1;
            for (int i = 0; i < guildScienceList.Count; ++i)
            {
                GuildScienceData scienceData = guildScienceList[i];
                // startIndex walks the table from 1, so science entry i fills row i + 1.
                UIGuildScienceItem item = ScienceTable.ItemList[startIndex++];
                AddItem(item, scienceData.ID);
            }
        }

        public void DonateCountChanged()
        {
            if (UIManager.Instance.IsShow(UIType.GuildScience))
            {
                for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
                {
                    UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                    infoItem.ChangeDonateCount();
                }
            }
            else
            {
                mDataChanged = true;
            }
        }

        void OwnResChanged()
        {
            if (UIManager.Instance.IsShow(UIType.GuildScience))
            {
                for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
                {
                    UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                    infoItem.ChangeOwnRes();
                }
            }
            else
            {
                mDataChanged = true;
            }
        }
               
        public void GuildExpChanged()
        {
            // Guild experience only touches the status row and updates it even while the panel is
            // hidden. An empty table is skipped.
            if (ScienceTable.ItemList.Count > 0)
            {
                ScienceTable.ItemList[0].SetGuildExpProgress();
            }
        }

        private void UpdateUnlockTips()
        {            
            for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
            {
                UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                infoItem.SetIsOpen();
            }
        }

        /// <summary>
        /// The status row is updated at once whether or not the panel is shown; only the unlock
        /// tips wait for the next Show.
        /// </summary>
        public void GuildLvlChanged()
        {
            if (ScienceTable.ItemList.Count > 0)
            {
                ScienceTable.ItemList[0].SetGuildLvlInfo();
            }

            if (UIManager.Instance.IsShow(UIType.GuildScience))
            {
                UpdateUnlockTips();
            }
            else
            {
                mDataChanged = true;
            }
        }

        public void ScienceExpChanged()
        {
            if (UIManager.Instance.IsShow(UIType.GuildScience))
            {
                for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
                {
                    UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                    infoItem.SetScienceExpProgress();
                }
            }
            else
            {
                mDataChanged = true;
            }
        }

        public void ScienceLvlChanged()
        {
            if (UIManager.Instance.IsShow(UIType.GuildScience))
            {
                for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
                {
                    UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                    infoItem.SetScienceLvlInfo();
                }
            }
            else
            {
                mDataChanged = true;
            }
        }

        public void DailyResetDonation()
        {
            // Nothing happens outside a guild. Otherwise the stored donate count is reset before
            // the rows read it, and the rows update even while the panel is hidden.
            if (RoleBaseData.Instance.AlreadyJoinGuild)
            {
                RoleGuildScienceData.Instance.ResetDonateCount();

                for (int i = 0; i < ScienceTable.ItemList.Count; ++i)
                {
                    UIGuildScienceItem infoItem = ScienceTable.ItemList[i];
                    infoItem.ChangeDonateCount();
                }
            }
        }
    }
}
