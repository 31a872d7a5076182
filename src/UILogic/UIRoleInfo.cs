/*
 * Runs the role information screen, which has a details tab, a skill tab and a building tab whose
 * rows are pooled grid items. Init pre-creates hidden building rows, BindingEvent wires the
 * buttons, and the Fill methods copy values from the role data singletons and config tables into
 * labels, sliders and grid items. The command-upgrade, skill-reset and buy-and-use clicks show a
 * wait popup and send a network request, and public methods such as CmdUpSuccess,
 * ResetSkillSuccess and UpgradeBuildingBack hide that popup and update the affected widgets.
 * Building rows are found by scanning visible items on CellID, or on Id and ResIndex when CellID
 * is 0. After a change, SortBuildItem reorders the rows by renaming them and SetUpBuildingInfo
 * marks one upgrading row for the shortcut. Resource and command-center events that arrive while
 * the screen is hidden only set a flag, and Show uses that flag later to refresh the building
 * buttons.
 */
using System;
using System.Collections.Generic;
using Config;
using Data;
using UnityEngine;
using Common;
using Network;

namespace UILogic
{
    public class UIRoleInfo : UIBase
    {
        /// <summary>
        /// Init fills the building grid with this many hidden rows up front, and GetIdleBuildItem
        /// grows the grid by one row only after all of them are in use.
        /// </summary>
        private const int cPreCreateBuildItemCount = 30;//预生成建筑条目个数

        // 新手引导
        public GameObject NewbieHighlightCmdUpgrade;// 指挥官升级新手引导特效
        public GameObject NewbieClickCmdUpgrade;// 点击指挥官升级新手引导特效
        public GameObject NewbieHighlightClose;// 退出界面按钮新手引导特效
        public GameObject NewbieClickClose;// 点击退出界面按钮新手引导特效

        public UIButton mCloseButton;
        public UISprite mHeadSprite;
        public UILabel mNameLabel;
        public UILabel mLvlLabel;
        public UILabel mExpLabel;
        public UILabel mEnergyLabel;
        public UISlider mExpSlider;
        public UISlider mEnergySlider;
        public UIButton mBuyEnergyButton;

        public UILabel mPowerLabel;
        public UILabel mSumLeadCountLabel;

        public UISprite mRankSprite;
        public UILabel mRankNameLabel;
        public UILabel mRankTipsLabel;
        public UIButton mRankTipsButton;
        public UILabel mMilitaryLabel;
        public UIButton mRankListButton;

        public UISprite mCmdSprite;
        public UILabel mCmdLvlLabel;
        public UILabel mCmdLeadCountLabel;
        public UIButton mCmdTipsButton;
        public UIButtonEx mCmdUpgradeButton;
        
        public UISprite mPrestigeSprite;
        public UILabel mPrestigeLvlLabel;
        public UISlider mPrestigeSlider;
        public UILabel mPrestigeLabel;
        public UIButton mPrestigeTipsButton;
        public UIButtonEx mPrestigeUpgradeButton;

        public UILabel mOwnSkillBookLabel;
        public UIButton mResetSkillButton;
        public UIButton mBuyMedalButton;

        public RoleSkillGrid mSkillGridScript;
        public RoleBuildGrid mBuildGridScript;

        public TabScript mTabs;

        /// <summary>
        /// Set by OwnResChanged and CmdCenterLvlChanged while the screen is hidden. Show clears it
        /// after refreshing the building upgrade buttons, so the refresh happens once on the next
        /// open and not once per event.
        /// </summary>
        private bool mDataChanged;
        /// <summary>
        /// Set to true right after a buy-and-use request for a command book is sent. It is read and
        /// cleared only through CurBuyUseCmdBook.
        /// </summary>
        private bool mCurBuyUseCmdBook = false;
        /// <summary>
        /// Used in GetCmdTips as a multiplier on the config upgrade rate. It adds to the shown
        /// success chance only when the product plus the VIP bonus is above zero.
        /// </summary>
        private float mUpCmdSuccessRateActivityAdd = 0.0f;//指挥官升级额外成功率加成

        public bool CurBuyUseCmdBook { get { return mCurBuyUseCmdBook; } set { mCurBuyUseCmdBook = value; } }
        public float UpCmdSuccessRateActivityAdd{ get { return mUpCmdSuccessRateActivityAdd; } set { mUpCmdSuccessRateActivityAdd = value; } }

        /// <summary>
        /// Scratch list shared by SortBuildItem and SetUpBuildingInfo. Both clear it before and
        /// after use, so it holds nothing between calls.
        /// </summary>
        private List<UIBuildItem> mUpBuildItemList = new List<UIBuildItem>();
        /// <summary>
        /// Scratch list used only by SortBuildItem for rows that are not upgrading. It is emptied
        /// again before that method returns.
        /// </summary>
        private List<UIBuildItem> mSortedBuildItemList = new List<UIBuildItem>();

        //------------------------------------------------------------------------------------------------
        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// Builds the pool of building rows once. The rows are hidden so that later GetHideItem
        /// calls can hand them out as buildings are added.
        /// </summary>
        public override void Init()
        {
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            mBuildGridScript.InitItemPrefabPath(info.BuildItem);
            mBuildGridScript.CreateItem(cPreCreateBuildItemCount);
            mBuildGridScript.HideAllItem();
        }

        /// <summary>
        /// Tab toggles 1 and 2 get handlers that scroll the skill and building grids to the top.
        /// Toggle 0 has no handler, and ShowTab selects tabs by the same integer index.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mRankTipsButton.gameObject).onClick = OnClickRankTips;
            UIEventListenerEx.Get(mRankListButton.gameObject).onClick = OnClickRankList;
            UIEventListenerEx.Get(mCmdTipsButton.gameObject).onClick = OnClickCmdTips;
            UIEventListenerEx.Get(mCmdUpgradeButton.gameObject).onClick = OnClickCmdUpgrade;
            UIEventListenerEx.Get(mPrestigeTipsButton.gameObject).onClick = OnClickPrestigeTips;
            UIEventListenerEx.Get(mPrestigeUpgradeButton.gameObject).onClick = OnClickPrestigeUpgrade;
            UIEventListenerEx.Get(mResetSkillButton.gameObject).onClick = OnClickResetSkill;
            UIEventListenerEx.Get(mBuyMedalButton.gameObject).onClick = OnClickBuyMedal;
            UIEventListenerEx.Get(mBuyEnergyButton.gameObject).onClick = OnClickBuyEnergy;
            UIEventListenerEx.Get(mTabs.ToggleArray[1].gameObject).onClick = OnClickSkillTab;
            UIEventListenerEx.Get(mTabs.ToggleArray[2].gameObject).onClick = OnClickBuildTab;
        }

        /// <summary>
        /// Clears only the text labels of the details section. Sliders, sprites and grid rows keep
        /// their values until the next Fill call.
        /// </summary>
        public override void Reset()
        {
            mNameLabel.text = string.Empty;
            mLvlLabel.text = string.Empty;
            mExpLabel.text = string.Empty;
            mEnergyLabel.text = string.Empty;
        }

        /// <summary>
        /// Runs the building-button refresh that was deferred while the screen was hidden. It then
        /// enables dragging on the skill upgrade buttons only once the newbie guide is finished,
        /// and turns it off again when the guide is not finished.
        /// </summary>
        public override void Show()
        {
            base.Show();
            if (mDataChanged)
            {
                RefreshUpButtonEnabled();
                mDataChanged = false;
            }
            bool finish;
            finish = RoleBaseData.Instance.NewbieGuideFinish();
            SetUpButtonDragEnabled(finish);
        }

        /// <summary>
        /// Subscribes to three events. OwnResChanged and CmdCenterLvlChanged refresh at once or
        /// defer, and RoleLvlUp updates the level, the lead count, the command button and the skill
        /// buttons.
        /// </summary>
        public override void RegisterEvent()
        {
            EventManager.Instance.AddOwnResChanged(OwnResChanged);
            EventManager.Instance.AddCmdCenterLvlChanged(CmdCenterLvlChanged);
            EventManager.Instance.AddRoleLvlChanged(RoleLvlUp);
        }

        private void OnClickClose(GameObject go)
        { 
            Global.ShowUpPowerGotoUI();
        }

        private void OnClickRankTips(GameObject go)
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            PopupManager.Instance.TipsPopup.ShowTips(info.RankShortTips);
        }

        private void OnClickRankList(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Rank);
        }

        private void OnClickCmdTips(GameObject go)
        {
            PopupManager.Instance.TipsPopup.ShowTips(GetCmdTips());
        }

        /// <summary>
        /// With no command book in stock, this switches to the buy-and-use offer and sends no
        /// upgrade request. Otherwise the wait popup stays up until CmdUpSuccess hides it.
        /// </summary>
        private void OnClickCmdUpgrade(GameObject go)
        {
            if (RoleItemData.Instance.CmdBookCount <= 0)
            {
                BuyUseCmdBookTips();
                return;
            }
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgCommandUp();
        }

        private void OnClickPrestigeTips(GameObject go)
        {
            string text = ConfigManager.Instance.SingleConfig.GetInfo().prestigeTips;
            PopupManager.Instance.TipsPopup.ShowTips(text);
        }

        private void OnClickPrestigeUpgrade(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Decorate);
        }

        /// <summary>
        /// Checks AllSkillLvlEqual0 first, so a role with no learned skill gets a fly tip instead
        /// of a confirm dialog. The dialog text formats the config reset cost into its first
        /// placeholder.
        /// </summary>
        private void OnClickResetSkill(GameObject go)
        {
            //没学习过技能，无需重置
            if (AllSkillLvlEqual0())
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.allSkillLvlEqual0Tips);
                return;
            }

            string str = ConfigManager.Instance.SingleConfig.GetInfo().resetSkill;
            uint cost = ConfigManager.Instance.BaseFormulaConfig.GetInfo().ResetSkillCost;
            // The confirm handler is bound before the popup is shown, so its confirm button
            // triggers PopupComfirmResetSkill.
            PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmResetSkill);
            PopupManager.Instance.TwoButtonPopup.ShowTips(string.Format(str, cost), string.Empty);
        }

        private void OnClickBuyMedal(GameObject go)
        {
            UIManager.Instance.GoodsUI.ShowTab(EGoodsTab.Mall, EGoodsSubTab.Other);
        }

        private void OnClickBuyEnergy(GameObject go)
        {
            Global.AskBuyEnergy(true);
        }

        private void OnClickSkillTab(GameObject go)
        {
            mSkillGridScript.ScrollToEdge(EListEdge.Top, 0.01f);
        }
        private void OnClickBuildTab(GameObject go)
        {
            mBuildGridScript.ScrollToEdge(EListEdge.Top, 0.01f);
        }

        /// <summary>
        /// Closes the confirm dialog and shows the wait popup. ResetSkillSuccess hides the wait
        /// popup once the reset comes back.
        /// </summary>
        private void PopupComfirmResetSkill(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgSkillReset();
        }

        /// <summary>
        /// Finds the mall entry whose ItemID is the configured command-upgrade item and sends a
        /// buy-and-use request for one unit of it. The request uses the mall entry's Index, not the
        /// item ID.
        /// </summary>
        private void PopupBuyUseCmdBook(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            uint pkgID = ConfigManager.Instance.BaseFormulaConfig.GetInfo().UpgradeCommandItem;
            uint goodsID = GetMallGoodsInfo(pkgID).Index;
            NetworkClient.Instance.SendMsgBuyAndUse(goodsID, 1);
            mCurBuyUseCmdBook = true;
        }

        /// <summary>
        /// Opens the screen before selecting the tab. Only the Skill and Build tabs scroll their
        /// grid to the top, and Details needs no scrolling.
        /// </summary>
        public void ShowTab(ERoleInfoTab tab)
        {
            UIManager.Instance.ShowUI(UIType.RoleInfo);
            mTabs.SetTabSelectedState((int)tab);
            switch (tab)
            {
                case ERoleInfoTab.Details:
                    break;
                case ERoleInfoTab.Skill:
                    mSkillGridScript.ScrollToEdge(EListEdge.Top, 0.01f);
                    break;
                case ERoleInfoTab.Build:
                    mBuildGridScript.ScrollToEdge(EListEdge.Top, 0.01f);
                    break;
            }
        }

        /// <summary>
        /// Offers the buy-and-use dialog only when Global.GoldEnough passes for the mall price.
        /// When gold is short, nothing is shown here. The tip is formatted with the price first and
        /// the item name second.
        /// </summary>
        private void BuyUseCmdBookTips()
        {
            uint id = ConfigManager.Instance.BaseFormulaConfig.GetInfo().UpgradeCommandItem;
            MallGoodsInfo info = GetMallGoodsInfo(id);
            if (Global.GoldEnough(info.Price))
            {
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupBuyUseCmdBook);
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                string text = string.Format(singleInfo.cmdBookNotEnoughTips, info.Price, info.Name);
                PopupManager.Instance.TwoButtonPopup.ShowTips(text, string.Empty);
            }
        }

        /// <summary>
        /// Does a linear scan over every mall config entry and returns the first whose ItemID
        /// matches. When there is no match it logs an error and returns null.
        /// </summary>
        private MallGoodsInfo GetMallGoodsInfo(uint itemID)
        {
            Dictionary<uint, MallGoodsInfo> dict = ConfigManager.Instance.MallGoodsConfig.GetInfoDict();
            foreach (MallGoodsInfo info in dict.Values)
            {
                if (itemID == info.ItemID)
                {
                    return info;
                }
            }
            Output.Error(string.Format("UIRoleInfo.GetMallGoodsInfo(), itemID={0} not exist MallGoodsConfig!", itemID));
            return null;
        }

        /// <summary>
        /// Skips hidden pooled rows, so leftover levels on unused items do not count. It returns
        /// true when the grid has no visible item at all.
        /// </summary>
        private bool AllSkillLvlEqual0()
        {
            for (int i = 0; i < mSkillGridScript.ItemList.Count; ++i)
            {
                UISkillItem item = mSkillGridScript.ItemList[i];
                if (item.gameObject.activeSelf && item.Lvl > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the whole details tab in one pass: the name with the ID appended, the head sprite
        /// and its atlas, then power, level, lead count, experience, energy, rank, commander and
        /// prestige sections.
        /// </summary>
        public void FillDescData()
        {
            mNameLabel.text = string.Format("{0} (ID:{1})", RoleBaseData.Instance.RoleName, RoleBaseData.Instance.ID);
            string spriteName = Global.GetHeadSpriteName(RoleBaseData.Instance.Head);
            // The atlas is looked up by the sprite name and assigned before spriteName, so the
            // sprite resolves inside the right atlas.
            mHeadSprite.atlas = AllAtlas.Instance.GetAtlas(spriteName);
            mHeadSprite.spriteName = spriteName;
            PowerChange();
            SetRoleLvl();
            SetSumLeadCount();
            SetRoleExp();
            EnergyChange();
            SetRankInfo();
            SetCmdInfo();
            SetPrestigeInfo();
        }

        public void PowerChange()
        {
            mPowerLabel.text = RoleBaseData.Instance.FightingCapacity.ToString();
        }

        private void SetRoleLvl()
        {
            mLvlLabel.text = "Lv." + RoleBaseData.Instance.Level;
        }
        
        /// <summary>
        /// The label gets three values: the total lead count, the base count, and the rank and
        /// commander counts added together. For example, with rank 3 and commander 2, the third
        /// placeholder shows 5.
        /// </summary>
        public void SetSumLeadCount()
        {
            RoleBaseData role = RoleBaseData.Instance;
            int count = role.SumLeadCount;
            int baseCount = role.BaseLeadCount;
            int rankCmdCount = role.RankLeadCount + role.CmdLeadCount;
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mSumLeadCountLabel.text = string.Format(singleInfo.sumLeadCount, count, baseCount, rankCmdCount);
        }

        /// <summary>
        /// Looks up the current level's required experience. A value equal to the config
        /// MaxLvlReqExp marks the top level, which shows a full bar and the full-level text instead
        /// of the current and required amounts.
        /// </summary>
        public void SetRoleExp()
        {
            Dictionary<int, RoleLevelInfo> list = ConfigManager.Instance.RoleLevelConfig.GetInfoDict();
            int reqExp = list[(int)RoleBaseData.Instance.Level].ReqExp;
            if (reqExp == ConfigManager.Instance.BaseFormulaConfig.GetInfo().MaxLvlReqExp)
            {
                mExpSlider.value = 1;
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                mExpLabel.text = info.AlreadyFullLvlStr;
            }
            else
            {
                mExpSlider.value = Global.ValueToPercent(RoleBaseData.Instance.Exp, (uint)reqExp);
                mExpLabel.text = Global.ResToDownString(RoleBaseData.Instance.Exp) + "/" + Global.ResToUpString(reqExp);
            }
        }

        /// <summary>
        /// The ratio is capped at 1 so energy above EnergyTopLimit still shows a full bar and does
        /// not overflow it. The label text itself is built separately by SetEnergy.
        /// </summary>
        public void EnergyChange()
        {
            float percent = Global.ValueToPercent(RoleBaseData.Instance.Energy, RoleBaseData.Instance.EnergyTopLimit);
            if (percent > 1) percent = 1;
            mEnergySlider.value = percent;
            SetEnergy();
        }

        /// <summary>
        /// Rank icon, name and description all come from the RankConfig entry for the current
        /// MilitaryRank. The exploit label is that config prefix followed by SumMilitary.
        /// </summary>
        private void SetRankInfo()
        {
            RoleBaseData role = RoleBaseData.Instance;
            RankInfo info = ConfigManager.Instance.RankConfig.GetInfo(role.MilitaryRank);
            mRankSprite.spriteName = info.Icon;
            mRankNameLabel.text = info.Name;
            mRankTipsLabel.text = info.Des;
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mMilitaryLabel.text = singleInfo.exploit + RoleBaseData.Instance.SumMilitary;
        }

        /// <summary>
        /// Updates the commander level and lead count labels, then re-evaluates whether the upgrade
        /// button may be pressed.
        /// </summary>
        private void SetCmdInfo()
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            mCmdLvlLabel.text = info.CmdStr + "Lv." + RoleBaseData.Instance.CommanderLvl;
            mCmdLeadCountLabel.text = string.Format(info.rankLeadCount, RoleBaseData.Instance.CmdLeadCount);
            SetCmdUpButtonEnabled();
        }

        public void SetPrestigeInfo()
        {
            SetPrestigeLvl();
            SetPrestige();
        }

        /// <summary>
        /// A ReqExp of -1 in the prestige config is treated as the top level, which shows a full
        /// slider and the full-level text. Otherwise the slider uses PrestigeExp against ReqExp,
        /// and the label shows both numbers in brackets.
        /// </summary>
        public void SetPrestige()
        {
            RoleBaseData role = RoleBaseData.Instance;
            int reqExp = ConfigManager.Instance.PrestigeConfig.GetInfo(role.PrestigeLvl).ReqExp;
            if (reqExp == -1)
            {
                mPrestigeSlider.value = 1;
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                mPrestigeLabel.text = info.AlreadyFullLvlStr;
            }
            else
            {
                mPrestigeSlider.value = Global.ValueToPercent(role.PrestigeExp, (ulong)reqExp);
                mPrestigeLabel.text = string.Format("({0}/{1})", role.PrestigeExp, reqExp);
            }
        }

        private void SetPrestigeLvl()
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            mPrestigeLvlLabel.text = info.PrestigeStr + "Lv." + RoleBaseData.Instance.PrestigeLvl;
        }

        private void SetEnergy()
        {
            mEnergyLabel.text = RoleBaseData.Instance.GetEnergyStr();
        }
        /// <summary>
        /// Only touches the label while the screen is open. Unlike OwnResChanged, it sets no
        /// deferred flag, because FillDescData rebuilds the label on the next fill.
        /// </summary>
        public void RefreshEnergy()
        {
            if (UIManager.Instance.IsShow(UIType.RoleInfo))
            {
                SetEnergy();
            }
        }
        /// <summary>
        /// Builds the commander tip from three config strings joined together. When the current
        /// level's ReqRoleLvl is -1, it returns only the top-level message.
        /// </summary>
        private string GetCmdTips()
        {
            uint lvl = RoleBaseData.Instance.CommanderLvl;
            CmdLvlInfo info = ConfigManager.Instance.CmdLvlConfig.GetInfo(lvl);
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            if (info.ReqRoleLvl == -1)
            {
                return singleInfo.cmdRoleLvlReachMost;
            }
            string rate = string.Empty;
            double vipAddValue = ConfigManager.Instance.VIPConfig.GetInfo(RoleBaseData.Instance.VIP).CommandUpPro;
            // Extra chance is UpgradeRate times the activity bonus plus the VIP bonus. For
            // example, a rate of 0.5, a bonus of 0.2 and a VIP value of 0.05 give 0.15, so the
            // format gets 50 and 15.
            float value = Convert.ToSingle(info.UpgradeRate * UpCmdSuccessRateActivityAdd + vipAddValue);

            if (value > 0)
            {
                rate = string.Format(singleInfo.CmdSuccessRate, info.UpgradeRate * 100, value * 100);
            }
            else
            {
                rate = (info.UpgradeRate * 100) + "%";
            }

            // Reads the next level's config entry for the soldier count named in the tip.
            int num = ConfigManager.Instance.CmdLvlConfig.GetInfo(lvl + 1).SoldierNum;
            string upLvlTips = string.Format(singleInfo.nextCmdLvlTips, lvl+1, num, rate);

            BaseFormulaInfo baseInfo = ConfigManager.Instance.BaseFormulaConfig.GetInfo();
            string itemName = ConfigManager.Instance.ItemConfig.GetInfo(baseInfo.UpgradeCommandItem).Name;
            uint itemSum = baseInfo.UpgradeCommandItemValue;
            // The requirement line is colored red while the role level is below the current
            // level's ReqRoleLvl, and white otherwise.
            string color = "[ffffff]";
            if (RoleBaseData.Instance.Level < info.ReqRoleLvl)
            {
                color = "[ff0000]";
            }
            string upTips = string.Format(
                singleInfo.upCmdTips, color, info.ReqRoleLvl, itemName,itemSum,RoleItemData.Instance.CmdBookCount);
            return singleInfo.cmdTips + upLvlTips + upTips;
        }

        /// <summary>
        /// Sorts the skills by ascending ID so each grid row index matches a stable skill order.
        /// The grid is expanded to at least the list size before ItemList[i] is filled.
        /// </summary>
        public void FillSkillData()
        {
            List<SkillData> list = RoleSkillsData.Instance.GetSkillDataList();
            list.Sort(
                delegate(SkillData x, SkillData y)
                {
                    return x.ID.CompareTo(y.ID);
                });
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            mSkillGridScript.InitItemPrefabPath(info.SkillItem);
            mSkillGridScript.ExpandCreateItem(list.Count);
            for (int i = 0; i < list.Count; ++i)
            {
                SkillData data = list[i];
                UISkillItem item = mSkillGridScript.ItemList[i];
                item.FillData(data);
                // Removes the guide panel component from each skill item's upgrade highlight as
                // the items are filled.
                Global.DeleteNormalGuidePanelComponent(item.NewbieHighlightUpgrade);// 删除组件新手高亮显示
            }
            mSkillGridScript.RepositionList();
        }

        /// <summary>
        /// Excludes the Iron, HeavyOil, Nickel and DU building types. It also excludes buildings
        /// whose UpgradedLevel is 0 or below, so only built, non-resource buildings get a row.
        /// </summary>
        private bool IsAddBuildItem(uint buildIndex)
        {
            BuildingLvlInfo info = RoleBuildsData.Instance.GetBuildLvlInfo((EBuildingIndex)buildIndex);
            switch ((EBuildingIndex)info.Type)
            {
                case EBuildingIndex.Iron:
                case EBuildingIndex.HeavyOil:
                case EBuildingIndex.Nickel:
                case EBuildingIndex.DU:
                    return false;
            }
            if (info.UpgradedLevel <=  0)
            {
                return false;

            }
            return true;
        }

        /// <summary>
        /// Adds a row for each qualifying building and then sorts once. SetUpBuildingInfo then
        /// marks the shortcut row and reports the upgrade count to the main UI.
        /// </summary>
        public void FillBuildData()
        {
            Dictionary<uint, BuildData> dict = RoleBuildsData.Instance.GetBuildDataDic();
            foreach (BuildData item in dict.Values)
            {
                if (!IsAddBuildItem(item.CellID))
                {
                    continue;
                }
                AddBuildItem(item);
            }
            SortBuildItem();
            SetUpBuildingInfo();
        }

        /// <summary>
        /// Adds the common list first and the special list second, with no filtering apart from the
        /// CellID check inside AddBuildItem. It finishes with the same sort and shortcut pass as
        /// FillBuildData.
        /// </summary>
        public void FillResBuildData()
        {
            List<BuildData> comList = RoleResBuildData.Instance.GetComBuildDataList();
            foreach (BuildData item in comList)
            {
                AddBuildItem(item);
            }
            List<BuildData> speList = RoleResBuildData.Instance.GetSpeBuildDataList();
            foreach (BuildData item in speList)
            {
                AddBuildItem(item);
            }
            SortBuildItem();
            SetUpBuildingInfo();
        }

        /// <summary>
        /// Reuses a hidden pooled row when one exists. Otherwise it asks the grid to expand to one
        /// more than its current count and returns the last item in the list.
        /// </summary>
        private UIBuildItem GetIdleBuildItem()
        {
            UIBuildItem item = mBuildGridScript.GetHideItem();
            if (item != null)
            {
                return item;
            }
            //预设的条目都用完了,需要创建新的条目
            List<UIBuildItem> itemList = mBuildGridScript.ItemList;
            UIItemPrefabInfo info = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            mBuildGridScript.InitItemPrefabPath(info.BuildItem);
            mBuildGridScript.ExpandCreateItem(itemList.Count + 1);
            return itemList[itemList.Count-1];
        }
        
        //参数buildData为新建造的资源建筑/升级前的资源建筑
        private void AddBuildItem(BuildData buildData)
        {
            // Rows with a CellID of 11 are never created, and this applies to every Fill and
            // callback path that uses this method.
            if (buildData.CellID == 11)
            {
                return;
            }
            UIBuildItem item = GetIdleBuildItem();
            item.FillData(buildData);
            // Repositions after each single add. Callers that add several rows still run
            // SortBuildItem afterwards to set the final order.
            mBuildGridScript.RepositionList();
        }

        private void RoleLvlUp()
        {
            SetRoleLvl();
            SetSumLeadCount();
            SetCmdUpButtonEnabled();
            RefreshSkillEnabled();
        }

        /// <summary>
        /// A ReqRoleLvl of -1 at the current commander level means there is no next level, so the
        /// button is disabled. Otherwise it is enabled once the role level reaches the next level's
        /// ReqRoleLvl.
        /// </summary>
        private void SetCmdUpButtonEnabled()
        {
            CmdLvlInfo lvlInfoCur = ConfigManager.Instance.CmdLvlConfig.GetInfo(RoleBaseData.Instance.CommanderLvl);
            if (lvlInfoCur.ReqRoleLvl == -1)
            {
                mCmdUpgradeButton.isEnabled = false;
                return;
            }
            CmdLvlInfo lvlInfoNext = ConfigManager.Instance.CmdLvlConfig.GetInfo(RoleBaseData.Instance.CommanderLvl + 1);
            mCmdUpgradeButton.isEnabled = (RoleBaseData.Instance.Level >= lvlInfoNext.ReqRoleLvl);
        }

        /// <summary>
        /// Hides the wait popup shown by OnClickCmdUpgrade, refreshes the lead count and commander
        /// labels, then shows the success fly tip.
        /// </summary>
        public void CmdUpSuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            SetSumLeadCount();
            SetCmdInfo();
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.cmdUpSuccess);
        }

        public void RankChange()
        {
            SetSumLeadCount();
            SetRankInfo();
        }
    
        public void SkillBookCountChange()
        {
            SetOwnSkillBook();
            RefreshSkillEnabled();
        }

        private void RefreshSkillEnabled()
        {
            for (int i = 0; i < mSkillGridScript.ItemList.Count; ++i)
            {
                UISkillItem item = mSkillGridScript.ItemList[i];
                item.SetUpgradeButtonState();
            }
        }

        public void SetOwnSkillBook()
        {
            uint id = ConfigManager.Instance.BaseFormulaConfig.GetInfo().SkillBookID;
            uint count = RoleItemData.Instance.GetCount(id);
            string itemName = ConfigManager.Instance.ItemConfig.GetInfo(id).Name;
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mOwnSkillBookLabel.text = string.Format(singleInfo.curOwnSkillBookCount, itemName,count);
        }

        /// <summary>
        /// Shows the tip and refreshes the skill book count and every row's button state before the
        /// level change. It then raises the level on the first row whose ID matches, and logs an
        /// error if no row matches.
        /// </summary>
        public void SkillUpSuccess(uint id, uint lvl)
        {
            SkillInfo info = ConfigManager.Instance.SkillConfig.GetInfo(id);
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            string text = string.Format(singleInfo.SkillUpSuccess, info.Name, lvl);
            FlyTips.ShowSingle(text);
            SetOwnSkillBook();
            RefreshSkillEnabled();

            for (int i = 0; i < mSkillGridScript.ItemList.Count; ++i)
            {
                UISkillItem item = mSkillGridScript.ItemList[i];
                if (id == item.ID)
                {
                    item.SkillUp(lvl);
                    return;
                }
            }
            Output.Error(string.Format("UIRoleInfo.SkillUpSuccess(), id={0} is error",id));
        }

        /// <summary>
        /// Hides the wait popup, adds the new row and sorts. SetUpBuildingInfo is not called here,
        /// so the shortcut row is not re-evaluated.
        /// </summary>
        public void CreateResBuildingBack(BuildData buildData)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            AddBuildItem(buildData);
            SortBuildItem();
        }

        /// <summary>
        /// Chooses the update path from the config level of the building being upgraded. Below 1,
        /// the building gets a new row. With CellID 0, the row matching Id and ResIndex is updated.
        /// Any other building is matched on CellID. Hidden pooled rows are always skipped.
        /// </summary>
        public void UpgradeBuildingBack(BuildData buildData)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            uint lvl = ConfigManager.Instance.BuildingLvlConfig.GetInfo(buildData.Id).UpgradedLevel;
            if (lvl < 1)
            {
                AddBuildItem(buildData);
                SortBuildItem();
            }
            //资源建筑
            else if (buildData.CellID == 0)
            {
                bool find = false;
                for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
                {
                    UIBuildItem item = mBuildGridScript.ItemList[i];
                    if (!item.gameObject.activeSelf)
                    {
                        continue;
                    }
                    if (buildData.Id == item.ID && buildData.ResIndex == item.ResIndex)
                    {
                        item.UpgradeBack(buildData);
                        find = true;
                        break;
                    }
                }

                if (!find)
                {
                    Output.Error(string.Format("UIRoleInfo.UpgradeBuildingBack(), buildData.Id={0} or buildData.Index={1} is error", buildData.Id, buildData.ResIndex));
                }
            }
            else//普通建筑
            {
                bool find = false;
                for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
                {
                    UIBuildItem item = mBuildGridScript.ItemList[i];
                    if (!item.gameObject.activeSelf)
                    {
                        continue;
                    }
                    if (buildData.CellID == item.CellID)
                    {
                        item.UpgradeBack(buildData);
                        find = true;
                        break;
                    }
                }

                if (!find)
                {
                    Output.Error(string.Format("UIRoleInfo.UpgradeBuildingBack(), buildData.CellId={0} is error", buildData.CellID));
                }
            }
            SetUpBuildingInfo();
        }

        /// <summary>
        /// Matches the row the same way as UpgradeBuildingBack, on Id and ResIndex when CellID is 0
        /// and on CellID otherwise. It then cancels that row's upgrade state and re-evaluates the
        /// shortcut row.
        /// </summary>
        public void CancelUpgradeBuildingBack(BuildData buildData)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            if (buildData.CellID == 0)
            {
                bool isSucc = false;
                for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
                {
                    UIBuildItem item = mBuildGridScript.ItemList[i];
                    if (!item.gameObject.activeSelf)
                    {
                        continue;
                    }
                    if (buildData.Id == item.ID && buildData.ResIndex == item.ResIndex)
                    {
                        item.CancelUpgradeBack();
                        isSucc = true;
                        break;
                    }
                }
                if (!isSucc)
                {
                    Output.Error(string.Format("UIRoleInfo.CancelUpgradeBuildingBack(), buildData.Id ={0} or buildData.Index is error", buildData.Id, buildData.ResIndex ));
                }
            }
            else
            {
                bool isSucc = false;
                for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
                {
                    UIBuildItem item = mBuildGridScript.ItemList[i];
                    if (!item.gameObject.activeSelf)
                    {
                        continue;
                    }
                    if (buildData.CellID == item.CellID)
                    {
                        item.CancelUpgradeBack();
                        isSucc = true;
                        break;
                    }
                }
                if (!isSucc)
                {
                    Output.Error(string.Format("UIRoleInfo.CancelUpgradeBuildingBack(), buildData.CellId ={0} is error", buildData.CellID));
                }
            }
            SetUpBuildingInfo();
        }

        /// <summary>
        /// With CellID 0 and an oldID of 0, the row is found by the new Id. With a non-zero oldID
        /// it is found by oldID, because the row still carries the id it had before the upgrade.
        /// Buildings with a config Type of 10 get only the tip and the shortcut refresh.
        /// </summary>
        public void BuildUpSuccess(uint oldID, BuildData buildData)
        {
            BuildingLvlInfo info = ConfigManager.Instance.BuildingLvlConfig.GetInfo(buildData.Id);
            FlyTips.ShowSingle(string.Format(ConfigManager.Instance.SingleConfig.GetInfo().buildingUpSuccess, info.Name));

            //资源建筑
            if (buildData.CellID == 0)
            {
                if(oldID==0)
                {
                    bool findFlag = false;
                    for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
                    {
                        UIBuildItem item = mBuildGridScript.ItemList[i];
                        if (!item.gameObject.activeSelf)
                        {
                            continue;
                        }
                        if (buildData.Id == item.ID && buildData.ResIndex == item.ResIndex)
                        {
                            item.UpgradeSuccess(buildData);
                            findFlag = true;
                            break;
                        }
                    }
                    if (!findFlag)
                    {
                        Output.Error(string.Format("UIRoleInfo.BuildUpSuccess(), buildData.Id ={0} or buildData.Index={1} is error", buildData.Id, buildData.ResIndex));
                    }
                }
                else
                {
                    bool findFlag = false;
                    for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
                    {
                        UIBuildItem item = mBuildGridScript.ItemList[i];
                        if (!item.gameObject.activeSelf)
                        {
                            continue;
                        }
                        if (oldID == item.ID && buildData.ResIndex == item.ResIndex)
                        {
                            item.UpgradeSuccess(buildData);                            
                            findFlag = true;
                            break;
                        }
                    }
                    if (!findFlag)
                    {
                        Output.Error(string.Format("UIRoleInfo.BuildUpSuccess(), oldID ={0} or buildData.Index={1} is error", oldID, buildData.ResIndex));
                    }
                }
            }
            else if (info.Type != 10)
            {
                bool findFlag = false;
                for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
                {
                    UIBuildItem item = mBuildGridScript.ItemList[i];
                    if (!item.gameObject.activeSelf)
                    {
                        continue;
                    }
                    if (buildData.CellID == item.CellID)
                    {
                        item.UpgradeSuccess(buildData);
                        findFlag = true;
                        break;
                    }
                }
                if (!findFlag)
                {
                    Output.Error(string.Format("UIRoleInfo.BuildUpSuccess(), oldID ={0} is error", oldID));
                }
            }

            SetUpBuildingInfo();
        }

        /// <summary>
        /// Only TankFact1, TankFact2 and ScienceCenter trigger unlock tips. The buildData argument
        /// is not read.
        /// </summary>
        public void NoticeUnlock(uint cellId, BuildData buildData)
        {            
            BuildingLvlInfo info = RoleBuildsData.Instance.GetBuildLvlInfo((EBuildingIndex)cellId);
            switch ((EBuildingIndex)cellId)
            {
                case EBuildingIndex.TankFact1:
                case EBuildingIndex.TankFact2:
                    CheckNewTankUnLock((EBuildingIndex)cellId, info);
                    break;
                case EBuildingIndex.ScienceCenter:
                    CheckNewScienceUnlock(info);
                    break;
            }
        }

        /// <summary>
        /// Announces tanks only when the factory that changed is now above the other factory's
        /// level, so a level the other factory already reached is not announced twice. For example,
        /// TankFact1 rising to 5 while TankFact2 is at 4 lists every tank with ReqFactLvl 5.
        /// </summary>
        public void CheckNewTankUnLock(EBuildingIndex cellId, BuildingLvlInfo build)
        {
            uint swFactLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.TankFact1);
            uint zsFactLvl=RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.TankFact2);
            if ((cellId == EBuildingIndex.TankFact1 && build.UpgradedLevel > zsFactLvl) || 
                (cellId == EBuildingIndex.TankFact2 && build.UpgradedLevel > swFactLvl))
            {                
                Dictionary<uint, TankProduceInfo> dict = ConfigManager.Instance.TankProduceConfig.GetInfoDict();
                foreach (TankProduceInfo item in dict.Values)
                {
                    if (item.ReqFactLvl == build.UpgradedLevel)
                    {
                        string text = string.Format(ConfigManager.Instance.SingleConfig.GetInfo().unlockNewTank, GetTankName(item.ID));
                        FlyTips.ShowSingle(text);
                    }
                }
            }
        }

        /// <summary>
        /// Shows one fly tip for each legion science entry whose ReqLevel equals the given level,
        /// so several entries at the same level give several tips.
        /// </summary>
        public void CheckNewArmyResearchUnlock(uint legionLvl)
        {
            Dictionary<uint, LegionScienceInfo> dict = ConfigManager.Instance.LegionScienceConfig.GetInfoDict();
            foreach (LegionScienceInfo item in dict.Values)
            {
                if (item.ReqLevel == legionLvl)
                {
                    string text = string.Format(ConfigManager.Instance.SingleConfig.GetInfo().unlockNewLegionScience, item.Name);
                    FlyTips.ShowSingle(text);
                }
            }
        }

        /// <summary>
        /// Shows one tip for each science entry whose required science-center level equals the
        /// building's new UpgradedLevel.
        /// </summary>
        public void CheckNewScienceUnlock(BuildingLvlInfo build)
        {
            Dictionary<uint, ScienceInfo> dict = ConfigManager.Instance.ScienceConfig.GetInfoDict();
            foreach (ScienceInfo item in dict.Values)
            {
                if (item.ReqScienceCenterLevel == build.UpgradedLevel)
                {
                    string text = string.Format(ConfigManager.Instance.SingleConfig.GetInfo().unlockNewScience, item.Name);
                    FlyTips.ShowSingle(text);
                }
            }
        }

        /// <summary>
        /// A tank ID of 0 returns the config nil string instead of looking up TankAttrConfig.
        /// </summary>
        public string GetTankName(uint tankID)
        {
            if (tankID == 0)
            {
                return ConfigManager.Instance.SingleConfig.GetInfo().nilStr;
            }
            return ConfigManager.Instance.TankAttrConfig.GetInfo(tankID).Name;
        }

        /// <summary>
        /// Puts upgrading rows first by least remaining time, then the others by ascending CurLvl.
        /// Order is applied by renaming each row with a three-digit index before RepositionList.
        /// For example, upgrades with 10s and 50s left and an idle level 3 row become 000, 001 and
        /// 002.
        /// </summary>
        public void SortBuildItem()
        {
            mUpBuildItemList.Clear();
            mSortedBuildItemList.Clear();
            for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
            {
                UIBuildItem item = mBuildGridScript.ItemList[i];
                if (!item.gameObject.activeSelf)
                {
                    continue;
                }
                if (item.State == BuildState.BuildState_LevelUp)
                {
                    mUpBuildItemList.Add(item);
                }
                else
                {
                    mSortedBuildItemList.Add(item);
                }
            }
            if (mUpBuildItemList.Count <= 0 && mSortedBuildItemList.Count <= 0)
            {
                return;
            }
            mSortedBuildItemList.Sort(
                delegate(UIBuildItem x, UIBuildItem y)
                {
                    int num = x.CurLvl.CompareTo(y.CurLvl);
                    return num;
                });
            int order = 0;
            mUpBuildItemList.Sort(
                delegate(UIBuildItem x, UIBuildItem y)
                {
                    return x.UpgradeSurplusTime.CompareTo(y.UpgradeSurplusTime);
                });
            foreach (UIBuildItem item in mUpBuildItemList)
            {
                // The d3 zero padding keeps string order the same as numeric order for up to 1000
                // rows.
                item.name = (order++).ToString("d3");
            }
            foreach (UIBuildItem item in mSortedBuildItemList)
            {
                item.name = (order++).ToString("d3");
            }
            mUpBuildItemList.Clear();
            mSortedBuildItemList.Clear();
            mBuildGridScript.RepositionList();
        }

        /// <summary>
        /// Clears CanShowShortcuts on every visible row and reports the number of upgrading rows to
        /// the main UI. It flags a shortcut only when that number reaches
        /// RoleBaseData.BuildSeatCount.
        /// </summary>
        public void SetUpBuildingInfo()
        {
            mUpBuildItemList.Clear();
            for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
            {
                UIBuildItem item = mBuildGridScript.ItemList[i];
                if (!item.gameObject.activeSelf)
                {
                    continue;
                }
                item.CanShowShortcuts = false;
                if (item.State == BuildState.BuildState_LevelUp)
                {
                    mUpBuildItemList.Add(item);
                }
            }
            uint upCount = (uint)mUpBuildItemList.Count;
            UIManager.Instance.MainUI.SetUpBuildingInfo(upCount);
            if (upCount <= 0 || upCount < RoleBaseData.Instance.BuildSeatCount)
            {
                mUpBuildItemList.Clear();
                return;
            }
            int shortcutsIndex = 0;
            // Picks the upgrading row with the least time left, and the first one wins a tie. For
            // example, with 300s and 120s remaining, index 1 gets the shortcut and a refreshed
            // timer.
            long surplusTime = mUpBuildItemList[0].UpgradeSurplusTime;
            for (int i = 1; i < upCount; ++i)
            {
                UIBuildItem item = mUpBuildItemList[i];
                if (item.UpgradeSurplusTime < surplusTime)
                {
                    surplusTime = item.UpgradeSurplusTime;
                    shortcutsIndex=i;
                }
            }
            mUpBuildItemList[shortcutsIndex].CanShowShortcuts = true;
            mUpBuildItemList[shortcutsIndex].RefreshSurplusTime();
            mUpBuildItemList.Clear();
        }
        
        /// <summary>
        /// Hides the wait popup shown by PopupComfirmResetSkill and resets every skill row, hidden
        /// ones included.
        /// </summary>
        public void ResetSkillSuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            string text = ConfigManager.Instance.SingleConfig.GetInfo().resetSkillSuccess;
            FlyTips.ShowSingle(text);
            for (int i = 0; i < mSkillGridScript.ItemList.Count; ++i)
            {
                UISkillItem item = mSkillGridScript.ItemList[i];
                item.ResetSkill();
            }
        }

        /// <summary>
        /// Sums levels over every pooled skill row, hidden or visible.
        /// </summary>
        public uint GetSkillLvlSum()
        {
            uint sum = 0;
            for (int i = 0; i < mSkillGridScript.ItemList.Count; ++i)
            {
                UISkillItem item = mSkillGridScript.ItemList[i];
                sum += item.Lvl;
            }
            return sum;
        }

        /// <summary>
        /// The cap is role level times the number of skill rows. For example, level 20 with 8 rows
        /// gives 160.
        /// </summary>
        public uint GetSkillCanUpHighestSum()
        {
            return Convert.ToUInt32(RoleBaseData.Instance.Level * mSkillGridScript.ItemList.Count);
        }

        /// <summary>
        /// When the screen is open, it refreshes the building upgrade buttons now. Otherwise it
        /// sets mDataChanged so Show does the refresh on the next open.
        /// </summary>
        private void OwnResChanged()
        {
            if (UIManager.Instance.IsShow(UIType.RoleInfo))
            {
                RefreshUpButtonEnabled();
            }
            else
            {
                mDataChanged = true;
            }
        }

        private void CmdCenterLvlChanged()
        {
            if (UIManager.Instance.IsShow(UIType.RoleInfo))
            {
                RefreshUpButtonEnabled();
            }
            else
            {
                mDataChanged = true;
            }
        }

        private void RefreshUpButtonEnabled()
        {
            for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
            {
                UIBuildItem item = mBuildGridScript.ItemList[i];
                if (!item.gameObject.activeSelf)
                {
                    continue;
                }
                item.RefreshUpButtonEnabled();
            }
        }

        /// <summary>
        /// Resets only the first visible row whose ResIndex equals the argument, then repositions.
        /// Nothing happens if no row matches.
        /// </summary>
        public void RemoveResBuilding(uint resBuildingIndex)
        {
            for (int i = 0; i < mBuildGridScript.ItemList.Count; ++i)
            {
                UIBuildItem item = mBuildGridScript.ItemList[i];
                if (!item.gameObject.activeSelf)
                {
                    continue;
                }
                if (item.ResIndex.Equals(resBuildingIndex))
                {
                    item.Reset();
                    mBuildGridScript.RepositionList();
                    return;
                }
            }
        }

        /// <summary>
        /// An index out of range logs an error and returns null instead of throwing.
        /// </summary>
        public UISkillItem GetSkillItem(int index)
        {
            if (index < 0 || index >= mSkillGridScript.ItemList.Count)
            {
                Output.Error(string.Format("UIRoleInfo.GetSkillItem(), index={0} is error",index));
                return null;
            }
            return mSkillGridScript.ItemList[index];
        }
        /// <summary>
        /// Passes the same drag flag to every skill row, hidden ones included.
        /// </summary>
        private void SetUpButtonDragEnabled(bool enabled)
        {
            for (int i = 0; i < mSkillGridScript.ItemList.Count; ++i)
            {
                UISkillItem item = mSkillGridScript.ItemList[i];
                item.SetUpButtonDragEnabled(enabled);
            }
        }
        /// <summary>
        /// Shows only the failure fly tip. Labels and the wait popup are left as they are.
        /// </summary>
        public void UpCmdFailed()
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.UpCmdFailed);
        }
    }
}
