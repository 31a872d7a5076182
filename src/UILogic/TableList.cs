/*
 * Grows a list of T items inside an NGUI UITable and can pin its UIScrollView to the top or bottom
 * edge. Items are added through the inherited AddItem under Table's GameObject using
 * mItemPrefabPath. Both item builders return early until AlreadyInit allows them. ScrollToEdge
 * records the wanted edge, then applies it at once or from a timer.
 */
using UnityEngine;


namespace UILogic
{
    public class TableList<T> : ListBase<T> where T : MonoBehaviour
    {
        // 有如下控件必须连接
        public UITable Table;
        public UIScrollView ScrollView;



        // 表单从顶部至底部排列(自东向西), 还是从底部至顶部排列(自西向东)?
        public EListDirection Direction = EListDirection.TopToBottom;
        //// UIScrollView把UITable损坏之后调用UITable.Reposition(), 那么UIScrollView是失效的(拖动之后反馈回弹). 这个值的目的即是记录
        //// UIScrollView把此居于顶部还是居于底部.
        EListEdge mScrollEdge = EListEdge.Top;



        void Start()
        {
            CheckWidgets();
        }

        #region 公共

        //--------------------------------------------------------------------------
        private void CheckWidgets()
        {
            if (Direction == EListDirection.TopToBottom)
            {
            }
            else
            {
            }
        }

        //--------------------------------------------------------------------------
        private void DelayScrollToEdge(int deltaSeconds)
        {
            // The edge is read when this runs, not when it was scheduled, so a later ScrollToEdge
            // call made before a delayed one fires changes where that one lands. Top sets the
            // vertical scroll bar to 0 and Bottom to 1.
            switch (mScrollEdge)
            {
                case EListEdge.Top:
                    // 强制ScrollView.value进行修改, 必须这么写(拖动, 回弹属性才不会出问题)
                    ScrollView.verticalScrollBar.value = 0;
                    break;
                case EListEdge.Bottom:
                    ScrollView.verticalScrollBar.value = 1;
                    break;
            }
        }

        //--------------------------------------------------------------------------
        // 分帧创建, 供外部调用, 如果item的数量大于渲帧数量。
        public void CreateItem(int createCount)
        {
            if (!AlreadyInit())
            {
                return;
            }

            for (int i = 0; i < createCount; ++i)
            {
                AddItem(Table.gameObject, mItemPrefabPath);
            }
        }

        //--------------------------------------------------------------------------
        // 达到最大项之前都用这个方法创建
        public void ExpandCreateItem(int maxCount)
        {
            if (!AlreadyInit())
            {
                return;
            }

            // Only tops up: with 3 items and maxCount 10 it creates 7, and with maxCount at or
            // below the current count it adds none and removes none.
            int relativeValue = maxCount - mItemList.Count;
            if (relativeValue > 0)
            {
                CreateItem(relativeValue);
            }
        }

        //--------------------------------------------------------------------------
        public void RepositionList()
        {
            // NGUI's UITable re-lays out its children on its next update when this flag is set.
            Table.repositionNow = true;
        }

        //--------------------------------------------------------------------------
        public void ScrollToEdge(EListEdge edge, float delay = 0)
        {
            mScrollEdge = edge;

            if (delay <= 0)
            {
                DelayScrollToEdge(0);
            }
            else
            {
                Common.TimerManager.Instance.CreateTimer(DelayScrollToEdge, delay);
            }
        }

        #endregion
    }
}
