using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// Grid counterpart of TableList: items are added as children of Grid and scrolled by
    /// ScrollView; both must be assigned.
    /// </summary>
    public class GridList<T> : ListBase<T> where T : MonoBehaviour
    {
        // 有如下控件必须连接
        public UIGrid Grid;
        public UIScrollView ScrollView;

        // UIScrollView把UIGrid排列之后调用UIGrid.Reposition(), 这个值记录把此居于顶部还是居于底部.
        EListEdge mScrollEdge = EListEdge.Top;

        #region 公共

        //--------------------------------------------------------------------------
        private void DelayScrollToEdge(int deltaSeconds)
        {
            // Scrolling is done through the vertical scroll bar, where 0 is the top and 1 is the
            // bottom.
            switch (mScrollEdge)
            {
                case EListEdge.Top:
                    ScrollView.verticalScrollBar.value = 0;
                    break;
                case EListEdge.Bottom:
                    ScrollView.verticalScrollBar.value = 1;
                    break;
            }
        }

        //--------------------------------------------------------------------------
        // 分帧创建, 供外部调用: adds createCount more items.
        public void CreateItem(int createCount)
        {
            if (!AlreadyInit())
            {
                return;
            }

            for (int i = 0; i < createCount; ++i)
            {
                AddItem(Grid.gameObject, mItemPrefabPath);
            }
        }

        //--------------------------------------------------------------------------
        // 达到最大项之前都用这个方法创建: tops the list up to maxCount items, never removes.
        public void ExpandCreateItem(int maxCount)
        {
            if (!AlreadyInit())
            {
                return;
            }

            int relativeValue = maxCount - mItemList.Count;
            if (relativeValue > 0)
            {
                CreateItem(relativeValue);
            }
        }

        //--------------------------------------------------------------------------
        public void RepositionList()
        {
            // The grid repositions on its next update, not right now.
            Grid.repositionNow = true;
        }

        //--------------------------------------------------------------------------
        public void ScrollToEdge(EListEdge edge, float delay = 0)
        {
            mScrollEdge = edge;

            // With a delay, the scroll waits until the grid has been laid out.
            if (delay <= 0)
            {
                DelayScrollToEdge(0);
            }
            else
            {
                Common.TimerManager.Instance.CreateTimer(DelayScrollToEdge, delay, 0);
            }
        }

        #endregion
    }
}
