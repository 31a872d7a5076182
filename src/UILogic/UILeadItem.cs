/*
 * One entry in a list of shortcuts. Each shows an icon and text from a HelpLeadInfo row, plus a
 * button that opens a fixed destination chosen by the row's index. FillData reads the row and
 * splits its limitCondition string into a condition kind and a threshold level. SetOpenState later
 * uses these to show or hide the entry based on the role level or the command center level.
 * Clicking Goto opens the matching panel or tab and, if the row has a tip, also shows it.
 */
using System;
using UnityEngine;
using Logic;
using Common;
using Config;
using Data;
using Scene;

namespace UILogic
{
    /// <summary>
    /// 名称：添加伙伴Item
    /// 描述：
    /// 功能：
    /// </summary>
    public class UILeadItem : UIItemBase
    {
        // = Binding Start =
        public UISprite IconSprite;
        public UILabel TitleLabel;
        public UIButton GotoButton;
        // = Binding End =

        /// <summary>
        /// 跳转指定界面
        /// </summary>
        private uint mGotoIndex = 0;
        
        /// <summary>
        /// 开启条件
        /// </summary>
        private int mLimitCondition = 0;

        /// <summary>
        /// 开放的等级
        /// </summary>
        private uint mOpenLvl = 0;

        /// <summary>
        /// 提示
        /// </summary>
        private string mTips = "null";

        /// <summary>
        /// Condition kind parsed in FillData. 0 leaves the entry as it is, 1 checks the role level,
        /// and 2 checks the command center level; any other value also changes nothing.
        /// </summary>
        public int LimitCondition
        {
            get { return mLimitCondition; }
        }

        /// <summary>
        /// Threshold that SetOpenState compares with &gt;= against the level chosen by
        /// LimitCondition.
        /// </summary>
        public uint OpenLvl
        {
            get { return mOpenLvl; }
        }

        #region 继承UIItem
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(GotoButton.gameObject).onClick = OnClickGoto;
        }

        public override void Reset()
        {
        }
        #endregion 继承UIItem

        /// <summary>
        /// 点击前往按钮
        /// </summary>
        private void OnClickGoto(GameObject go)
        {
            // Values 1 to 14 each select a destination. Any other value opens nothing, but the tip
            // below can still show.
            switch (mGotoIndex)
            {
                case 1:
                    UIManager.Instance.ShowUI(UIType.Points);
                    break;
                case 2:
                    UIManager.Instance.ShowUI(UIType.Decorate);
                    break;
                case 3:
                    UIManager.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Details);
                    break;
                case 4:
                    UIManager.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Skill);
                    break;
                case 5:
                    // Outside the World scene, the change-scene popup is used with Main as the
                    // panel to show; inside the World scene, the Main panel opens directly.
                    if (SceneManager.Instance.CurrSceneType != SceneType.World)
                    {
                        PopupManager.Instance.ChangeScenePopup.ShowChange(SceneType.World, UIType.Main, true);
                    }
                    else
                    {
                        UIManager.Instance.ShowUI(UIType.Main); 
                    }
                    break;
                case 6:
                    // Acts only in the Base scene, through a Lua method; elsewhere the click only
                    // shows the tip, if any.
                    if (SceneManager.Instance.CurrSceneType == SceneType.Base)
                    {
                        LuaScript.CallLuaMethod.Instance.LeadUpNormalRes();
                    }
                    break;
                case 7:
                    UIManager.Instance.DeviceWorkshopUI.ShowTab(EDeviceWorkshopTab.Create);
                    break;
                case 8:
                    UIManager.Instance.ScienceCenterUI.ShowTab(EScienceCenterTab.Research);
                    break;
                case 9:
                    UIManager.Instance.ShowUI(UIType.Recharge);
                    break;
                case 10:
                    UIManager.Instance.ProduceTanksUI.ShowFact1Tab(ETankFactTab.Produce);
                    break;
                case 11:
                    uint refiyFactoryLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.RefitFactory);
                    // A refit factory level of 0 opens the Build tab; any higher level opens the
                    // Produce tab.
                    if (refiyFactoryLvl > 0)
                    {
                        UIManager.Instance.ProduceTanksUI.ShowRefitTab(ETankFactTab.Produce);
                    }
                    else
                    {
                        UIManager.Instance.ProduceTanksUI.ShowRefitTab(ETankFactTab.Build);
                    }
                    break;
                case 12:
                    UIManager.Instance.PartUI.ShowTab(EPartTab.SupplyLines);
                    break;
                case 13:
                    UIManager.Instance.PartUI.ShowTab(EPartTab.Part);
                    break;
                case 14:
                    UIManager.Instance.PartUI.ShowTab(EPartTab.Part);
                    break;
            }

            // mTips starts as the literal text "null", so an entry without a FillData call, or a
            // row whose tip is that text, shows no popup.
            if (mTips != "null")
            {
                PopupManager.Instance.TipsPopup.ShowTips(mTips);
            }
        }

        public void FillData(HelpLeadInfo info)
        {
            mGotoIndex = info.index;
            mTips = info.tips;
            // The atlas is looked up by the same name that is used as the sprite name.
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            IconSprite.spriteName = info.icon;
            TitleLabel.text = info.desc;

            // The first part from Global.AnalyzeStr is read as the condition kind and the second
            // as the level, for example "1=10" gives condition 1 and level 10. Fewer than two
            // parts makes list[1] throw, and non-numeric parts make Convert throw.
            System.Collections.Generic.List<string> list = Global.AnalyzeStr(info.limitCondition, '=');
            mLimitCondition = Convert.ToInt32(list[0]);
            mOpenLvl = Convert.ToUInt32(list[1]);
        }

        /// <summary>
        /// 设置开启状态
        /// </summary>
        public void SetOpenState()
        {
            switch(mLimitCondition)
            {
                // Condition 0 returns without touching the active state.
                case 0:
                    return;

                case 1:
                    // Uses >=, so an open level of 10 shows the entry from role level 10 upward
                    // and hides it at 9.
                    if (RoleBaseData.Instance.Level >= mOpenLvl)
                    {
                        this.gameObject.SetActive(true);
                    }
                    else
                    {
                        this.gameObject.SetActive(false);
                    }
                    break;

                case 2:
                    uint lvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.CmdCenter);
                    if (lvl >= mOpenLvl)
                    {
                        this.gameObject.SetActive(true);
                    }
                    else
                    {
                        this.gameObject.SetActive(false);
                    }
                    break;
            }
        }
    }
}
