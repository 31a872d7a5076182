/*
 * Help screen with two top tabs. The lead tab holds a grid of items built from HelpLeadConfig. The
 * help tab holds sub-tabs, each a table filled from HelpConfig. Init builds both lists once.
 * ShowTab opens the screen and selects a tab. The two Set…LvlUpEvent methods subscribe the lead
 * list to role-level or command-center-level changes only while some item of that kind is still
 * locked.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// 帮助界面
    /// </summary>
    public class UIHelp : UIBase
    {
        private const uint cLeadItemCount = 14u;
        private const uint cHelpTabCount  = 6u;

        public GameObject   NewbieHighlightClose;
        public GameObject   NewbieClickClose;
        public UIButton     CloseButton;
        public UIToggleEx   LeadToggle;
        public UISprite     LeadContentSprite;
        public UIScrollView LeadScrollView;
        public UIGrid       LeadGrid;
        public UIToggleEx   HelpToggle;
        public UISprite     HelpContentSprite;
        public HelpTabGO[]  HelpTabGOArray;

        private List<UILeadItem> mLeadItemList = new List<UILeadItem>();

        public override void CheckWidgets()
        {
            foreach (HelpTabGO tab in HelpTabGOArray)
            {
            }
        }

        public override void Init()
        {
            FillLeadData();
            FillHelpData();
        }

        public override void BindingEvent()
        {      
            UIEventListenerEx.Get(CloseButton.gameObject).onClick   = OnClickClose;
            UIEventListenerEx.Get(LeadToggle.gameObject).onClick    = OnClickLead;
            UIEventListenerEx.Get(HelpToggle.gameObject).onClick    = OnClickHelp;
        }

        public override void Reset()
        {
        } 

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            // Closing returns to the main UI.
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void OnClickLead(GameObject go)
        {
            ScrollLeadContentToTop();
        }

        private void OnClickHelp(GameObject go)
        {
            // Choosing the help tab always resets the selection to the Recharge sub-tab.
            SetHelpSubTabSelectedState(EHelpType.Recharge);
        }

        public void ShowTab(EHelpTab tab)
        {
            // Opens the screen first, then sets which tab and content are shown.
            Singleton<UIManager>.Instance.ShowUI(UIType.Help);

            bool isLead = tab == EHelpTab.Lead;
            SetTabSelectedState(isLead);
        }

        private void SetTabSelectedState(bool isLead)
        {
            // The two toggles and contents are set opposite to each other, so exactly one tab and
            // one content are visible.
            LeadToggle.value = isLead;
            HelpToggle.value = !isLead;

            LeadContentSprite.gameObject.SetActive(isLead);
            HelpContentSprite.gameObject.SetActive(!isLead);

            if (isLead)
            {
                ScrollLeadContentToTop();
            }
            else
            {
                SetHelpSubTabSelectedState(EHelpType.Recharge);
            }
        }

        private void ScrollLeadContentToTop()
        {
            // Sets the vertical scrollbar value to 0, which this class uses as the top of the lead
            // list.
            LeadScrollView.verticalScrollBar.value = 0;
        }

        private void SetHelpSubTabSelectedState(EHelpType helpType)
        {
            // The sub-tab enum is 1-based against the 0-based array: an enum value of 1 selects
            // element 0. If the index is out of range, every tab is deselected.
            int index = System.Convert.ToInt32(helpType) - 1;
            for (int i = 0; i < HelpTabGOArray.Length; ++i)
            {
                HelpTabGO tab = HelpTabGOArray[i];
                if (i != index)
                {
                    tab.SetSelectedState(false);
                }
                else
                {
                    tab.SetSelectedState(true);
                }
            }
        }

        private void FillLeadData()
        {
            List<HelpLeadInfo> helpLeadInfoList = Singleton<ConfigManager>.Instance.HelpLeadConfig.GetInfoList();
            foreach (HelpLeadInfo info in helpLeadInfoList)
            {
                AddLeadItem(info);
            }
            // The grid is laid out once, after all items are added.
            LeadGrid.repositionNow = true;
        }

        private void AddLeadItem(HelpLeadInfo info)
        {
            UIItemPrefabInfo uiItemPrefabInfo   = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            // The item is created from the configured prefab as a child of the grid. Its name is
            // its index padded to three digits (7 gives "007"), so names sort in index order. It
            // then runs the same lifecycle order as the other UI items.
            GameObject leadItemGo               = NGUITools.AddChild(LeadGrid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.LeadItem));
            UILeadItem leadItem                 = leadItemGo.GetComponent<UILeadItem>();
            leadItem.name                       = info.index.ToString("d3");
            leadItem.CheckWidgets();
            leadItem.Init();
            leadItem.BindingEvent();
            leadItem.Reset();
            leadItem.FillData(info);
            mLeadItemList.Add(leadItem);       
        }

        /// <summary>
        /// Refreshes only items with LimitCondition 1 (role level), then re-lays out the grid.
        /// </summary>
        private void RoleLvlChanged()
        {           
            foreach (UILeadItem item in mLeadItemList)
            {
                if (item.LimitCondition == 1)
                {
                    item.SetOpenState();
                }
            }

            LeadGrid.repositionNow = true;
        }

        /// <summary>
        /// Subscribes and refreshes at once if any level-limited item is still locked, e.g. role
        /// level 10 against an OpenLvl of 15. Otherwise it unsubscribes.
        /// </summary>
        public void SetRoleLvlUpEvent()
        {
            bool existRoleLvlLimit = false;
            foreach (UILeadItem item in mLeadItemList)
            {
                if (item.LimitCondition == 1)
                {
                    if (Singleton<RoleBaseData>.Instance.Level < item.OpenLvl)
                    {
                        existRoleLvlLimit = true;
                        break;
                    }
                }
            }

            if (existRoleLvlLimit)
            {
                Singleton<EventManager>.Instance.AddRoleLvlChanged(RoleLvlChanged);
                RoleLvlChanged();
            }
            else
            {
                Singleton<EventManager>.Instance.RemoveRoleLvlChanged(RoleLvlChanged);
            }
        }

        /// <summary>
        /// Same as RoleLvlChanged, but for items with LimitCondition 2, the command-center limit.
        /// </summary>
        private void CmdCenterLvlChanged()
        {
            foreach (UILeadItem item in mLeadItemList)
            {
                if (item.LimitCondition == 2)
                {
                    item.SetOpenState();
                }
            }

            LeadGrid.repositionNow = true;
        }

        public void SetCmdCenterLvlUpEvent()
        {
            // Uses the command-center building level instead of the role level.
            uint cmdCenterLvl = Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);
            bool existCmdLvlLimit = false;
            foreach (UILeadItem item in mLeadItemList)
            {
                if (item.LimitCondition == 2)
                {
                    if (cmdCenterLvl < item.OpenLvl)
                    {
                        existCmdLvlLimit = true;
                        break;
                    }
                }
            }

            if (existCmdLvlLimit)
            {
                Singleton<EventManager>.Instance.AddCmdCenterLvlChanged(CmdCenterLvlChanged);
                CmdCenterLvlChanged();
            }
            else
            {
                Singleton<EventManager>.Instance.RemoveCmdCenterLvlChanged(CmdCenterLvlChanged);
            }
        }

        private void FillHelpData()
        {
            List<HelpInfo> helpInfoList = Singleton<ConfigManager>.Instance.HelpConfig.GetInfoList();
            foreach (HelpInfo info in helpInfoList)
            {
                AddHelpItem(info);
            }

            // Each sub-tab table is laid out after every help item has been added.
            foreach (HelpTabGO tab in HelpTabGOArray)
            {
                tab.Table.repositionNow = true;
            }
        }

        private void AddHelpItem(HelpInfo info)
        {
            // HelpInfo types are 1-based: type 1 goes into the first sub-tab table.
            int index = System.Convert.ToInt32(info.type - 1);
            HelpTabGO tab = HelpTabGOArray[index];

            UIItemPrefabInfo uiItemPrefabInfo   = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject helpItemGo               = NGUITools.AddChild(tab.Table.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.HelpItem));
            UIHelpItem helpItem                 = helpItemGo.GetComponent<UIHelpItem>();
            helpItem.CheckWidgets();
            helpItem.Init();
            helpItem.BindingEvent();
            helpItem.Reset();
            helpItem.FillData(info);
            tab.HelpItemList.Add(helpItem);       
        }
    }
}
