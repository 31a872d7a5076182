using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// A grid of fixed item slots: only the first slots in use are shown, and the grid is moved so
    /// that the shown slots sit centred where the full row would.
    /// </summary>
    public class ItemCenterGO : MonoBehaviour
    {
        public UIGrid Grid;

        private List<GameObject> mItemList = new List<GameObject>();
        private Vector3 mGridOriginPos = Vector3.zero;

        /// <summary>
        /// Collects the grid's slots in their order.
        /// </summary>
        public void Init()
        {
            mItemList.Clear();
            Transform gridTrans = Grid.transform;
            for (int i = 0; i < gridTrans.childCount; ++i)
            {
                mItemList.Add(gridTrans.GetChild(i).gameObject);
            }
            mGridOriginPos = gridTrans.localPosition;
        }

        /// <summary>
        /// Shows the first showCount slots laid out in lineCount rows, centred.
        /// </summary>
        public void SetShowItem(int showCount, int lineCount)
        {
            for (int i = 0; i < mItemList.Count; ++i)
            {
                mItemList[i].SetActive(i < showCount);
            }
            Grid.Reposition();

            if (lineCount < 1)
            {
                lineCount = 1;
            }
            // Slots per row when all of them are shown, and for the shown ones.
            int fullPerLine = (mItemList.Count + lineCount - 1) / lineCount;
            int showPerLine = (showCount + lineCount - 1) / lineCount;
            float offsetX = (fullPerLine - showPerLine) * Grid.cellWidth / 2f;
            Grid.transform.localPosition = new Vector3(mGridOriginPos.x + offsetX, mGridOriginPos.y, mGridOriginPos.z);
        }
    }
}
