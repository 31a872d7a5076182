/*
 * Shows the decoration list. Init builds one item per decoration config entry, and
 * SetDecorateState enables or disables every item's add button from the player's CanDecorate flag.
 * A successful add and the daily reset both refresh that state, and closing returns to the role
 * info screen.
 */
namespace UILogic
{
    using Config;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIDecorate : UIBase
    {
        private List<UIDecorateItem> mDecorateItemList = new List<UIDecorateItem>();
        public UIButton mCloseButton;
        public UIGrid mGrid;

        public void AddDecorateSuccess()
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Config.SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.DecorateSuccess);
            // Refreshes the buttons from CanDecorate, which this method does not change itself.
            this.SetDecorateState();
        }

        public void DailyReset()
        {
            // The flag is set before refreshing, so every add button becomes available again.
            Common.Singleton<Data.RoleBaseData>.Instance.CanDecorate = true;
            this.SetDecorateState();
        }

        /// <summary>
        /// Each item is created from the configured prefab under the grid and named with its config
        /// ID. It then runs through CheckWidgets, Init, BindingEvent and Reset in that order before
        /// its config data is filled.
        /// </summary>
        private void FillData()
        {
            List<Config.DecorateInfo> infoList = Common.Singleton<ConfigManager>.Instance.DecorateConfig.GetInfoList();
            Config.UIItemPrefabInfo info = Common.Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            foreach (Config.DecorateInfo info2 in infoList)
            {
                GameObject itemObj = NGUITools.AddChild(this.mGrid.gameObject, Common.ResourcesManager.LoadPrefab(info.DecorateItem));
                itemObj.name = "DecorateItem" + info2.ID;
                UIDecorateItem item = itemObj.GetComponent<UIDecorateItem>();
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
                item.FillConfigData(info2);
                this.mDecorateItemList.Add(item);
                // Flags the grid to lay out its children again after each addition.
                this.mGrid.repositionNow = true;
            }
        }

        public override void Init()
        {
            this.FillData();
        }

        public override void Reset()
        {
        }

        public void SetDecorateState()
        {
            foreach (UIDecorateItem item in this.mDecorateItemList)
            {
                item.SetAddDecorateButtonState(Common.Singleton<Data.RoleBaseData>.Instance.CanDecorate);
            }
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mCloseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
        }

        public override void CheckWidgets()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.RoleInfo);
        }
    }
}
