/*
 * Drives one screen: it shows and hides its panel, plays a shared entry animation, and spawns item
 * prefabs into named child containers. Init refreshes the child list and registers the script with
 * the logic-script manager. Each item added through AddUIItem is tracked, so RemoveAllUIItem can
 * destroy them together.
 */
using UILogic;

namespace LuaScript
{
    public class UIScript : UIItemScript
    {
        private const string c_inAnimation = "animations/CommonIn";
        private const string c_outAnimation = "animations/CommonOut";

        public UIPanel Panel;
        public UIRoot Root;
        public UISprite BackgroundSprite;
        public UISprite FullScreenSprite;
        public bool PlayOutAnimation = false;
        public bool PlayInAnimation = true;

        private System.Collections.Generic.List<UnityEngine.GameObject> m_itemObjectList = new System.Collections.Generic.List<UnityEngine.GameObject>();

        public void Init()
        {
            RefreshChildList();
            Common.Singleton<LogicScriptManager>.Instance.InitLogicScript<UIScript>(c_path, this);
        }

        protected void OnDestroy()
        {
            base.OnDestroy();
        }

        public bool IsShow()
        {
            return Common.BitUnity.GetActiveSelf(Panel.gameObject);
        }

        public void Show()
        {
            if (Panel != null)
            {
                // Checking first avoids re-activating a panel that is already active.
                if (!IsShow())
                {
                    Common.BitUnity.SetActiveSelf(Panel.gameObject, true);
                }
            }

            // The entry animation runs on the full-screen sprite even when Panel is null. The
            // refresh timer fires 0.1 s after the clip ends, so a 0.5 s clip refreshes at 0.6 s.
            if (PlayInAnimation)
            {
                var clip = ToLuaMethodUnity.PlayAnimation(FullScreenSprite.gameObject, c_inAnimation);
                Common.Singleton<Common.TimerManager>.Instance.CreateTimer(DelayRefreshUI, clip.length + 0.1f);
            }
        }

        public void Hide()
        {
            if (Panel != null)
            {
                if (IsShow())
                {
                    Common.BitUnity.SetActiveSelf(Panel.gameObject, false);
                }
            }
        }

        /// <summary>
        /// Parents the item under the named container on that container's layer. It flags any
        /// UIGrid or UITable on the container to reposition, so layout happens on a later update
        /// and picks up the new child. The item's Init runs before the item is tracked.
        /// </summary>
        public UIItemScript AddUIItem(string containerName, string itemPrefab)
        {
            var obj = FindChildObject(containerName);
            var prefabObj = Common.ResourcesManager.LoadPrefab(itemPrefab);
            var addChild = NGUITools.AddChild(obj, prefabObj);
            NGUITools.SetLayer(addChild, obj.layer);
            var uigrid = obj.GetComponent<UIGrid>();
            if (uigrid != null)
            {
                uigrid.repositionNow = true;
            }
            UITable uitable = obj.GetComponent<UITable>();
            if (uitable != null)
            {
                uitable.repositionNow = true;
            }
            UIItemScript its = addChild.GetComponent<UIItemScript>();
            its.Init();
            m_itemObjectList.Add(addChild);
            return its;
        }

        public UIItemScript AddUIItem(string containerName, string itemPrefab, uint sortIndex)
        {
            var uiItemScript = AddUIItem(containerName, itemPrefab);
            var item = uiItemScript.gameObject;
            // Prefixes the name with the index right-aligned to three characters: index 7 on
            // Item(Clone) gives "  7_Item(Clone)". The rename happens before the flagged
            // reposition runs. Indices of 1000 or more widen the field to four characters.
            item.name = string.Format("{0,3}_{1}", sortIndex, item.name);
            return uiItemScript;
        }

        /// <summary>
        /// Clears the list after destroying the items, so a later call does not touch destroyed
        /// objects.
        /// </summary>
        public void RemoveAllUIItem()
        {
            foreach(var item in m_itemObjectList)
            {
                UnityEngine.Object.Destroy(item);
            }
            m_itemObjectList.Clear();
        }

        /// <summary>
        /// Called by the timer set in Show. Setting alpha to 0 and then 1 ends at full opacity, but
        /// the panel sees its alpha change even if it was already 1.
        /// </summary>
        void DelayRefreshUI(int deltaSeconds)
        {
            Panel.alpha = 0f;
            Panel.alpha = 1.0f;
        }
        protected void DelayHideUI()
        {
            // Cancels any pending Invoke of this method, so an earlier schedule cannot run again
            // later.
            CancelInvoke("DelayHideUI");

            if (Panel != null)
            {
                Panel.gameObject.SetActive(false);
            }
        }
    }
}
