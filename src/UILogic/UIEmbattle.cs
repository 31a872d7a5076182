/*
 * Runs the troop formation screen and its three tabs: arranging troops, tracking troops out on
 * tasks, and repairing damaged tanks. Entry points such as ShowDefenseEmbattle and
 * ShowGoOutEmbattle set mCurEnemyType and the target coordinates, then clear the formation held by
 * mEmbattleGO before labels are refilled for that mode. Formation changes made through this class
 * end in SetArmyLoad, which recomputes the carried load. Closing in defense mode compares the
 * formation with the stored defense troops and sends it to the server only when it differs. The
 * repair and task lists are rebuilt from role data, and while the screen is shown a one-second
 * timer refreshes each task item.
 */
using System.Collections.Generic;
using UnityEngine;
using Data;
using Config;
using Common;
using Network;

namespace UILogic
{
    /// <summary>
    /// 布阵界面
    /// </summary>
    public class UIEmbattle : UIBase
    {
        private const uint cMaxEmbattleCount = 6;

        #region 定义交互控件
        //关闭按钮
        public UIButton mCloseButton = null;

        /// <summary>
        /// Title text; SetEmbattleTextInfo picks it from config according to mCurEnemyType.
        /// </summary>
        public UILabel mTitleNameLabel = null;
        #endregion

        #region 定义显示控件
        //布阵（编队）标签按钮
        public UIToggleEx mArmyTabToggle = null;
        //作业（任务）标签按钮
        public UIToggleEx mTaskTabToggle = null;
        //修理 标签按钮
        public UIToggleEx mRepairTabToggle = null;
        //布阵（编队）界面
        public UISprite mArmyContentSprite = null;
        //作业（任务）界面
        public UISprite mTaskContentSprite = null;
        //修理界面
        public UISprite mRepairContentSprite = null;
        //到达时间
        public UILabel mReachTimeLabel = null;
        //载重
        public UILabel mLoadLabel = null;
        //布阵说明（攻击坐标目标）
        public UILabel mEmbattleDescLabel = null;
        //攻击按钮
        public UIButton mAttackButton = null;
        //需要修理数量
        public UILabel mNeedRepairCountLabel = null;
        //需要修理数量的背景精灵
        public UISprite mNeedRepairCountSprite = null;
        //用金币一键修理所有坦克
        public UIButton mGoldRepairAllButton = null;
        //用紫晶一键修理所有坦克
        public UIButton mAmethystRepairAllButton = null;
        //用金币一键修理所有坦克的总花费
        public UILabel mGoldRepairSumCostLabel = null;
        //用紫晶一键修理所有坦克的总花费
        public UILabel mAmethystRepariSumCostLabel = null;
        //不需要修理坦克的提示信息
        public UILabel mDontNeedRepairTipsLabel = null;
        //作业部队网格
        public UIGrid mPerformTaskGrid = null;
        //作业部队数量
        public UILabel mPerformTaskCountLabel = null;
        /// <summary>
        /// Caption of the attack button, chosen by SetAttackButtonLabel from mCurEnemyType.
        /// </summary>
        public UILabel mAttackLabel = null;
        //布阵最大单兵兵力比较容器
        public EmbattleScriptGO mEmbattleGO = null;
        /// <summary>
        /// Pooled grid of UIRepairTankItem rows; FillRepairTankData rebuilds it from the damaged
        /// troop list.
        /// </summary>
        public EmbattleRepairGrid mRepairGridScript = null;
        /// <summary>
        /// Decoration for the single-button layout; SetAttackButtonVisible shows it only while the
        /// attack button is hidden, and shows mTwoButtonDressUpSprite otherwise.
        /// </summary>
        public UISprite mOneButtonDressUpSprite;
        public UISprite mTwoButtonDressUpSprite;
        #endregion

        /// <summary>
        /// 敌人信息
        /// </summary>
        private EEnemyType mCurEnemyType = EEnemyType.Defense;
        /// <summary>
        /// Zero-based target map coordinates from ShowGoOutEmbattle; they feed the plunder request
        /// and the walk time, and are displayed one-based.
        /// </summary>
        private uint mCoordX = 0;
        private uint mCoordY = 0;
        /// <summary>
        /// Set once an attack request goes out and cleared on Show; while it is true,
        /// NeedRepairTankChange does not rebuild the repair list.
        /// </summary>
        private bool mIsAttackEnemy = false;
        /// <summary>
        /// True between sending repair requests and the first repair reply, so RepairSingleBack
        /// plays the completion voice once per batch; Show and Hide both clear it.
        /// </summary>
        private bool mAskRepairTank = false;
        public bool AskRepairTank { set { mAskRepairTank = value;} }
        //攻击按钮位置
        private Vector3 mAttackButtonPos = Vector3.zero;
        //最大兵力按钮位置
        private Vector3 mMaxPowerButtonPos = Vector3.zero;

        //作业中部队列表
        List<UIPerformTaskItem> mPerformTaskItemList = new List<UIPerformTaskItem>();

        #region 方法

        /// <summary>
        /// 检查所有NGUI控件是否已经赋值
        /// </summary>
        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // Repair costs start at "0" and the no-repair tip is visible until FillRepairTankData
            // finds damaged troops.
            mEmbattleGO.Init(ESetTroopTarget.SetTroop);
            mGoldRepairSumCostLabel.text = "0";
            mAmethystRepariSumCostLabel.text = "0";
            BitUnity.SetActiveSelf(mNeedRepairCountSprite.gameObject, false);
            BitUnity.SetActiveSelf(mDontNeedRepairTipsLabel.gameObject, true);
            BitUnity.SetActiveSelf(mPerformTaskCountLabel.gameObject, false);
            // Both positions are captured from the layout here, before SetAttackButtonVisible can
            // move either button, and serve as restore points whenever the attack button is shown
            // again.
            mAttackButtonPos = mAttackButton.transform.localPosition;
            mMaxPowerButtonPos = mEmbattleGO.MaxPowerButton.transform.localPosition;
        }

        /// <summary>
        /// 绑定事件委托
        /// </summary>
        public override void BindingEvent()
        {
            // Plain assignment replaces any click handler on these buttons.
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            // The max-power handler is added with += rather than assigned, so a handler attached
            // to that button elsewhere keeps running alongside it.
            UIEventListenerEx.Get(mEmbattleGO.MaxPowerButton.gameObject).onClick += OnClickMaxPower;
            UIEventListenerEx.Get(mAttackButton.gameObject).onClick = OnClickAttack;
            UIEventListenerEx.Get(mGoldRepairAllButton.gameObject).onClick = OnClickGoldRepairAll;
            UIEventListenerEx.Get(mAmethystRepairAllButton.gameObject).onClick = OnClickAmethystRepairAll;
            UIEventListenerEx.Get(mRepairTabToggle.gameObject).onClick = OnClickRepairTab;
            // Each remove-troop sprite refreshes the load label after a troop is taken out of the
            // formation.
            foreach(UISprite spr in mEmbattleGO.RemoveArmySpriteArray)
            {
                UIEventListenerEx.Get(spr.gameObject).onClick += OnClickRemoveArmySprite;
            }
        }

        /// <summary>
        /// 重置数据
        /// </summary>
        public override void Reset()
        {
            // Restores the repair summary to its empty state; unlike Init it leaves the task count
            // label alone.
            mGoldRepairSumCostLabel.text = "0";
            mAmethystRepariSumCostLabel.text = "0";
            mNeedRepairCountSprite.gameObject.SetActive(false);
            mDontNeedRepairTipsLabel.gameObject.SetActive(true);
        }

        /// <summary>
        /// 向服务器注册协议
        /// </summary>
        public override void RegisterEvent()
        {

        }

        /// <summary>
        /// 显示状态
        /// </summary>
        public override void Show()
        {
            base.Show();
            // Repair data and the task badge are refreshed first, then a timer calls
            // RefreshPerformTaskItem every second, starting without delay.
            FillRepairTankData();
            RefreshPerformTaskCount();
            TimerManager.Instance.CreateTimer(RefreshPerformTaskItem, 0f, 1f);
            mRepairGridScript.ScrollToEdge(EListEdge.Top, InAnimationLength);
            // Clearing both flags here lets repair updates and the repair voice work again after
            // an earlier attack or request.
            mIsAttackEnemy = false;
            mAskRepairTank = false;
        }

        /// <summary>
        /// 隐藏状态
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            // The same delegate given to CreateTimer in Show identifies the timer to stop.
            TimerManager.Instance.KillTimer(RefreshPerformTaskItem);
            mAskRepairTank = false;
        }

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            // The defense formation is sent before ResetEmbattleData at the end of this method
            // wipes the selection; swapping the order would compare an empty formation against the
            // stored troops.
            if (mCurEnemyType == EEnemyType.Defense)
            {
                AskSetDefenseEmbatte();
            }

            // Global.sAfterBattleGotoUI picks the screen to return to: Cancel, the raw value 3 and
            // Embattle go back to the main UI, WorldData reopens the current map point, and any
            // other value leaves navigation alone.
            switch (Global.sAfterBattleGotoUI)
            {
                case (uint)EAfterBattleGotoUI.Cancel:
                case 3:
                case (uint)EAfterBattleGotoUI.Embattle:
                    UIManager.Instance.ShowUI(UIType.Main);
                    break;
                case (uint)EAfterBattleGotoUI.WorldData:
                    UIManager.Instance.MinPointsUI.ShowCurMinPoints();
                    break;
                default:
                    break;
            }
            // Reset to Cancel so a later close does not reuse this destination.
            Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUI.Cancel;
            ResetEmbattleData();
        }

        /// <summary>
        /// 点击最大实力按钮
        /// </summary>
        private void OnClickMaxPower(GameObject go)
        {
            // Refreshes the load label from whatever SelectedTankList holds once the max-power
            // click has been handled.
            SetArmyLoad();
        }

        /// <summary>
        /// 点击攻击按钮
        /// </summary>
        private void OnClickAttack(GameObject go)
        {
            //打野兵力不能为空
            if (mEmbattleGO.SelectedTankList.Count <= 0)
            {
                // An empty formation stops the attack with a tip; nothing is sent.
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.attackEmbatteEmptyTips);
                return;
            }
            // At least one energy is needed; otherwise the buy-energy prompt opens and the attack
            // is abandoned.
            if (RoleBaseData.Instance.Energy < 1)
            {
                Global.AskBuyEnergy(false);
                return;
            }
            // The wait popup stays up for the server reply; from here mIsAttackEnemy holds back
            // repair list rebuilds until the next Show.
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            mIsAttackEnemy = true;
            //攻击驻守部队
            if (mCurEnemyType == EEnemyType.StationTroops)
            {
                // Only a StationTroops target sends a request, carrying the coordinates and the
                // selected troops.
                NetworkClient.Instance.SendMsgPlunder(mCoordX, mCoordY, mEmbattleGO.SelectedTankList);
            }
            else
            {
                Output.Error(string.Format("UIEmbattle.OnClickAttack(), mCurEnemyType={0} is error", (uint)mCurEnemyType));
            }

            // Flags the level-up tip and the number-change popup for delayed display around the
            // fight.
            PopupManager.Instance.FlyTipsPopup.DelayShowLvlUp = true;
            PopupManager.Instance.NumChangePopup.SetDelayFighting(true, 0);
        }

        /// <summary>
        /// 点击用金币一键修理所有坦克
        /// </summary>
        private void OnClickGoldRepairAll(GameObject go)
        {
            AskRepairAllTank(RepairType.Gold);
        }

        /// <summary>
        /// 点击用紫晶一键修理所有坦克
        /// </summary>
        private void OnClickAmethystRepairAll(GameObject go)
        {
            AskRepairAllTank(RepairType.Amethyst);
        }

        /// <summary>
        /// 点击修理标签
        /// </summary>
        private void OnClickRepairTab(GameObject go)
        {
            // Jumps to the top of the repair list with zero duration, unlike Show, which animates
            // over InAnimationLength.
            mRepairGridScript.ScrollToEdge(EListEdge.Top, 0); 
        }

        /// <summary>
        /// 点击移除部队精灵
        /// </summary>
        private void OnClickRemoveArmySprite(GameObject go)
        {
            SetArmyLoad();
        }

        /// <summary>
        /// 显示标签页
        /// </summary>
        public void ShowTab(EEmbattleTab tab)
        {
            // SetArmy and RepairTank open the Embattle UI and switch tabs. PerformTask goes
            // through ShowDefenseEmbattle, which itself calls ShowTab(SetArmy), so the army tab is
            // selected first and then overridden by the task tab.
            switch (tab)
            {
                case EEmbattleTab.SetArmy:
                    UIManager.Instance.ShowUI(UIType.Embattle);
                    SetTabSelectedState(true, false, false);
                    break;
                case EEmbattleTab.PerformTask:
                    ShowDefenseEmbattle();
                    SetTabSelectedState(false, true, false);
                    break;
                case EEmbattleTab.RepairTank:
                    UIManager.Instance.ShowUI(UIType.Embattle);
                    SetTabSelectedState(false, false, true);
                    break;
            }
        }

        /// <summary>
        /// 显示防守部队布阵
        /// </summary>
        public void ShowDefenseEmbattle()
        {
            // The type must be set before SetEmbattleTextInfo and SetAttackButtonLabel, which both
            // switch on it.
            mCurEnemyType = EEnemyType.Defense;
            SetEmbattleTextInfo();
            SetAttackButtonLabel();
            ResetEmbattleData();
            // The formation is cleared and the not-selected tank pool is refilled before the
            // stored defense troops are placed into their saved slots.
            Global.FillEmbattleNotSelectedTankDic();
            ShowTab(EEmbattleTab.SetArmy);
            List<TroopData> troopList = RoleTroopData.Instance.GetTroopList(TroopType.Defense);
            foreach (TroopData tank in troopList)
            {
                mEmbattleGO.SetSingleArmyInfoByPos((int)tank.Pos, tank.ID, tank.Count);
            }
            // Load is computed only after every defense troop has been placed.
            SetArmyLoad();
            // Defense mode shows the lead count and description and hides the reach time and load
            // labels.
            SetEmbattleTextVisible(true, false, false, true);
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mEmbattleDescLabel.text = singleInfo.DefenseEmbattleDesc;
        }

        /// <summary>
        /// 显示维修坦克
        /// </summary>
        public void ShowRepairTank()
        {
            // ShowDefenseEmbattle loads the defense formation and selects the army tab; the second
            // call then switches to the repair tab.
            ShowDefenseEmbattle();
            ShowTab(EEmbattleTab.RepairTank);
        }

        /// <summary>
        /// 显示出征布阵
        /// </summary>
        /// <param name="enemyType">布阵类型</param>
        /// <param name="coordX">坐标X</param>
        /// <param name="coordY">坐标Y</param>
        public void ShowGoOutEmbattle(EEnemyType enemyType,uint coordX, uint coordY)
        {
            mCurEnemyType = enemyType;
            mCoordX = coordX;
            mCoordY = coordY;
            SetEmbattleTextInfo();
            SetAttackButtonLabel();
            ResetEmbattleData();
            ShowTab(EEmbattleTab.SetArmy);

            if (mCurEnemyType == EEnemyType.StationTroops)
            {
                // After a battle against station troops, OnClickClose sees Embattle and returns to
                // the main UI.
                Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUI.Embattle;
            }

            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // Coordinates are shown one-based: a stored (0, 4) is displayed as 1, 5.
            mEmbattleDescLabel.text = string.Format(singleInfo.TargetPosition, coordX+1, coordY+1);
            // Outgoing mode shows all four text labels, including reach time and load.
            SetEmbattleTextVisible(true, true, true, true);
            mReachTimeLabel.text = GetWalkTime(coordX, coordY);
        }

        /// <summary>
        /// 设置单个布阵兵信息
        /// </summary>
        public void SetSingleArmyInfo(uint tankID, uint tankCount)
        {
            // The slot change is made in mEmbattleGO first, so SetArmyLoad reads the updated
            // selection.
            mEmbattleGO.SetSingleArmyInfo(tankID, tankCount);
            SetArmyLoad();
        }

        /// <summary>
        /// 显示战斗完成后的坦克修理
        /// </summary>
        public void ShowRepairTankInFightEnd()
        {
            ShowDefenseEmbattle();
            ShowTab(EEmbattleTab.RepairTank);
        }

        /// <summary>
        /// 设置标签选中状态
        /// </summary>
        private void SetTabSelectedState(bool army,bool task,bool repair)
        {
            // Toggles and content panels follow the same three flags; ShowTab passes exactly one
            // true, so only one panel is visible.
            mArmyTabToggle.value = army;
            mTaskTabToggle.value = task;
            mRepairTabToggle.value = repair;
            mArmyContentSprite.gameObject.SetActive(army);
            mTaskContentSprite.gameObject.SetActive(task);
            mRepairContentSprite.gameObject.SetActive(repair);
        }

        /// <summary>
        /// 设置攻击按钮是否显示
        /// </summary>
        /// <param name="flag"></param>
        private void SetAttackButtonVisible(bool flag)
        {
            // Shown: two-button decoration, and both buttons go back to their saved positions.
            // Hidden: one-button decoration, and the max-power button moves to the attack button's
            // saved position so it fills that spot.
            mAttackButton.gameObject.SetActive(flag);
            mOneButtonDressUpSprite.gameObject.SetActive(!flag);
            mTwoButtonDressUpSprite.gameObject.SetActive(flag);

            if (flag)
            {
                mAttackButton.transform.localPosition = mAttackButtonPos;
                mEmbattleGO.MaxPowerButton.transform.localPosition = mMaxPowerButtonPos;
            }
            else
            {
                mEmbattleGO.MaxPowerButton.transform.localPosition = mAttackButtonPos;
            }
        }

        /// <summary>
        /// 请求修理所有坦克
        /// </summary>
        public void AskRepairAllTank(RepairType type)
        {
            // Does nothing, not even the wait popup, when no troops need repair.
            List<TroopData> troopList = RoleTroopData.Instance.GetTroopList(TroopType.Repair);
            if (troopList.Count > 0)
            {
                mAskRepairTank = true;
                PopupManager.Instance.ShowPopup(PopupType.Wait);
                PopupManager.Instance.NumChangePopup.SetTimeDelay(0.3f, 1.5f);
                // One repair request is sent per damaged troop. Affordability is checked against
                // each troop's own cost, not the total; at the first troop the player cannot pay
                // for, the wait popup is hidden and the loop returns, and requests already sent
                // for earlier troops stand.
                for (int i = 0; i < troopList.Count; ++i)
                {
                    uint tankID = troopList[i].ID;
                    uint tankCount = troopList[i].Count;
                    TankAttrInfo attrInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID);
                    uint costAmethyst = attrInfo.RepairCrys * tankCount;
                    // Gold cost is rounded up: a per-tank cost of 2.5 for 3 tanks gives 7.5,
                    // charged as 8.
                    uint costGold = (uint)System.Math.Ceiling(attrInfo.RepairMoney * tankCount);
                    if (type == RepairType.Amethyst)
                    {
                        if (!Global.AmethystEnough(costAmethyst))
                        {
                            PopupManager.Instance.HidePopup(PopupType.Wait);
                            return;
                        }
                    }
                    else if (type == RepairType.Gold)
                    {
                        if (!Global.GoldEnough(costGold))
                        {
                            PopupManager.Instance.HidePopup(PopupType.Wait);
                            return;
                        }
                    }
                    NetworkClient.Instance.SendMsgRepairTroops(tankID, tankCount, (uint)type);            
                }
            }
        }

        /// <summary>
        /// 重置布阵数据
        /// </summary>
        public void ResetEmbattleData()
        {
            mEmbattleGO.ResetEmbattleData();
            SetArmyLoad();
        }

        /// <summary>
        /// Compares the player's amethyst with the total repair cost. If it falls short, a
        /// single-button tip is shown; otherwise a two-button confirm is shown with the formatted
        /// cost, and the caller's delegate is bound to its confirm button. No repair request is
        /// sent here.
        /// </summary>
        public void OneKeyRepairAllTank(UIEventListener.VoidDelegate comfirmRepair)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            uint costAmethyst = RoleTroopData.Instance.GetSumRepairCostAmethyst();
            if (RoleResData.Instance.ResData.Amethyst < costAmethyst)
            {
                PopupManager.Instance.ComfirmPopup.ShowTips(singleInfo.oneKeyRepairNotEnough);
            }
            else
            {
                string tipStr = string.Format(singleInfo.oneKeyRepairTips,Global.ResToUpString(costAmethyst));
                PopupManager.Instance.TwoButtonPopup.ShowTips(tipStr, string.Empty);
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(comfirmRepair);
            }
        }

        /// <summary>
        /// 填充需要修理坦克数据
        /// </summary>
        private void FillRepairTankData()
        {
            // The pool is grown to cover the damaged troop count and all rows are hidden before
            // filling, so rows past the current count, left from an earlier longer list, are not
            // left showing. The first troopList.Count rows are then filled in list order.
            List<TroopData> troopList = RoleTroopData.Instance.GetTroopList(TroopType.Repair);
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            mRepairGridScript.InitItemPrefabPath(prefabInfo.RepairTankItem);
            mRepairGridScript.ExpandCreateItem(troopList.Count);
            mRepairGridScript.HideAllItem();
            for (int i = 0; i < troopList.Count; ++i)
            {
                UIRepairTankItem item = mRepairGridScript.ItemList[i];
                TroopData troop = troopList[i];
                item.FillData(troop.ID, troop.Count);
            }
            mRepairGridScript.RepositionList();
            // Badge, tip and total costs are recomputed after every rebuild.
            SetNeedRepairCount();
        }

        /// <summary>
        /// 需要维修的坦克变更
        /// </summary>
        /// <param name="id"></param>
        /// <param name="count"></param>
        public void NeedRepairTankChange(uint id,uint count)
        {
            // The list is rebuilt in full from role data, so the id and count arguments are not
            // consulted.
            if (UIManager.Instance.IsShow(UIType.Embattle) && !mIsAttackEnemy)
            {
                FillRepairTankData();
            }
        }

        /// <summary>
        /// 设置需要修理的数量
        /// </summary>
        private void SetNeedRepairCount()
        {
            int damageTroopCount = RoleTroopData.Instance.GetDamageTroopCount();
            // Zero or fewer damaged troops shows the no-repair tip; otherwise the badge shows the
            // count.
            if (damageTroopCount <= 0)
            {
                mNeedRepairCountSprite.gameObject.SetActive(false);
                mDontNeedRepairTipsLabel.gameObject.SetActive(true);
            }
            else
            {
                mNeedRepairCountSprite.gameObject.SetActive(true);
                mDontNeedRepairTipsLabel.gameObject.SetActive(false);
                mNeedRepairCountLabel.text = damageTroopCount.ToString();
            }

            uint sumCostGold = RoleTroopData.Instance.GetSumRepairCostGold();
            uint sumCostAmethyst = RoleTroopData.Instance.GetSumRepairCostAmethyst();
            mGoldRepairSumCostLabel.text = sumCostGold.ToString();
            // Gold is shown as a plain number, while amethyst goes through ResToUpString.
            mAmethystRepariSumCostLabel.text = Global.ResToUpString(sumCostAmethyst);
        }

        /// <summary>
        /// 单个坦克修理返回
        /// </summary>
        public void RepairSingleBack(uint tankID, uint repairCount)
        {
            // Only the first reply after this screen's own request plays the voice; clearing the
            // flag keeps the rest of a multi-troop batch silent.
            if (mAskRepairTank)
            {
                SoundManager.Instance.PlayRepairCompleteVoice();
                mAskRepairTank = false;
            }
            // Every repair reply hides the wait popup and rebuilds the list.
            PopupManager.Instance.HidePopup(PopupType.Wait);
            FillRepairTankData();
        }

        /// <summary>
        /// 攻击返回
        /// </summary>
        public void AttackBack()
        {
            ResetEmbattleData();
        }

        /// <summary>
        /// 设置布阵文本信息
        /// </summary>
        private void SetEmbattleTextInfo()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // Enemy types other than Defense and StationTroops leave the title and button
            // visibility unchanged; the lead count is set in every case.
            switch (mCurEnemyType)
            {
                case EEnemyType.Defense:
                    mTitleNameLabel.text = singleInfo.armyDefenseStr;
                    SetAttackButtonVisible(false);
                    break;
                case EEnemyType.StationTroops:
                    mTitleNameLabel.text = singleInfo.StationTroopsStr;
                    SetAttackButtonVisible(true);
                    break;
                default:
                    break;
            }
            mEmbattleGO.SetLeadCount();
        }

        /// <summary>
        /// 设置攻击按钮的文本信息
        /// </summary>
        private void SetAttackButtonLabel()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            switch (mCurEnemyType)
            {
                // Defense still sets AttackStr, even though the attack button is hidden in that
                // mode.
                case EEnemyType.Defense:
                    mAttackLabel.text = singleInfo.AttackStr;
                    break;
                case EEnemyType.StationTroops:
                    mAttackLabel.text = singleInfo.StationTroopsStr;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 防御部队是否已经存在
        /// </summary>
        /// <returns></returns>
        private bool DefenseTroopIsExist(TroopData tank)
        {
            List<TroopData> troopList = RoleTroopData.Instance.GetTroopList(TroopType.Defense);
            foreach (TroopData TroopData in troopList)
            {
                // A selected troop counts as existing only when slot position, tank ID and count
                // all match one stored defense troop.
                bool sameTroopData = tank.Pos == TroopData.Pos && tank.ID == TroopData.ID && tank.Count == TroopData.Count;
                if (sameTroopData)
                {
                    return sameTroopData;
                }
            }
            return false;
        }

        /// <summary>
        /// 请求设置防御布阵
        /// </summary>
        private void AskSetDefenseEmbatte()
        {
            List<TroopData> embattleTankList = new List<TroopData>();
            List<TroopData> troopList = RoleTroopData.Instance.GetTroopList(TroopType.Defense);

            // A different troop count alone marks the formation as changed. With equal counts,
            // each selected troop must match a stored one exactly: stored (slot 0, tank 5, 10)
            // against selected (slot 0, tank 5, 12) fails on count and the formation is sent.
            bool allTroopSetChange = !(mEmbattleGO.SelectedTankList.Count == troopList.Count);
            foreach (TroopData tank in mEmbattleGO.SelectedTankList)
            {
                if (!allTroopSetChange)
                {
                    bool exist = DefenseTroopIsExist(tank);
                    if (!exist)
                    {
                        allTroopSetChange = true;
                    }
                }

                // New TroopData objects are built for the outgoing message rather than passing the
                // formation's own entries.
                TroopData embattleTank = new TroopData();
                embattleTank.Pos = tank.Pos;
                embattleTank.ID = tank.ID;
                embattleTank.Count = tank.Count;
                embattleTankList.Add(embattleTank);
            }
            if (allTroopSetChange)
            {
                NetworkClient.Instance.SendMsgSetTroopDefense(embattleTankList);
            }
        }

        /// <summary>
        /// 填充作业部队数据
        /// </summary>
        public void FillPerformTaskData()
        {
            // Adds one item per task entry without clearing mPerformTaskItemList first.
            Dictionary<uint, PerformTaskData> perfromTaskDataDict = RolePerformTaskData.Instance.GetPerformTaskDataDict();
            foreach (PerformTaskData data in perfromTaskDataDict.Values)
            {
                AddPerformTaskItem(data);
            }
        }

        /// <summary>
        /// 添加作业项
        /// </summary>
        /// <param name="data"></param>
        public void AddPerformTaskItem(PerformTaskData data)
        {
            UIItemPrefabInfo uiItemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            // The prefab is instantiated under the grid, and the item's setup calls run in order
            // before FillData gives it its task.
            GameObject itemGameObj = NGUITools.AddChild(mPerformTaskGrid.gameObject,
                ResourcesManager.LoadPrefab(uiItemPrefabInfo.PerformTaskItem));
            UIPerformTaskItem item = itemGameObj.GetComponent<UIPerformTaskItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(data);
            mPerformTaskItemList.Add(item);
            // repositionNow asks the grid to lay out its children again after the new child is
            // added.
            mPerformTaskGrid.repositionNow = true;
            RefreshPerformTaskCount();
        }

        /// <summary>
        /// 删除作业项
        /// </summary>
        /// <param name="index"></param>
        public void DeletePerformTaskItem(uint index)
        {
            foreach (UIPerformTaskItem item in mPerformTaskItemList)
            {
                if (index == item.Index)
                {
                    // The loop breaks straight after Remove; continuing to enumerate a list
                    // changed inside foreach would throw InvalidOperationException. Only the first
                    // item with this index is removed.
                    Destroy(item.gameObject);
                    mPerformTaskItemList.Remove(item);
                    mPerformTaskGrid.repositionNow = true;
                    RefreshPerformTaskCount();
                    break;
                }
            }
        }

        /// <summary>
        /// 修改作业项
        /// </summary>
        /// <param name="data"></param>
        public void ModifyPerformTaskItem(PerformTaskData data)
        {
            foreach (UIPerformTaskItem item in mPerformTaskItemList)
            {
                // Items are matched by task index; only the first match is refilled.
                if (data.Index == item.Index)
                {
                    item.FillData(data);
                    RefreshPerformTaskCount();
                    break;
                }
            }
        }

        /// <summary>
        /// 刷新作业数量标签
        /// </summary>
        private void RefreshPerformTaskCount()
        {
            int finishGatherResCount = RolePerformTaskData.Instance.GetFinishGatherResCount();
            // The badge is hidden at zero and otherwise shows the count of finished gathering
            // tasks.
            if (finishGatherResCount == 0)
            {
                BitUnity.SetActiveSelf(mPerformTaskCountLabel.gameObject, false);
            }
            else
            {
                mPerformTaskCountLabel.text = string.Empty + finishGatherResCount;
                BitUnity.SetActiveSelf(mPerformTaskCountLabel.gameObject, true);
            }
        }

        /// <summary>
        /// 刷新作业部队项
        /// </summary>
        /// <param name="deltaSeconds"></param>
        private void RefreshPerformTaskItem(int deltaSeconds)
        {
            // Called once per timer tick; deltaSeconds is not used, and each item refreshes
            // itself.
            foreach (UIPerformTaskItem item in mPerformTaskItemList)
            {
                item.Refresh();
            }
        }

        /// <summary>
        /// 取得当前最大兵力坦克组合完整信息
        /// </summary>
        /// <returns></returns>
        public TankFullInfo GetCurMaxPowerFullInfo()
        {
            // The formation is filled to maximum only to measure it, then reset, so any formation
            // being edited is cleared as a side effect.
            mEmbattleGO.SetMaxPower();
            uint sumTankCount = 0;
            foreach (TroopData data in mEmbattleGO.SelectedTankList)
            {
                sumTankCount += data.Count;
            }

            ResetEmbattleData();
            // The target is SumLeadCount for each of six slots, multiplied as long: a lead count
            // of 50 gives 300. If the maximum fill holds 240 tanks, FullPro is 0.8 and DiffCount
            // is 60.
            uint planSumTankCount = System.Convert.ToUInt32(RoleBaseData.Instance.SumLeadCount * 6L);
            TankFullInfo tankFullInfo = new TankFullInfo();
            // A target of zero gives a FullPro of 0 instead of dividing by zero.
            if (planSumTankCount <= 0)
            {
                tankFullInfo.FullPro = 0;
            }
            else
            {
                tankFullInfo.FullPro = System.Convert.ToSingle(sumTankCount) / planSumTankCount;
            }
            tankFullInfo.DiffCount = planSumTankCount - sumTankCount;
            return tankFullInfo;
        }

        /// <summary>
        /// 取得最差的坦克强度比
        /// </summary>
        /// <returns></returns>
        public float GetWorstStrengthPro()
        {
            uint factLvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.TankFact1);
            uint fact2Lvl = RoleBuildsData.Instance.GetBuildLvl(EBuildingIndex.TankFact2);
            // The higher level of the two tank factories decides which tanks can be built.
            if (fact2Lvl > factLvl)
            {
                factLvl = fact2Lvl;
            }
            uint selfIDMax = 0;
            //找到最大可造坦克ID
            Dictionary<uint, TankProduceInfo> tankProduceInfoDict = ConfigManager.Instance.TankProduceConfig.GetInfoDict();
            // selfIDMax ends as the ID of the last entry, in enumeration order, whose required
            // factory level is met, so the result relies on the dictionary yielding tanks from
            // weakest to strongest.
            foreach (TankProduceInfo info in tankProduceInfoDict.Values)
            {
                if (factLvl >= info.ReqFactLvl)
                {
                    selfIDMax = info.ID;
                }
            }
            // No buildable tank gives a ratio of 0.
            if (selfIDMax == 0)
            {
                //工厂数据异常
                return 0;
            }
            mEmbattleGO.SetMaxPower();
            float worstStrengthPro = 0.0f;
            // The sixth entry of the maximum formation is compared with the strongest buildable
            // tank at full lead count; with fewer than six troops the ratio stays 0.
            if (mEmbattleGO.SelectedTankList.Count >= 6)
            {
                TroopData troop = mEmbattleGO.SelectedTankList[5];
                float selfOneSideFrontPower = Global.CalculateSelfTankPower(troop.ID, troop.Count);
                float selfMaxOneSideFrontPower = Global.CalculateSelfTankPower(selfIDMax, (uint)RoleBaseData.Instance.SumLeadCount);
                worstStrengthPro = selfOneSideFrontPower / selfMaxOneSideFrontPower;
            }
            // The formation is cleared after measuring, and the ratio is clamped to the range 0 to
            // 1.
            ResetEmbattleData();
            if (worstStrengthPro > 1.0f)
            {
                worstStrengthPro = 1.0f;
            }
            else if (worstStrengthPro < 0.0f)
            {
                worstStrengthPro = 0.0f;
            }
            return worstStrengthPro;
        }

        /// <summary>
        /// 设置布阵文本可见性
        /// </summary>
        private void SetEmbattleTextVisible(bool leadCount, bool reachTime, bool load, bool desc)
        {
            mEmbattleGO.LeadSoldierCountLabel.gameObject.SetActive(leadCount);
            mReachTimeLabel.gameObject.SetActive(reachTime);
            mLoadLabel.gameObject.SetActive(load);
            mEmbattleDescLabel.gameObject.SetActive(desc);
        }

        /// <summary>
        /// 设置载重
        /// </summary>
        private void SetArmyLoad()
        {
            ulong armyLoad = 0;
            foreach (TroopData tank in mEmbattleGO.SelectedTankList)
            {
                TankAttrInfo attrInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(tank.ID);
                // Load is summed in ulong as each tank's Load times its count across the selected
                // troops.
                armyLoad += attrInfo.Load * tank.Count;
            }
            mLoadLabel.text = Global.LoadToDownString(armyLoad);
        }

        /// <summary>
        /// 取得到达时间
        /// </summary>
        /// <returns></returns>
        private string GetWalkTime(uint x, uint y)
        {
            CalculateInfo calInfo = ConfigManager.Instance.CalculateInfoConfig.GetInfo();
            int baseX = (int)RoleBaseData.Instance.BaseCoordX;
            int baseY = (int)RoleBaseData.Instance.BaseCoordY;
            int targetX = (int)x;
            int targetY = (int)y;
            // The coordinates are cast to int so the differences can be negative before squaring.
            float powSum = Mathf.Pow(baseX - targetX, 2) + Mathf.Pow(baseY - targetY, 2);
            // Straight-line distance between base and target, scaled and shortened by the speed
            // bonus. With base (0,0) and target (3,4) the distance is 5; with DisBaseTime 10,
            // DisRateTime 2 and TroopSpeedAdd 0.25, the result is (10 + 10) / 1.25 = 16 seconds.
            float seconds = (calInfo.DisBaseTime + calInfo.DisRateTime * Mathf.Sqrt(powSum)) / (1 + RoleBaseData.Instance.TroopSpeedAdd);
            return Global.ToFormatTime(seconds);
        }
        #endregion
    }
}
