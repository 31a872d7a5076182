using System.Collections.Generic;
using Common;

namespace UILogic
{
    /// <summary>
    /// Owner of the gather-resource list: keeps its UIGatherResItem entries for the items' auto
    /// centring and puts them all back when one of them extends.
    /// </summary>
    public class GatherResScript : Singleton<GatherResScript>
    {
        private List<UIGatherResItem> mGatherResItemList = new List<UIGatherResItem>();

        public List<UIGatherResItem> GetGatherResItemList()
        {
            return mGatherResItemList;
        }

        // 恢复所有用于缩进的item
        public void RefreshAllItem()
        {
            foreach (UIGatherResItem item in mGatherResItemList)
            {
                item.RefreshItem();
            }
        }
    }
}
