/*
 * One tab of the ranking screen. It owns the rows in a grid, counts how many pages have been
 * offered, and requests data through a delegate set by the screen. Showing the tab the first time
 * requests page 0 together with the own rank. Replies arrive through AskOneselfRankingSuccess,
 * AddRankingData and AskLastRankingBack, which append rows; the last also hides the wait popup and
 * can append a tips row for the next page. Reset destroys all rows and clears the counters so the
 * next show reloads.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIRankingTab : MonoBehaviour
    {
        /// <summary>
        /// Upper bound for m_CurTotalPage; tips rows are offered for pages 1 to 4 at most.
        /// </summary>
        const uint c_MaxPageNum = 4;       
        const uint PerPageNum = 20;  

        public UISprite m_HighlightTabSprite = null;      
        public GameObject m_TabContent = null;
        public UIGrid m_Grid = null;
        public UIToggleEx m_Toggle = null;

        private RequestDataHandler m_RequestSender = null;
        /// <summary>
        /// Set before the request is sent, so switching tabs again never repeats it; only Reset
        /// clears it.
        /// </summary>
        private bool m_IsGotData = false;

        private List<UIRankingItem> m_RankingItemList = new List<UIRankingItem>();

        private uint m_CurTotalPage = 0;
     
        /// <summary>
        /// Number of data rows added so far; used as each row's GameObject name and as the rank of
        /// other players' rows.
        /// </summary>
        private uint m_SortIndex = 0;
      
        public void SetRequstDataHandler(RequestDataHandler msgsender)
        {
            m_RequestSender = msgsender;
        }

        public void SetTabVisible(bool isVisible)
        {
            m_Toggle.value = isVisible;
            m_Grid.gameObject.SetActive(isVisible);
            m_TabContent.SetActive(isVisible);

            if (isVisible && m_IsGotData == false && m_RequestSender != null)
            {
                m_IsGotData = true;
                m_RequestSender(0, true);

                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            }
        }

        public void Reset()
        {
            ClearAllItem();
            m_CurTotalPage = 0;
            m_SortIndex = 0;
            m_IsGotData = false;
        }     

        /// <summary>
        /// Takes name and level from RoleBaseData. This overload shows a power value; the other
        /// overload shows the player's legion name in that column.
        /// </summary>
        public void AskOneselfRankingSuccess(uint oneselfRanking, ulong power, bool isShowStar = false)
        {
            string name = Singleton<RoleBaseData>.Instance.RoleName;
            uint lvl = Singleton<RoleBaseData>.Instance.Level;

            UIRankingItem oneselfItem = AddItem(false, 0, true, oneselfRanking, name, lvl, power, isShowStar);
            // Names are zero-padded to three digits, so index 7 gives "007" and string order
            // matches insertion order up to 999.
            oneselfItem.name = (m_SortIndex++).ToString("d3");
        }
        public void AskOneselfRankingSuccess(uint oneselfRanking)
        {
            string name = Singleton<RoleBaseData>.Instance.RoleName;
            uint lvl = Singleton<RoleBaseData>.Instance.Level;
            string legionName = Singleton<RoleBaseData>.Instance.ArmyName;

            UIRankingItem oneselfItem = AddItem(false, 0, true, oneselfRanking, name, lvl);
            oneselfItem.name = (m_SortIndex++).ToString("d3");

            oneselfItem.SetPowerColumnName(legionName);
        }

        /// <summary>
        /// Only the last row is checked, and only when there are at least two rows. A PageNum above
        /// 0 marks it as a tips row, so data rows are never removed here.
        /// </summary>
        public void RemoveTipsItem()
        {
            int count = m_RankingItemList.Count - 1;
            if (count > 0)
            {
                UIRankingItem lastItem = m_RankingItemList[count];
                if (lastItem.PageNum > 0)
                {
                    Destroy(lastItem.gameObject);
                    m_RankingItemList.Remove(lastItem);
                }
            }
        }
        /// <summary>
        /// Example: the first reply with withoutLast false and m_CurTotalPage 0 adds a tips row for
        /// page 1. Once the counter reaches 4, no more tips rows are added. With withoutLast true,
        /// a trailing tips row is removed instead.
        /// </summary>
        public void AskLastRankingBack(bool withoutLast)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            if (withoutLast == false && m_CurTotalPage < c_MaxPageNum)
            {
                UIRankingItem lastItem = AddItem(true, ++m_CurTotalPage);
                if (lastItem != null)
                {
                    lastItem.RegNextPageCallback(m_RequestSender);
                }
            }

            if (withoutLast || m_CurTotalPage > c_MaxPageNum + 1)
            {
                RemoveTipsItem();
            }
        }

        /// <summary>
        /// The rank comes from m_SortIndex. If the own row was added first it used index 0, so the
        /// players that follow get ranks 1, 2, 3 and so on.
        /// </summary>
        public void AddRankingData(string name, uint lvl, ulong power, bool isShowStar = false)
        {
            UIRankingItem oneselfItem = AddItem(false, 0, false, m_SortIndex, name, lvl, power, isShowStar);
            oneselfItem.name = (m_SortIndex++).ToString("d3");
        }
        public void AddRankingData(string name, uint lvl, string legionName)
        {
            UIRankingItem oneselfItem = AddItem(false, 0, false, m_SortIndex, name, lvl);
            oneselfItem.name = (m_SortIndex++).ToString("d3");

            oneselfItem.SetPowerColumnName(legionName);
        }

        /// <summary>
        /// Rows are stacked one cell height apart going down; with 3 rows and a cellHeight of 80,
        /// the new row sits at y = -240. The lifecycle calls bind the click handler before FillData
        /// runs.
        /// </summary>
        private UIRankingItem AddItem(bool isAddTips, uint pageNum, bool isOneself = false, uint ranking = 0, string name = "", uint lvl = 0, ulong power = 0, bool isShowStar = false)
        {
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, ResourcesManager.LoadPrefab(info.RankingItem));
            UIRankingItem itemUI = obj.GetComponent<UIRankingItem>();

            int count = m_RankingItemList.Count;
            Vector3 pos = Vector3.zero;
            pos.y = -count * m_Grid.cellHeight;
            itemUI.gameObject.transform.localPosition = pos;
            itemUI.gameObject.SetActive(true);

            itemUI.CheckWidgets();
            itemUI.Init();
            itemUI.BindingEvent();
            itemUI.Reset();

            if (isAddTips && m_RankingItemList.Count >= (int)PerPageNum)
            {
                itemUI.FillData(isAddTips, pageNum, isOneself, ranking, name, lvl, power);
            }
            else
            {
                itemUI.FillData(isAddTips, pageNum, isOneself, ranking, name, lvl, power);
            }

            m_Grid.repositionNow = true;
            m_RankingItemList.Add(itemUI);

            itemUI.SetStarVisible(isShowStar);

            return itemUI;
        }

        /// <summary>
        /// Destroys the GameObject of every row, tips rows included, before emptying the list.
        /// </summary>
        private void ClearAllItem()
        {
            foreach (var item in m_RankingItemList)
            {
                Destroy(item.gameObject);
            }
            m_RankingItemList.Clear();
        }

        public void PreCreateItem()
        {
        }
    }
}
