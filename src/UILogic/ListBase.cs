using System.Collections.Generic;
using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// Pool of list items made from one prefab (InitItemPrefabPath). An item is instantiated under
    /// the list's container and set up in the UIItemBase order (CheckWidgets, Init, BindingEvent,
    /// Reset); hidden items are kept and handed out again by GetHideItem.
    /// </summary>
    public class ListBase<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected string mItemPrefabPath = string.Empty;
        protected List<T> mItemList = new List<T>();

        /// <summary>
        /// Every created item, visible or hidden, in creation order.
        /// </summary>
        public List<T> ItemList
        {
            get
            {
                return mItemList;
            }
        }

        //--------------------------------------------------------------------------
        public void InitItemPrefabPath(string prefabPath)
        {
            mItemPrefabPath = prefabPath;
        }

        //--------------------------------------------------------------------------
        // 隐藏所有item(数据保留)
        public void HideAllItem()
        {
            foreach (T item in mItemList)
            {
                item.gameObject.SetActive(false);
            }
        }

        //--------------------------------------------------------------------------
        // 取一个隐藏的item, 没有返回null
        public T GetHideItem()
        {
            foreach (T item in mItemList)
            {
                if (!item.gameObject.activeSelf)
                {
                    return item;
                }
            }

            return null;
        }

        //--------------------------------------------------------------------------
        // 是否已经设置了item的prefab
        protected bool AlreadyInit()
        {
            if (string.IsNullOrEmpty(mItemPrefabPath))
            {
                Common.Output.Error(string.Format("{0}: item prefab path is not set, call InitItemPrefabPath() first", GetType().Name));
                return false;
            }

            return true;
        }

        //--------------------------------------------------------------------------
        // 在parent下创建一个item
        protected T AddItem(GameObject parent, string prefabPath)
        {
            GameObject go = NGUITools.AddChild(parent, Common.ResourcesManager.LoadPrefab(prefabPath));
            T item = go.GetComponent<T>();

            UIItemBase itemBase = item as UIItemBase;
            if (itemBase != null)
            {
                itemBase.CheckWidgets();
                itemBase.Init();
                itemBase.BindingEvent();
                itemBase.Reset();
            }

            mItemList.Add(item);
            return item;
        }
    }
}
