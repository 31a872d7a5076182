/*
 * Drives a part-upgrade screen with two tabs. The strength tab spends toolboxes and amethyst to
 * raise a part's strength level, and the reform tab spends configured materials to raise its
 * reform level. Init reads the toolbox and reform-material item ids and icons from
 * PartFormulaConfig, and BindingEvent and RegisterEvent wire clicks and resource notifications.
 * FillStrengthenInfo then fills both tabs for one part, and each click validates locally before a
 * request goes to NetworkClient. StrengthBack, ReformSuccess and ReqItemChanged rebuild the view
 * from inventory data through UpdateShow. Selection count, required amethyst and the part ids live
 * in fields shared by these steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Network;
using Data;
using Config;

namespace UILogic
{
    public class UIPartStrengthen : UIBase
    {
        /// <summary>
        /// Each constant is an NGUI color tag placed in front of label text. The down color also
        /// marks unmet requirements in GetIsSatisfyReqColor and SetReqAmethyst, while the satisfy
        /// color marks requirements that are met.
        /// </summary>
        private const string cUpPartAddColor = "[61f2ff]"; //增加配件属性的颜色
        private const string cDownPartLvlColor = "[ff0000]"; //降级配件属性的颜色
        private const string cUpPartSatisfyReqColor = "[ffffff]"; //满足提升需求的颜色
        //关闭按钮
        public UIButton mCloseButton;
        //强化和改造标签页的内容
        public UISprite mStrengthContentSprite;
        public UISprite mReformContentSprite;
        //强化标签
        //左侧
        public UISprite mSIconBoxSprite; //[强化标签页]的配件框
        public UISprite mSIconSprite; //[强化标签页]的配件图标
        public UILabel mSIconNameLabel; //[强化标签页]的配件名称
        public UILabel mSReformlvlLabel; //[强化标签页]的配件改造等级和属性
        public UILabel mSStrengthLvlLabel; //[强化标签页]的配件强化等级和属性
        public UILabel mSAddInfo1Label; //[强化标签页]的配件属性增加信息
        public UILabel mSAddInfo2Label; //[强化标签页]的配件属性增加信息
        public UILabel mSStrengthInfoLabel; //[强化标签页]的配件属性提供强度信息
        public UILabel mSuccessRateLabel; //[强化标签页]的强化成功率信息
        public UILabel mSFullLvlTipsLabel; //[强化标签页]的配件达到满级提示信息
        //右侧
        public UILabel mOwnToolBoxLabel; //强化师傅工具箱拥有个数
        public UILabel mSelectedToolBoxLabel; //强化师傅工具箱选择个数
        public UIButton mSubButton; //减少强化师傅工具箱数按钮
        public UIButton mAddButton; //增加强化师傅工具箱数按钮
        public UILabel mAmethystLabel; //强化消耗的紫晶矿
        public UIButton mStrengthButton; //强化按钮
        public UISprite mToolBoxGroundSprite; //工具箱的背景框
        public UISprite mToolBoxSprite; //工具箱
        //改造标签页
        //左侧
        public UISprite mRIconBoxSprite; //[改造标签页]的配件框
        public UISprite mRIconSprite; //[改造标签页]的配件图标
        public UILabel mRIconNameLabel; //[改造标签页]的配件名称
        public UILabel mRReformlvlLabel; //[改造标签页]的配件改造等级和属性
        public UILabel mRStrengthLvlLabel; //[改造标签页]的配件强化等级和属性
        public UILabel mRAddInfo1Label; //[改造标签页]的配件属性增加信息
        public UILabel mRAddInfo2Label; //[改造标签页]的配件属性增加信息
        public UILabel mRStrengthInfoLabel; //[改造标签页]的配件属性提供强度信息
        public UILabel mRFullLvlTipsLabel; //[改造标签页]的配件达到满级提示信息
        //右侧：改造所需条目
        public UISprite mBlueprintGroundSprite; //图纸背景框
        public UISprite mBlueprintSprite; //图纸
        public UISprite mMineralGroundSprite; //矿石背景框
        public UISprite mMineralSprite; //矿石
        public UISprite mDrillGroundSprite; //钻机背景框
        public UISprite mDrillSprite; //钻机
        public UISprite mComponentGroundSprite; //元器件背景框
        public UISprite mComponentSprite; //元器件
        public UISprite mRecoverGroundSprite; //改造回溯符背景框
        public UISprite mRecoverSprite; //改造回溯符
        public UILabel mBlueprintNameLabel; //图纸名称
        public UILabel mBlueprintLabel; //图纸
        public UILabel mMineralNameLabel; //矿石名称
        public UILabel mMineralLabel; //矿石
        public UILabel mDrillNameLabel; //钻机名称
        public UILabel mDrillLabel; //钻机
        public UILabel mComponentNameLabel; //元器件名称
        public UILabel mComponentLabel; //元器件
        public UILabel mRecoverNameLabel; //改造回溯符名称
        public UILabel mRecoverLabel; //改造回溯符
        public UIToggleEx mIsUseRecoverToggle; //是否使用改造回溯符
        public UIButton mReformButton; //改造按钮
        /// <summary>
        /// Enabled by SetRecoverItemEnabled only when enough recover items are owned. Disabling it
        /// stops this collider from receiving NGUI clicks.
        /// </summary>
        public BoxCollider mRecoverCanUseBoxCollider;
        public UIToggleEx mStrengthTabToggle; //强化标签页
        public UIToggleEx mReformTabToggle; //改造标签页

        /// <summary>
        /// Config item id of the part, used for PartConfig and ItemConfig lookups. mUID below is
        /// the inventory instance id that network requests and level queries use.
        /// </summary>
        private uint mItemID;
        private uint mUID;
        /// <summary>
        /// Number of toolboxes the player has chosen to add to the next strengthen attempt. It is
        /// reset to 0 by FillStrengthenInfo, FillStrengthInfo and StrengthBack.
        /// </summary>
        private uint mSelectedToolBoxCount;
        /// <summary>
        /// Set once in Init; used to read the owned toolbox count and to build the owned-count
        /// label.
        /// </summary>
        private uint mToolBoxID;
        private string mToolBoxName = string.Empty;
        /// <summary>
        /// Amethyst cost of the next strengthen, chosen by part class in FillStrengthInfo.
        /// SetReqAmethyst reads it for display and OnClickStrength reads it for the affordability
        /// check.
        /// </summary>
        private ulong mStrengthReqAmethyst;
        /// <summary>
        /// Set when resources change while the screen is hidden, so that Show refreshes the
        /// amethyst label once on the next display.
        /// </summary>
        private bool mDataChanged;
        /// <summary>
        /// Decides which screen OnClickClose returns to. It is set through SetIsCallFromTankInfo.
        /// </summary>
        private bool mIsCallFromTankInfo;
        private float mStrengthSuccessRateActivityAdd;

        /// <summary>
        /// Extra success-rate factor set from outside. SetStrengthSuccessRate adds it to the VIP
        /// bonus before scaling by the base probability.
        /// </summary>
        public float StrengthSuccessRateActivityAdd
        {
            get
            {
                return mStrengthSuccessRateActivityAdd;
            }
            set
            {
                mStrengthSuccessRateActivityAdd = value;
            }
        }

        public override void CheckWidgets()
        {

        }

        /// <summary>
        /// Must run before FillStrengthenInfo, because mToolBoxID and mToolBoxName feed the toolbox
        /// labels. It also sets the fixed icons and names of the five reform materials, which do
        /// not depend on the selected part.
        /// </summary>
        public override void Init()
        {
            //工具箱
            mToolBoxID = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().StrengSuccessItem;
            ItemInfo toolBoxItem = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(mToolBoxID);
            mToolBoxName = toolBoxItem.Name;
            //改造所需的道具
            PartFormulaInfo partFormulaInfo = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo();
            //图纸
            ItemInfo blueprint = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(partFormulaInfo.reformBlueprintID);
            mBlueprintGroundSprite.spriteName = blueprint.iconbg;
            mBlueprintSprite.spriteName = blueprint.icon;
            mBlueprintNameLabel.text = blueprint.Name;
            //矿石
            ItemInfo mineral = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(partFormulaInfo.reformMineralID);
            mMineralGroundSprite.spriteName = mineral.iconbg;
            mMineralSprite.spriteName = mineral.icon;
            mMineralNameLabel.text = mineral.Name;
            //钻机
            ItemInfo drill = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(partFormulaInfo.reformDrillID);
            mDrillGroundSprite.spriteName = drill.iconbg;
            mDrillSprite.spriteName = drill.icon;
            mDrillNameLabel.text = drill.Name;
            //元器件
            ItemInfo component = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(partFormulaInfo.DecompositionGetItem);
            mComponentGroundSprite.spriteName = component.iconbg;
            mComponentSprite.spriteName = component.icon;
            mComponentNameLabel.text = component.Name;
            //改造回溯符
            ItemInfo recover = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(partFormulaInfo.RefitProtectItem);
            mRecoverGroundSprite.spriteName = recover.iconbg;
            mRecoverSprite.spriteName = recover.icon;
            mRecoverNameLabel.text = recover.Name;
        }

        /// <summary>
        /// Tapping any material or toolbox icon opens the item info popup for the matching
        /// configured item id.
        /// </summary>
        public override void BindingEvent()
        {
            //关闭界面
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            //强化工具箱相关
            UIEventListenerEx.Get(mSubButton.gameObject).onClick = OnClickSub;
            UIEventListenerEx.Get(mAddButton.gameObject).onClick = OnClickAdd;
            UIEventListenerEx.Get(mStrengthButton.gameObject).onClick = OnClickStrength;
            //强化改造按钮
            UIEventListenerEx.Get(mReformButton.gameObject).onClick = OnClickReform;
            //装饰物按钮提示信息
            UIEventListenerEx.Get(mToolBoxSprite.gameObject).onClick = OnClickToolsBox;
            UIEventListenerEx.Get(mBlueprintSprite.gameObject).onClick = OnClickBlueprint;
            UIEventListenerEx.Get(mMineralSprite.gameObject).onClick = OnClickMineral;
            UIEventListenerEx.Get(mDrillSprite.gameObject).onClick = OnClickDrill;
            UIEventListenerEx.Get(mComponentSprite.gameObject).onClick = OnClickComponent;
            UIEventListenerEx.Get(mRecoverSprite.gameObject).onClick = OnClickRecover;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Resource changes route to OwnResChanged, which either refreshes the amethyst label now
        /// or defers the refresh to Show.
        /// </summary>
        public override void RegisterEvent()
        {
            Singleton<EventManager>.Instance.AddOwnResChanged(OwnResChanged);
        }

        /// <summary>
        /// Applies a refresh that OwnResChanged deferred while the screen was hidden, then clears
        /// the flag so the refresh happens only once.
        /// </summary>
        public override void Show()
        {
            base.Show();
            if (mDataChanged)
            {
                SetReqAmethyst();
                mDataChanged = false;
            }
        }

        /// <summary>
        /// 点击关闭按钮的处理
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            // After hiding, the screen reopens the caller, TankInfo or the Part list. It then
            // clears the flag, so the next open returns to Part unless SetIsCallFromTankInfo(true)
            // is called again.
            Hide();
            //根据回调的界面，进行对应的界面刷新
            if (mIsCallFromTankInfo)
            {
                Singleton<UIManager>.Instance.ShowUI(UIType.TankInfo);
            }
            else
            {
                Singleton<UIManager>.Instance.ShowUI(UIType.Part);
            }
            mIsCallFromTankInfo = false;
        }

        private void OnClickSub(GameObject go)
        {
            //未选择工具箱则不用处理
            uint selectCount = Convert.ToUInt32(mSelectedToolBoxLabel.text);
            if (selectCount <= 0)
            {
                return;
            }
            // The rate is recomputed before the labels, so the displayed success chance matches
            // the new count. For example, going from 2 to 1 toolbox lowers the shown
            // base-plus-toolbox rate by one StrengSuccessAdd.
            mSelectedToolBoxCount = --selectCount;
            SetStrengthSuccessRate();
            SetToolBoxCount();
        }

        private void OnClickAdd(GameObject go)
        {
            //工具箱已全部选择则不用处理
            uint ownCount = Singleton<RoleItemData>.Instance.GetCount(mToolBoxID);
            uint selectCount = Convert.ToUInt32(mSelectedToolBoxLabel.text);
            if (selectCount >= ownCount)
            {
                return;
            }
            mSelectedToolBoxCount = ++selectCount;
            SetStrengthSuccessRate();
            SetToolBoxCount();
        }

        private void OnClickStrength(GameObject go)
        {
            // Checks run in order: enough amethyst, strength below the configured maximum, then
            // strength below the player's base level. The first failure shows its warning and
            // stops, so no request is sent.
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            //条件检查：紫晶矿数量是否满足要求
            ulong ownAmethyst = Singleton<RoleResData>.Instance.ResData.Amethyst;
            if (ownAmethyst < mStrengthReqAmethyst)
            {
                FlyTips.ShowWarming(singleInfo.amethystNotEnoughTips);
                return;
            }
            //条件检查：强化等级是否超出上限
            uint maxStrengthLvl = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().MaxStrengLvl;
            if (Singleton<RoleItemData>.Instance.GetPartStrengthLvl(mUID) >= maxStrengthLvl)
            {
                FlyTips.ShowWarming(singleInfo.ReachMaxStrengthLvl);
                return;
            }
            //条件检查：是否满足强化所需的主基地等级
            uint strengthLvl = Singleton<RoleItemData>.Instance.GetPartStrengthLvl(mUID);
            if (strengthLvl >= Singleton<RoleBaseData>.Instance.Level)
            {
                FlyTips.ShowWarming(singleInfo.StrengthReqLvlNotEnough);
                return;
            }
            // Sends the chosen toolbox count with the part UID. The outcome is applied through
            // StrengthBack, which resets the selection and redraws both tabs.
            Singleton<NetworkClient>.Instance.SendMsgStrengthPart(mUID, mSelectedToolBoxCount);
        }

        /// <summary>
        /// Only the reform cap is checked here. Whether a recover item is used follows the toggle,
        /// which SetRecoverItemEnabled can make unclickable when too few are owned.
        /// </summary>
        private void OnClickReform(GameObject go)
        {
            //条件检查：改造等级是否超出上限
            uint maxReformLvl = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().MaxReformLvl;
            uint reformLvl = Singleton<RoleItemData>.Instance.GetPartReformLvl(mUID);
            if (reformLvl >= maxReformLvl)
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowWarming(singleInfo.ReachMaxReformLvl);
                return;
            }
            if (mIsUseRecoverToggle.value)
            {
                Singleton<NetworkClient>.Instance.SendMsgRefitPart(mUID, true);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgRefitPart(mUID, false);
            }
        }

        //点击了工具箱
        private void OnClickToolsBox(GameObject go)
        {
            // Reads the id from config again instead of using mToolBoxID; both come from the same
            // StrengSuccessItem field.
            uint toolBoxID = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().StrengSuccessItem;
            Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowItemsInfo(toolBoxID, 0);
        }

        //点击了图纸
        private void OnClickBlueprint(GameObject go)
        {
            uint blueprintID = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().reformBlueprintID;
            Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowItemsInfo(blueprintID, 0);
        }

        //点击了矿石
        private void OnClickMineral(GameObject go)
        {
            uint mineralID = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().reformMineralID;
            Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowItemsInfo(mineralID, 0);
        }

        //点击了钻机
        private void OnClickDrill(GameObject go)
        {
            uint drillID = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().reformDrillID;
            Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowItemsInfo(drillID, 0);
        }

        //点击了元器件
        private void OnClickComponent(GameObject go)
        {
            uint componentID = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().DecompositionGetItem;
            Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowItemsInfo(componentID, 0);
        }

        //点击了改造回溯符
        private void OnClickRecover(GameObject go)
        {
            uint recoverID = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().RefitProtectItem;
            Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowItemsInfo(recoverID, 0);
        }

        /// <summary>
        /// 设置是否为从坦克详细信息界面跳转过来
        /// </summary>
        public void SetIsCallFromTankInfo(bool isFromTankInfo)
        {
            mIsCallFromTankInfo = isFromTankInfo;
        }

        /// <summary>
        /// 显示某个标签对应的界面
        /// </summary>
        /// <param name="tab">标签</param>
        public void ShowTab(EPartStrengthenTab tab)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.PartStrengthen);
            switch (tab)
            {
                case EPartStrengthenTab.Strength:
                    SetTabSelectedState(true, false);
                    break;
                case EPartStrengthenTab.Reform:
                    SetTabSelectedState(false, true);
                    break;
            }
        }

        /// <summary>
        /// 设置标签页的选择状态
        /// </summary>
        private void SetTabSelectedState(bool strength, bool reform)
        {
            mStrengthTabToggle.value = strength;
            mReformTabToggle.value = reform;
            mStrengthContentSprite.gameObject.SetActive(strength);
            mReformContentSprite.gameObject.SetActive(reform);
        }

        /// <summary>
        /// 设置工具箱的数量
        /// </summary>
        private void SetToolBoxCount()
        {
            uint ownCount = Singleton<RoleItemData>.Instance.GetCount(mToolBoxID) - mSelectedToolBoxCount;
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mOwnToolBoxLabel.text = string.Format(singleInfo.toolBoxCount, mToolBoxName, ownCount);
            mSelectedToolBoxLabel.text = mSelectedToolBoxCount.ToString();
        }

        /// <summary>
        /// 填充配件强化信息
        /// </summary>
        public void FillStrengthenInfo(PartPopupInfo info)
        {
            mItemID = info.ItemID;
            mUID = info.UID;
            mSelectedToolBoxCount = 0;
            FillStrengthInfo(info);
            FillReformInfo(info);
        }

        /// <summary>
        /// Below the maximum strength level, shows a "+1" preview, the success rate and the
        /// amethyst cost for this level and class. At the maximum, it hides the rate, shows the
        /// full-level tip and shows only the owned amethyst.
        /// </summary>
        private void FillStrengthInfo(PartPopupInfo popupInfo)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mSIconBoxSprite.spriteName = popupInfo.IconGround;
            mSIconSprite.spriteName = popupInfo.Icon;
            mSIconNameLabel.text = popupInfo.Name;
            mSReformlvlLabel.text = popupInfo.ReformLvlInfo;
            mSStrengthInfoLabel.text = string.Format(singleInfo.partStrengthInfo, Global.CalculateSinglePartStrength(popupInfo.PartAdd));
            mOwnToolBoxLabel.text = string.Format(singleInfo.toolBoxCount, mToolBoxName, Singleton<RoleItemData>.Instance.GetCount(mToolBoxID));
            mSelectedToolBoxCount = 0;
            mSelectedToolBoxLabel.text = "0";
            uint maxStrengLvl = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().MaxStrengLvl;
            if (popupInfo.StrengthLvl < maxStrengLvl)
            {
                //设置强化等级相关信息
                mSStrengthLvlLabel.text = String.Format("{0} {1}{2}+1", popupInfo.StrengthLvlInfo, cUpPartAddColor, singleInfo.UpArrow);
                // GetSAddInfoList is used for the upgrade preview, and the full-level branch uses
                // GetAddInfoList instead. Either list must hold 1 or 2 entries for
                // SetStrengthTabAddInfo.
                SetStrengthTabAddInfo(popupInfo.PartAdd, popupInfo.PartAdd.GetSAddInfoList());
                //设置强化成功率信息
                SetStrengthSuccessRate();
                //设置强化所需的紫晶矿
                uint partClass = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(popupInfo.ItemID).Class;
                PartStrengthInfo partStrengthInfo = Singleton<ConfigManager>.Instance.PartStrengthConfig.GetInfo(popupInfo.StrengthLvl);
                switch (partClass)
                {
                    case 1:
                        mStrengthReqAmethyst = partStrengthInfo.Class1ReqCrys;
                        break;
                    case 2:
                        mStrengthReqAmethyst = partStrengthInfo.Class2ReqCrys;
                        break;
                    case 3:
                        mStrengthReqAmethyst = partStrengthInfo.Class3ReqCrys;
                        break;
                    default:
                        Output.Error(string.Format("UIPartStrengthen.FillStrengthInfo(), partClass={0} is error", partClass));
                        break;
                }
                mSuccessRateLabel.gameObject.SetActive(true);
                mSFullLvlTipsLabel.gameObject.SetActive(false);
                SetReqAmethyst();
            }
            else
            {
                //满级提示信息
                mSStrengthLvlLabel.text = popupInfo.StrengthLvlInfo;
                SetStrengthTabAddInfo(popupInfo.PartAdd, popupInfo.PartAdd.GetAddInfoList());
                mSuccessRateLabel.gameObject.SetActive(false);
                mSFullLvlTipsLabel.gameObject.SetActive(true);
                mSFullLvlTipsLabel.text = cDownPartLvlColor + singleInfo.PartStrengthFullLvlTips;
                mAmethystLabel.text = singleInfo.OwnAmethystCount + Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.Amethyst);
            }
        }

        /// <summary>
        /// Shown rate = table base probability for the class + StrengSuccessAdd × selected
        /// toolboxes. The bonus part is base/100 × (VIP StrengPartPro + activity add), then ×100
        /// for display. For example, base 40, 3 toolboxes at 5 each, and a factor sum of 0.15 give
        /// 55 with a "+6%" suffix.
        /// </summary>
        private void SetStrengthSuccessRate()
        {
            //计算成功率
            uint partClass = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(mItemID).Class;
            // Uses the live strength level from RoleItemData, not the level in the popup data
            // passed to FillStrengthInfo.
            uint strengthLvl = Singleton<RoleItemData>.Instance.GetPartStrengthLvl(mUID);
            PartStrengthInfo partStrengthInfo = Singleton<ConfigManager>.Instance.PartStrengthConfig.GetInfo(strengthLvl);
            uint baseProbability = 0;
            switch (partClass)
            {
                case 1:
                    baseProbability = partStrengthInfo.Class1Probability;
                    break;
                case 2:
                    baseProbability = partStrengthInfo.Class2Probability;
                    break;
                case 3:
                    baseProbability = partStrengthInfo.Class3Probability;
                    break;
                default:
                    Output.Error(string.Format("UIPartStrengthen.SetStrengthSuccessRate(), partClass={0} is error", partClass));
                    break;
            }
            PartFormulaInfo partFormulaInfo = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo();
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            float activityAdd = ((float)baseProbability) / 100 * (((float)Singleton<ConfigManager>.Instance.VIPConfig.GetInfo(Singleton<RoleBaseData>.Instance.VIP).StrengPartPro) + mStrengthSuccessRateActivityAdd);
            uint selectedAdd = partFormulaInfo.StrengSuccessAdd * mSelectedToolBoxCount;
            // When the VIP and activity factors add nothing, the two trailing format slots are
            // filled with empty strings, so no "+x%" appears.
            if (activityAdd > 0)
            {
                activityAdd = Global.SaveNBitDecimal(activityAdd * 100, 2);
                mSuccessRateLabel.text = string.Format(singleInfo.sUpSuccessRate, baseProbability + selectedAdd, "+", activityAdd + "%");
            }
            else
            {
                mSuccessRateLabel.text = string.Format(singleInfo.sUpSuccessRate, baseProbability + selectedAdd, string.Empty, string.Empty);
            }
        }


        /// <summary>
        /// Below the maximum reform level, previews reform "+1" and the strength loss. At the
        /// maximum, it shows plain level text and the full-level tip. The material labels are
        /// always refreshed first through SetReformReqItemsInfo.
        /// </summary>
        private void FillReformInfo(PartPopupInfo popupInfo)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mRIconBoxSprite.spriteName = popupInfo.IconGround;
            mRIconSprite.spriteName = popupInfo.Icon;
            mRIconNameLabel.text = popupInfo.Name;
            mRStrengthInfoLabel.text = string.Format(singleInfo.partStrengthInfo, Global.CalculateSinglePartStrength(popupInfo.PartAdd));
            //改造所需的道具
            SetReformReqItemsInfo(popupInfo.ItemID, popupInfo.ReformLvl);
            //得到满级提示信息
            uint maxReformLvl = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().MaxReformLvl;
            if (popupInfo.ReformLvl < maxReformLvl)
            {
                //设置改造等级相关信息
                mRReformlvlLabel.text = String.Format("{0} {1}{2}+1", popupInfo.ReformLvlInfo, cUpPartAddColor, singleInfo.UpArrow);
                // Reform lowers the strength level by ReformPartDownLvl. If the part's strength is
                // already below that amount, no loss is shown; for example, with a drop of 2,
                // strength 5 shows "-2" and strength 1 shows no arrow.
                uint partDownLvl = Singleton<RoleItemData>.Instance.ReformPartDownLvl;
                if (popupInfo.StrengthLvl < partDownLvl)
                {
                    mRStrengthLvlLabel.text = popupInfo.StrengthLvlInfo;
                }
                else
                {
                    mRStrengthLvlLabel.text = String.Format("{0} {1}{2}-{3}", popupInfo.StrengthLvlInfo, cDownPartLvlColor, singleInfo.DownArrow, partDownLvl);
                }
                SetReformTabAddInfo(popupInfo.PartAdd, popupInfo.PartAdd.GetRAddInfoList());
                mRFullLvlTipsLabel.gameObject.SetActive(false);
            }
            else
            {
                //满级提示信息
                mRReformlvlLabel.text = popupInfo.ReformLvlInfo;
                mRStrengthLvlLabel.text = popupInfo.StrengthLvlInfo;
                SetReformTabAddInfo(popupInfo.PartAdd, popupInfo.PartAdd.GetAddInfoList());
                mRFullLvlTipsLabel.gameObject.SetActive(true);
                mRFullLvlTipsLabel.text = singleInfo.PartReformFullLvlTips;
            }

        }

        /// <summary>
        /// Parses the class-specific requirement string for this reform level into an
        /// item-id-to-count map, and reads the four material counts from that map by configured id.
        /// The recover item count comes from PartFormulaConfig instead. An unknown class logs an
        /// error and returns before any label changes.
        /// </summary>
        private void SetReformReqItemsInfo(uint itemID, uint reformLvl)
        {
            //计算改造所需条目
            uint partClass = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(itemID).Class;
            PartReformInfo partReformInfo = Singleton<ConfigManager>.Instance.PartReformConfig.GetInfo(reformLvl);
            Dictionary<uint, uint> reformReqItemList;
            switch (partClass)
            {
                case 1:
                    reformReqItemList = Global.AnalyzeReformReqStr(partReformInfo.Class1ReqItems);
                    break;
                case 2:
                    reformReqItemList = Global.AnalyzeReformReqStr(partReformInfo.Class2ReqItems);
                    break;
                case 3:
                    reformReqItemList = Global.AnalyzeReformReqStr(partReformInfo.Class3ReqItems);
                    break;
                default:
                    Output.Error(string.Format("UIPartStrengthen.SetReqItemsInfo(), partClass={0} is error", partClass));
                    return;
            }
            PartFormulaInfo partFormulaInfo = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo();
            //得到各所需条目的需求数量
            uint blueprintReqCount = reformReqItemList[partFormulaInfo.reformBlueprintID];
            uint mineralReqCount = reformReqItemList[partFormulaInfo.reformMineralID];
            uint drillReqCount = reformReqItemList[partFormulaInfo.reformDrillID];
            uint componentReqCount = reformReqItemList[partFormulaInfo.DecompositionGetItem];
            uint recoverReqCount = partFormulaInfo.RefitProtectItemCount;
            //得到各所需条目所拥有的数量
            uint blueprintOwnCount = Singleton<RoleItemData>.Instance.GetCount(partFormulaInfo.reformBlueprintID);
            uint mineralOwnCount = Singleton<RoleItemData>.Instance.GetCount(partFormulaInfo.reformMineralID);
            uint drillOwnCount = Singleton<RoleItemData>.Instance.GetCount(partFormulaInfo.reformDrillID);
            uint componentOwnCount = Singleton<RoleItemData>.Instance.GetCount(partFormulaInfo.DecompositionGetItem);
            uint recoverOwnCount = Singleton<RoleItemData>.Instance.GetCount(partFormulaInfo.RefitProtectItem);
            //设置颜色
            string blueprintColor = GetIsSatisfyReqColor(blueprintReqCount, blueprintOwnCount);
            string mineralColor = GetIsSatisfyReqColor(mineralReqCount, mineralOwnCount);
            string drillColor = GetIsSatisfyReqColor(drillReqCount, drillOwnCount);
            string componentColor = GetIsSatisfyReqColor(componentReqCount, componentOwnCount);
            //设置文本信息
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            uint maxReformLvl = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().MaxReformLvl;
            // At the maximum reform level, only owned counts are shown, prefixed by the
            // ownItemCount text. The recover toggle's collider is not updated in that branch.
            if (reformLvl < maxReformLvl)
            {
                mBlueprintLabel.text = blueprintColor + String.Format(singleInfo.ownAndReqItem, blueprintOwnCount, blueprintReqCount);
                mMineralLabel.text = mineralColor + String.Format(singleInfo.ownAndReqItem, mineralOwnCount, mineralReqCount);
                mDrillLabel.text = drillColor + String.Format(singleInfo.ownAndReqItem, drillOwnCount, drillReqCount);
                mComponentLabel.text = componentColor + String.Format(singleInfo.ownAndReqItem, Global.ResToDownString(componentOwnCount), Global.ResToUpString(componentReqCount));
                mRecoverLabel.text = String.Format(singleInfo.ownAndReqItem, recoverOwnCount, recoverReqCount);
                SetRecoverItemEnabled();
            }
            else
            {
                mBlueprintLabel.text = singleInfo.ownItemCount + blueprintOwnCount;
                mMineralLabel.text = singleInfo.ownItemCount + mineralOwnCount;
                mDrillLabel.text = singleInfo.ownItemCount + drillOwnCount;
                mComponentLabel.text = singleInfo.ownItemCount + Global.ResToDownString(componentOwnCount);
                mRecoverLabel.text = singleInfo.ownItemCount + recoverOwnCount;
            }
        }

        /// <summary>
        /// Enables the collider exactly when owned recover items are at least
        /// RefitProtectItemCount. For example, requiring 1 and owning 0 disables it.
        /// </summary>
        private void SetRecoverItemEnabled()
        {
            PartFormulaInfo partFormulaInfo = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo();
            uint recoverReqNum = partFormulaInfo.RefitProtectItemCount;
            uint recoverOwnNum = Singleton<RoleItemData>.Instance.GetCount(partFormulaInfo.RefitProtectItem);
            if (recoverOwnNum < recoverReqNum)
            {
                mRecoverCanUseBoxCollider.enabled = false;
            }
            else
            {
                mRecoverCanUseBoxCollider.enabled = true;
            }
        }

        /// <summary>
        /// Called after a reform, because the toggle choice should not carry over and the recover
        /// stock may have changed.
        /// </summary>
        private void ResetRecoverItemState()
        {
            mIsUseRecoverToggle.value = false;
            SetRecoverItemEnabled();
        }

        /// <summary>
        /// Exposes the current toggle state to callers outside this screen.
        /// </summary>
        public bool UseRecoverItem()
        {
            return mIsUseRecoverToggle.value;
        }

        /// <summary>
        /// Equality counts as satisfied: only owned &lt; required returns the down color.
        /// </summary>
        private string GetIsSatisfyReqColor(uint req, uint own)
        {
            if (own < req)
            {
                return cDownPartLvlColor;
            }
            else
            {
                return cUpPartSatisfyReqColor;
            }
        }

        /// <summary>
        /// Fills the two add-info labels from a 1- or 2-entry list and blanks the second label when
        /// there is one entry. Any other count logs an error and leaves both labels unchanged.
        /// </summary>
        private void SetStrengthTabAddInfo(PartAddInfo info, List<string> addInfoList)
        {
            int addCount = addInfoList.Count;
            switch (addCount)
            {
                case 1:
                    mSAddInfo1Label.text = addInfoList[0];
                    mSAddInfo2Label.text = string.Empty;
                    break;
                case 2:
                    mSAddInfo1Label.text = addInfoList[0];
                    mSAddInfo2Label.text = addInfoList[1];
                    break;
                default:
                    Output.Error(string.Format("UIPartStrengthen.SetStrengthTabAddInfo(), addCount={0} is error", addCount));
                    break;
            }
        }

        /// <summary>
        /// Same contract as SetStrengthTabAddInfo but for the reform tab labels.
        /// </summary>
        private void SetReformTabAddInfo(PartAddInfo info, List<string> addInfoList)
        {
            int addCount = addInfoList.Count;
            switch (addCount)
            {
                case 1:
                    mRAddInfo1Label.text = addInfoList[0];
                    mRAddInfo2Label.text = string.Empty;
                    break;
                case 2:
                    mRAddInfo1Label.text = addInfoList[0];
                    mRAddInfo2Label.text = addInfoList[1];
                    break;
                default:
                    Output.Error(string.Format("UIPartStrengthen.SetReformTabAddInfo(), addCount={0} is error", addCount));
                    break;
            }
        }

        /// <summary>
        /// Rebuilds a PartPopupInfo from config and inventory, taking the given strength level and
        /// the live reform level for mUID. It then refills both tabs. The add info comes from
        /// Global.AnalyzePartAddInfo for that level pair.
        /// </summary>
        private void UpdateShow(uint partLvl)
        {
            uint reformLvl = Singleton<RoleItemData>.Instance.GetPartReformLvl(mUID);
            PartInfo partInfo = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(mItemID);
            PartClassInfo partClassInfo = Singleton<ConfigManager>.Instance.PartClassConfig.GetInfo(partInfo.Class);
            PartPopupInfo popupInfo = new PartPopupInfo();
            popupInfo.ItemID = mItemID;
            popupInfo.UID = mUID;
            popupInfo.StrengthLvl = partLvl;
            popupInfo.ReformLvl = reformLvl;
            popupInfo.Title = partClassInfo.partName;
            //配件信息
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(mItemID);
            popupInfo.Name = itemInfo.Name;
            popupInfo.Icon = itemInfo.icon;
            popupInfo.IconGround = itemInfo.iconbg;
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            popupInfo.ForInfo = string.Format(singleInfo.partForInfo, Singleton<ConfigManager>.Instance.PartTankNameConfig.GetInfo(partInfo.TankType).name);
            popupInfo.PartAdd = Global.AnalyzePartAddInfo(mItemID, partLvl, reformLvl);
            FillStrengthInfo(popupInfo);
            FillReformInfo(popupInfo);
        }

        /// <summary>
        /// 强化反馈
        /// </summary>
        /// <param name="isSuccess">是否成功</param>
        /// <param name="uID">配件的UID</param>
        /// <param name="strengthLvl">改变后的强化等级</param>
        public void StrengthBack(bool isSuccess, uint uID, uint strengthLvl)
        {
            // The selection field is cleared here before the screen is refreshed.
            mSelectedToolBoxCount = 0;
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // Success also updates the part list icon and its unequipped-part info. Both outcomes
            // redraw this screen with the returned strength level, and because
            // mSelectedToolBoxCount is already 0, the redraw shows no toolboxes selected.
            if (isSuccess)
            {
                FlyTips.ShowStrengthTips(singleInfo.StrengthPartSuccess);
                mUID = uID;
                //更新背包中的配件图标，刷新强化等级
                Singleton<UIManager>.Instance.PartUI.RefreshPartSLvl(uID, strengthLvl);
                Singleton<UIManager>.Instance.PartUI.SetUnEquipPartInfo();
            }
            else
            {
                FlyTips.ShowStrengthTips(singleInfo.StrengthPartFail);
            }
            UpdateShow(strengthLvl);
        }

        /// <summary>
        /// 改造反馈
        /// </summary>
        /// <param name="uID">改造后配件的UID</param>
        public void ReformSuccess(uint uID)
        {
            // Stores the new UID before any lookup, because every later query, on this screen and
            // on PartUI and TankInfoUI, goes through mUID.
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowStrengthTips(singleInfo.ReformPartSuccess);
            mUID = uID;
            //UID由于改造会变化，可能会造成错误
            uint strengthLvl = Singleton<RoleItemData>.Instance.GetPartStrengthLvl(mUID);
            UpdateShow(strengthLvl);
            // Runs after UpdateShow, so the toggle is switched off and the collider re-evaluated
            // against the post-reform recover count.
            ResetRecoverItemState();
            //更新背包中的配件图标，刷新强化等级，清除有新配件的标识
            Singleton<UIManager>.Instance.PartUI.RefreshPartSLvl(mUID, strengthLvl);
            uint reformLvl = Singleton<RoleItemData>.Instance.GetPartReformLvl(mUID);
            Singleton<UIManager>.Instance.PartUI.RefreshPartRLvl(mUID, reformLvl);
            Singleton<UIManager>.Instance.PartUI.SetUnEquipPartInfo();
            //在坦克详细信息界面显示，刷新图标
            Singleton<UIManager>.Instance.TankInfoUI.RefreshTankPartInfo(mUID);
        }

        /// <summary>
        /// 拥有资源变化的通知处理
        /// </summary>
        private void OwnResChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.PartStrengthen))
            {
                SetReqAmethyst();
            }
            else
            {
                mDataChanged = true;
            }
        }

        /// <summary>
        /// 设置强化所需Amethyst的显示
        /// </summary>
        private void SetReqAmethyst()
        {
            string ownAmethystColor = cUpPartSatisfyReqColor;
            ulong ownAmethyst = Singleton<RoleResData>.Instance.ResData.Amethyst;
            if (ownAmethyst < mStrengthReqAmethyst)
            {
                ownAmethystColor = cDownPartLvlColor;
            }
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mAmethystLabel.text = String.Format(singleInfo.strengthReqAmethyst, ownAmethystColor, Global.ResToDownString(ownAmethyst), Global.ResToUpString(mStrengthReqAmethyst));
        }

        /// <summary>
        /// 改造所需的回溯符数量有变化
        /// </summary>
        public void ReqItemChanged()
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.PartStrengthen))
            {
                SetRecoverItemEnabled();
                uint strengthLvl = Singleton<RoleItemData>.Instance.GetPartStrengthLvl(mUID);
                UpdateShow(strengthLvl);
            }
        }
    }
}
