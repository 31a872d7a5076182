/*
 * Builds a power-guide screen that shows the role's fighting capacity and one row per configured
 * category, each with a completion fraction, a description and a goto button. Init fills the
 * getter delegate list and creates one UIPowerItem per PowerLeadConfig key, handing the handlers
 * out by position. Each time the screen is shown, row i is refreshed through getter i. Every
 * getter also adds its fraction to mSumPowerPercent, and CalculateMaxPowerProgress averages that
 * sum for the overall bar and then resets it. The config keys, the goto handlers and the getters
 * are matched only by position, so all three must stay in the same order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// Holds a completion fraction and a count, as returned by EmbattleUI.GetCurMaxPowerFullInfo
    /// and read by GetFullInfo.
    /// </summary>
    public class TankFullInfo
    {
        /// <summary>
        /// GetFullInfo compares this with 1.0. Below it, the row uses notFullDesc formatted with
        /// DiffCount; otherwise it uses fullDesc.
        /// </summary>
        public float FullPro
        {
            get { return mFullPro; }
            set { mFullPro = value; }
        }

        public UInt32 DiffCount
        {
            get { return mDiffCount; }
            set { mDiffCount = value; }
        }

        private float mFullPro;
        private UInt32 mDiffCount;
    }

    public class UIPowerLead : UIBase
    {
        public UIButton mCloseButton;
        public UILabel mPowerLabel;
        public UILabel mPowerPercentLabel;
        public UISlider mPowerSlider;
        public UIScrollView mScrollView;
        public UIGrid mGrid;

        /// <summary>
        /// Takes a PowerLeadConfig item id and returns that row's fraction and text. Every getter
        /// in this class also adds the fraction to mSumPowerPercent.
        /// </summary>
        private delegate PowerDynamicInfo GetPowerItemInfoDel(UInt32 id);

        /// <summary>
        /// Running sum filled by the getters during RefreshPowerProInfo. Only
        /// CalculateMaxPowerProgress sets it back to zero, so a getter call made outside that
        /// refresh would leak into the next average.
        /// </summary>
        private float mSumPowerPercent = 0.0f;

        /// <summary>
        /// Entry i supplies the data for mPowerItemList[i], so the order set in
        /// FillDynamicInfoDelList decides which category each row shows.
        /// </summary>
        private List<GetPowerItemInfoDel> mGetItemInfoDelList = new List<GetPowerItemInfoDel>();
        /// <summary>
        /// Rows are kept in creation order, which follows the PowerLeadConfig key enumeration in
        /// FillConfigData.
        /// </summary>
        private List<UIPowerItem> mPowerItemList = new List<UIPowerItem>();

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // The getters are registered before the rows are created. Neither list is rebuilt on
            // Show, so Init is expected to run once.
            FillDynamicInfoDelList();
            FillConfigData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        private void OnClickClose(GameObject go)
        {
            // Closing switches the UI manager back to the main UI instead of only hiding this
            // screen.
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        public override void Show()
        {
            base.Show();

            // Puts the scroll bar back to 0 so every opening starts from the same scroll position.
            mScrollView.verticalScrollBar.value = 0f;

            // Both the label and the rows are recomputed on every Show because they read live
            // role, item and other-screen data.
            SetPowerValue();
            RefreshPowerProInfo();
        }

        private void OnClickGotoCmd(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Details);
        }

        private void OnClickGotoSkill(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Skill);
        }

        private void OnClickGotoScience(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ScienceCenterUI.ShowTab(EScienceCenterTab.Research);
        }

        /// <summary>
        /// Strength and Reform both open the Part tab, and Quality opens the Depot tab. All three
        /// first check the role-level gate in AlreadyOpenPart.
        /// </summary>
        private void OnClickGotoStrength(GameObject go)
        {
            if (AlreadyOpenPart() == false)
            {
                return;
            }

            Common.Singleton<UIManager>.Instance.PartUI.ShowTab(EPartTab.Part);
        }

        private void OnClickGotoReform(GameObject go)
        {
            if (AlreadyOpenPart() == false)
            {
                return;
            }

            Common.Singleton<UIManager>.Instance.PartUI.ShowTab(EPartTab.Part);
        }

        private void OnClickGotoQuality(GameObject go)
        {
            if (AlreadyOpenPart() == false)
            {
                return;
            }

            Common.Singleton<UIManager>.Instance.PartUI.ShowTab(EPartTab.Depot);
        }

        /// <summary>
        /// The Bad and Full rows lead to the same idle tank factory view.
        /// </summary>
        private void OnClickGotoBad(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ProduceTanksUI.ShowIdleTankFact();
        }

        private void OnClickGotoFull(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ProduceTanksUI.ShowIdleTankFact();
        }

        /// <summary>
        /// Returns true when the role level is at least OpenPartReqRoleLvl. Otherwise it shows the
        /// configured tip, formatted with the required level, and returns false. Example: a
        /// requirement of 20 with role level 15 shows the tip, while level 20 passes.
        /// </summary>
        private bool AlreadyOpenPart()
        {
            // 不满足打开零件系统的基本条件
            ClientFormulaInfo formulaInfo = Common.Singleton<ConfigManager>.Instance.ClientFormulaConfig.GetInfo();
            if (Common.Singleton<RoleBaseData>.Instance.Level < formulaInfo.OpenPartReqRoleLvl)
            {
                SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();

                string tips = string.Format(info.PartOpenReqRoleLvlTips, formulaInfo.OpenPartReqRoleLvl);

                FlyTips.ShowSingle(tips);

                return false;
            }

            return true;
        }

        private void FillDynamicInfoDelList()
        {
            // The order Cmd, Skill, Science, Strength, Reform, Quality, Worst, Full has to match
            // the handler order in FillConfigData and the config key order.
            mGetItemInfoDelList.Add(GetCmdInfo);
            mGetItemInfoDelList.Add(GetSkillInfo);
            mGetItemInfoDelList.Add(GetScienceInfo);
            mGetItemInfoDelList.Add(GetStrengthInfo);
            mGetItemInfoDelList.Add(GetReformInfo);
            mGetItemInfoDelList.Add(GetQualityInfo);
            mGetItemInfoDelList.Add(GetWorstInfo);
            mGetItemInfoDelList.Add(GetFullInfo);
        }

        /// <summary>
        /// Instantiates the configured prefab under the grid. It then runs the item's lifecycle in
        /// the same order this screen uses: CheckWidgets, Init, BindingEvent, Reset, and finally
        /// FillData with the id and goto handler.
        /// </summary>
        private void AddPowerItem(UInt32 id, UIEventListener.VoidDelegate gotoFunc)
        {
            UIItemPrefabInfo info = Common.Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();

            GameObject go = NGUITools.AddChild(mGrid.gameObject, Common.ResourcesManager.LoadPrefab(info.PowerItem));
            UIPowerItem item = go.GetComponent<UIPowerItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(id, gotoFunc);
            mPowerItemList.Add(item);
        }

        private void FillConfigData()
        {
            List<UIEventListener.VoidDelegate> funcList = new List<UIEventListener.VoidDelegate>();
            funcList.Add(OnClickGotoCmd);
            funcList.Add(OnClickGotoSkill);
            funcList.Add(OnClickGotoScience);
            funcList.Add(OnClickGotoStrength);
            funcList.Add(OnClickGotoReform);
            funcList.Add(OnClickGotoQuality);
            funcList.Add(OnClickGotoBad);
            funcList.Add(OnClickGotoFull);

            Dictionary<UInt32, PowerLeadInfo> powerInfoDict = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfoDict();
            int index = 0;
            // The nth key of the dictionary enumeration gets the nth handler in funcList, so the
            // key order decides which button goes where.
            foreach (UInt32 key in powerInfoDict.Keys)
            {
                AddPowerItem(key, funcList[index++]);
            }
        }

        private void SetPowerValue()
        {
            UInt64 power = Common.Singleton<RoleBaseData>.Instance.FightingCapacity;
            // Values under 1000 show as the bare number. Larger values show the raw number
            // followed by its Global.PowerToFormatString form in parentheses.
            if (power < 1000)
            {
                mPowerLabel.text = power.ToString();
            }
            else
            {
                mPowerLabel.text = power + string.Format("({0})", Global.PowerToFormatString(power));
            }
        }

        private float CalculateMaxPowerProgress()
        {
            // Divides by the number of registered getters, not by the number of rows. Example:
            // eight fractions summing to 4.0 give an average of 0.5. The sum is then cleared so
            // the next Show starts from zero.
            float avg = Convert.ToSingle(mSumPowerPercent) / mGetItemInfoDelList.Count;
            mSumPowerPercent = 0.0f;
            return Global.ValueToPercent(avg, 1f);
        }

        private void RefreshPowerProInfo()
        {
            // Runs every getter once, which builds up mSumPowerPercent. CalculateMaxPowerProgress
            // has to come after this loop, not before it.
            for (int i = 0; i < mPowerItemList.Count; ++i)
            {
                UIPowerItem item = mPowerItemList[i];
                PowerDynamicInfo info = mGetItemInfoDelList[i](item.ID);
                // The goto button is enabled only while the category is below 1.0. A full category
                // disables it.
                bool canGoto = info.Percent < 1.0f;
                item.SetGotoEnabled(canGoto);
                item.RefreshItem(info);
            }

            float maxPowerRate = CalculateMaxPowerProgress();
            // The rate is scaled to a percentage with two decimals. For example, a rate of 0.5
            // shows as "50.00%".
            mPowerPercentLabel.text = (maxPowerRate * 100).ToString("f2") + "%";
            mPowerSlider.value = maxPowerRate;
        }

        private PowerDynamicInfo GetCmdInfo(UInt32 itemID)
        {
            UInt32 cmdID = Common.Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().UpgradeCommandItem;
            UInt32 cmdCount = Common.Singleton<RoleItemData>.Instance.GetCount(cmdID);

            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();

            // Guards the division below. A level of zero or less gives 0 instead of dividing by
            // zero.
            if (Common.Singleton<RoleBaseData>.Instance.Level <= 0)
            {
                dynamicInfo.Percent = 0.0f;
            }
            else
            {
                // Commander level divided by role level. Example: commander level 30 at role level
                // 40 gives 0.75.
                dynamicInfo.Percent = Convert.ToSingle(Common.Singleton<RoleBaseData>.Instance.CommanderLvl) / Common.Singleton<RoleBaseData>.Instance.Level;
            }

            // Unlike the other getters, this one always uses notFullDesc, formatted with the count
            // of the upgrade command item, even when the fraction reaches 1.
            dynamicInfo.Desc = string.Format(info.notFullDesc, cmdCount);
            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private PowerDynamicInfo GetSkillInfo(UInt32 itemID)
        {
            UInt32 skillCurLvlSum = Common.Singleton<UIManager>.Instance.RoleInfoUI.GetSkillLvlSum();
            UInt32 skillCanUpSum = Common.Singleton<UIManager>.Instance.RoleInfoUI.GetSkillCanUpHighestSum();

            UInt32 bookID = Common.Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().SkillBookID;
            UInt32 bookCount = Common.Singleton<RoleItemData>.Instance.GetCount(bookID);

            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();

            // The sum is unsigned, so this branch only catches zero. It avoids a division by zero
            // when no skill can be raised.
            if (skillCanUpSum <= 0)
            {
                dynamicInfo.Percent = 0.0f;
            }
            else
            {
                // Example: level sum 12 against a reachable sum of 16 gives 0.75. The text is then
                // chosen by whether the fraction is below 1, and the skill-book count is filled
                // into it.
                dynamicInfo.Percent = Convert.ToSingle(skillCurLvlSum) / skillCanUpSum;
            }

            if (dynamicInfo.Percent < 1.0f)
            {
                dynamicInfo.Desc = string.Format(info.notFullDesc, bookCount);
            }
            else
            {
                dynamicInfo.Desc = string.Format(info.fullDesc, bookCount);
            }

            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private PowerDynamicInfo GetScienceInfo(UInt32 itemID)
        {
            UInt32 scienceLvlSum = Common.Singleton<UIManager>.Instance.ScienceCenterUI.GetScienceLvlSum();
            UInt32 scienceCanUpSum = Common.Singleton<UIManager>.Instance.ScienceCenterUI.GetScienceCanUpHighestSum();

            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();

            // Same ratio rule as the skill row. With a reachable sum of zero the fraction is 0,
            // and the description strings are used without formatting.
            if (scienceCanUpSum <= 0)
            {
                dynamicInfo.Percent = 0.0f;
            }
            else
            {
                dynamicInfo.Percent = Convert.ToSingle(scienceLvlSum) / scienceCanUpSum;
            }

            if (dynamicInfo.Percent < 1.0f)
            {
                dynamicInfo.Desc = info.notFullDesc;
            }
            else
            {
                dynamicInfo.Desc = info.fullDesc;
            }

            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private PowerDynamicInfo GetStrengthInfo(UInt32 itemID)
        {
            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();
            // Strength, Reform and Quality take the fraction straight from PartUI and only pick
            // the full or not-full text here.
            dynamicInfo.Percent = Common.Singleton<UIManager>.Instance.PartUI.GetStrengthLvlPro();
            if (dynamicInfo.Percent < 1.0f)
            {
                dynamicInfo.Desc = info.notFullDesc;
            }
            else
            {
                dynamicInfo.Desc = info.fullDesc;
            }

            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private PowerDynamicInfo GetReformInfo(UInt32 itemID)
        {
            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();
            dynamicInfo.Percent = Common.Singleton<UIManager>.Instance.PartUI.GetReformLvlPro();
            if (dynamicInfo.Percent < 1.0f)
            {
                dynamicInfo.Desc = info.notFullDesc;
            }
            else
            {
                dynamicInfo.Desc = info.fullDesc;
            }

            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private PowerDynamicInfo GetQualityInfo(UInt32 itemID)
        {
            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();
            dynamicInfo.Percent = Common.Singleton<UIManager>.Instance.PartUI.GetQualityPro();
            // The depot count is filled into whichever description is chosen.
            UInt32 curMaxDepotBetterSum = Common.Singleton<UIManager>.Instance.PartUI.GetDepotBetterSum();
            if (dynamicInfo.Percent < 1.0f)
            {
                dynamicInfo.Desc = string.Format(info.notFullDesc, curMaxDepotBetterSum);
            }
            else
            {
                dynamicInfo.Desc = string.Format(info.fullDesc, curMaxDepotBetterSum);
            }

            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private PowerDynamicInfo GetWorstInfo(UInt32 itemID)
        {
            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();
            dynamicInfo.Percent = Common.Singleton<UIManager>.Instance.EmbattleUI.GetWorstStrengthPro();
            // The name of the highest tank the factories can produce is filled into both texts.
            string strongestTankName = GetStrongestTankName();
            if (dynamicInfo.Percent < 1.0f)
            {
                dynamicInfo.Desc = string.Format(info.notFullDesc, strongestTankName);
            }
            else
            {
                dynamicInfo.Desc = string.Format(info.fullDesc, strongestTankName);
            }

            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private PowerDynamicInfo GetFullInfo(UInt32 itemID)
        {
            TankFullInfo fullInfo = Common.Singleton<UIManager>.Instance.EmbattleUI.GetCurMaxPowerFullInfo();
            PowerLeadInfo info = Common.Singleton<ConfigManager>.Instance.PowerLeadConfig.GetInfo(itemID);

            PowerDynamicInfo dynamicInfo = new PowerDynamicInfo();
            dynamicInfo.Percent = fullInfo.FullPro;
            if (dynamicInfo.Percent < 1.0f)
            {
                // Only the not-full text receives DiffCount. The full text is used as configured.
                dynamicInfo.Desc = string.Format(info.notFullDesc, fullInfo.DiffCount);
            }
            else
            {
                dynamicInfo.Desc = info.fullDesc;
            }

            mSumPowerPercent += dynamicInfo.Percent;
            return dynamicInfo;
        }

        private string GetStrongestTankName()
        {
            UInt32 fact1Lvl =
                Common.Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.TankFact1);
            UInt32 fact2Lvl =
                Common.Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.TankFact2);
            // Takes the higher of the two tank factory levels.
            UInt32 factLvl = fact1Lvl < fact2Lvl ? fact2Lvl : fact1Lvl;
            UInt32 resultTank = 0;

            Dictionary<uint, TankProduceInfo> produceConfDict = Common.Singleton<ConfigManager>.Instance.TankProduceConfig.GetInfoDict();
            // Walks the produce entries in enumeration order, keeping the last one whose required
            // factory level is met and stopping at the first one that is not. Example: factory
            // level 5 with requirements 1, 3, 6 keeps the second entry.
            foreach (TankProduceInfo info in produceConfDict.Values)
            {
                if (factLvl >= info.ReqFactLvl)
                {
                    resultTank = info.ID;
                }
                else
                {
                    break;
                }
            }

            // A result of 0 means no entry qualified, so the configured nil string is shown
            // instead of a tank name.
            if (resultTank == 0)
            {
                return Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().nilStr;
            }

            return Common.Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(resultTank).Name;
        }
    }
}
