/*
 * Drives a lucky-draw screen with a general tab and an advanced tab. Each tab offers a single draw
 * or a ten-draw over a row of clickable boxes, paid with a lucky coin item or, when coins fall
 * short, with gold. Tab handlers redraw box art, descriptions and price tags from the lottery
 * formula config and the role's coin and gold counts. A box click sends a draw request through
 * ActivityManager, and the reply arrives in LotterySuccess, which animates one reward box or a
 * chain of reward slots. Shared flags (mIsTenLottery, the two free-draw flags,
 * mRewardAnimationEnd) carry the mode between click handlers, timers and tween callbacks, while
 * Init and CheckWidgets record the coin ids and resting positions that later calls read.
 */
namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using Logic;
    using Network;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Screen built on UIBase; public fields are the widgets it reads and toggles, private fields
    /// hold the draw mode and animation state shared across handlers and callbacks.
    /// </summary>
    public class UILottery : UIBase
    {
        public UIButton CloseButton;
        public UIToggleEx GeneralToggle;
        public BoxCollider GeneralToggleCollider;
        public UIToggleEx AdvancedToggle;
        public BoxCollider AdvancedToggleCollider;
        public UISprite AdvancedMaskSprite;
        public UILabel DescLabel;
        /// <summary>
        /// Full-screen click catcher shown while a reward is on display; BindingEvent routes its
        /// clicks to OnClickComfirm, the same as ComfirmButton.
        /// </summary>
        public UISprite MaskEventSprite;
        public UISprite GrayMaskSprite;
        public UISprite RewardRootSprite;
        /// <summary>
        /// Single-draw reward box: SetMoveAnimation flies it from the chosen box to mMoveEnd, and
        /// SetBoxGoodsInfo paints the reward on it.
        /// </summary>
        public LotteryBoxGO RewardGO;
        public TweenPosition RewardTweenPosition;
        public UIPlayTween RewardPlayTween;
        public UILabel TipsLabel;
        public GameObject FreeLotteryGroundGO;
        public GameObject TenLotteryGroundGo;
        public UIButton FreeLotteryButton;
        public UIButton ComfirmButton;
        /// <summary>
        /// Clickable boxes; a box's index in this array is the slot number sent in the draw request
        /// and the index LotterySuccess uses to find where rewards start moving.
        /// </summary>
        public LotteryBoxGO[] BoxGOArray;
        public GameObject AgainBuyLotteryGroundGO;
        public UIButton AgainBuyLotteryButton;
        public UILabel AgainCostLabel;
        public UILabel CostCoinLabel;
        public UILabel OwnCoinLabel;
        public UILabel NeedCostCoinLabel;
        public UILabel FreeTimeLabel;
        public UILabel OnceLotteryMoneyLabel;
        public UISprite OnceLotteryIcon;
        public UILabel TenLotteryMoneyLabel;
        public UISprite TenLotteryIcon;
        public UILabel NextFreeTimeLabel;
        public UILabel FreeLabel;
        public UIButton TenLotteryButton;
        public GameObject TenLotteryReward;
        /// <summary>
        /// Reward slots for a multi-reward result; slot i shows reward i, so the list needs at
        /// least as many entries as a result carries.
        /// </summary>
        public List<SingleGoodsGO> TenLotteryRewardLst = new List<SingleGoodsGO>();
        /// <summary>
        /// True while ten-draw mode is active; GoldIsEnoughTips and SetAgainOnceTips read it to
        /// multiply costs by 10, and OnClickAgainLottery reads it to pick the box layout.
        /// </summary>
        private bool mIsTenLottery;
        /// <summary>
        /// Free-draw flag of the general tab, set through SetFreeState; when true the tab skips
        /// coin and gold checks and shows FreeLabel instead of a price.
        /// </summary>
        private bool mFreeGeneralLottery;
        /// <summary>
        /// Free-draw flag of the advanced tab, with the same rules as the general one.
        /// </summary>
        private bool mFreeAdvancedLottery;
        /// <summary>
        /// Lucky coin item id copied from config by InitCoinInfo; zero until Init runs.
        /// </summary>
        private uint mCoinItemID;
        /// <summary>
        /// Mall index of the goods entry selling the lucky coin; purchases are sent for it and
        /// BuyCoinSuccess compares against it.
        /// </summary>
        private uint mCoinMallIndex;
        /// <summary>
        /// Coins to buy, set by ButtonCanClick or OnClickBuyLottery and read by PopupComfirmBuy as
        /// the number of buy messages.
        /// </summary>
        private uint mBuyCoinCount;
        /// <summary>
        /// Index of the last revealed ten-draw slot, reset by SetRewardInfo for slot 0 and advanced
        /// by onMoveFinished.
        /// </summary>
        private int m_index;
        /// <summary>
        /// Resting local positions of the reward slots, captured by CheckWidgets; SetRewardInfo
        /// tweens slot i back to entry i.
        /// </summary>
        private List<Vector3> m_posList = new List<Vector3>();
        /// <summary>
        /// Resting position of RewardGO captured in Init; every single-draw flight ends here.
        /// </summary>
        private Vector3 mMoveEnd = Vector3.zero;
        /// <summary>
        /// False while a reward animation runs; OnClickComfirm ignores clicks until ShowGetGoods or
        /// ShowGoodInfoEnd sets it back.
        /// </summary>
        private bool mRewardAnimationEnd = true;

        /// <summary>
        /// Decides whether a single draw on the current tab may go ahead: a free draw passes at
        /// once, then holding at least the coin cost, then Global.GoldEnough for the gold price of
        /// buying the full cost in coins. It also stores the tab's coin cost in mBuyCoinCount.
        /// Example: cost 2, price 30, 1 coin held, not free: it asks GoldEnough about 60.
        /// </summary>
        private bool ButtonCanClick()
        {
            uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
            uint luckyCoinCount = 0;
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            uint luckCount = Singleton<RoleItemData>.Instance.GetCount(formulaInfo.LuckyCoinID);
            this.mBuyCoinCount = !this.GeneralToggle.value ? (uint) formulaInfo.AdvancedCostCoinCount : (uint) formulaInfo.GeneralCostCoinCount;
            uint needGoldCount = this.mBuyCoinCount * itemInfo.Price;
            if (this.GeneralToggle.value)
            {
                luckyCoinCount = (uint) formulaInfo.GeneralCostCoinCount;
                if (this.mFreeGeneralLottery)
                {
                    return true;
                }
            }
            else
            {
                luckyCoinCount = (uint) formulaInfo.AdvancedCostCoinCount;
                if (this.mFreeAdvancedLottery)
                {
                    return true;
                }
            }
            // Coins cover the draw, so gold is never consulted.
            if (luckyCoinCount <= luckCount)
            {
                return true;
            }
            if (Global.GoldEnough(needGoldCount))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wires every widget click to its handler. Both MaskEventSprite and ComfirmButton dismiss
        /// a shown reward, and every box gets both a single-draw and a ten-draw handler, which
        /// later find the box index by comparing the clicked object against BoxGOArray.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.CloseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
            UIEventListenerEx.Get(this.GeneralToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickGeneralTab);
            UIEventListenerEx.Get(this.AdvancedToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAdvancedTab);
            UIEventListenerEx.Get(this.MaskEventSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickComfirm);
            UIEventListenerEx.Get(this.AdvancedMaskSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAdvancedMask);
            UIEventListenerEx.Get(this.FreeLotteryButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickFreeLottery);
            UIEventListenerEx.Get(this.ComfirmButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickComfirm);
            UIEventListenerEx.Get(this.AgainBuyLotteryButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAgainLottery);
            UIEventListenerEx.Get(this.TenLotteryButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTenLottery);
            foreach (LotteryBoxGO item in this.BoxGOArray)
            {
                UIEventListenerEx.Get(item.BoxButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickBox);
                UIEventListenerEx.Get(item.TenBoxButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTenLotteryBox);
            }
        }

        /// <summary>
        /// Snapshots each slot's local position in list order so m_posList[i] pairs with
        /// TenLotteryRewardLst[i]; it has to run while slots sit at rest, because SetRewardInfo
        /// moves them onto the chosen box before tweening them back.
        /// </summary>
        public override void CheckWidgets()
        {
            this.m_posList = new List<Vector3>();
            using (List<SingleGoodsGO>.Enumerator enumerator = this.TenLotteryRewardLst.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SingleGoodsGO node = enumerator.Current;
                    this.m_posList.Add(node.gameObject.transform.localPosition);
                }
            }
        }

        /// <summary>
        /// Restores free draws for a new day: the general draw always becomes free, the advanced
        /// one only if the role's level has reached the advanced unlock level.
        /// </summary>
        public void DailyReset()
        {
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            this.SetFreeState(true, Singleton<RoleBaseData>.Instance.Level >= formulaInfo.UnlockAdvancedReqLvl);
        }

        /// <summary>
        /// Hides every panel that changes with the draw state, giving a baseline before callers
        /// turn on what the next state needs.
        /// </summary>
        private void HideAllGameObj()
        {
            this.FreeLotteryGroundGO.gameObject.SetActive(false);
            this.TenLotteryGroundGo.gameObject.SetActive(false);
            this.GrayMaskSprite.gameObject.SetActive(false);
            this.MaskEventSprite.gameObject.SetActive(false);
            this.RewardGO.gameObject.SetActive(false);
            this.TenLotteryReward.gameObject.SetActive(false);
            this.AgainBuyLotteryGroundGO.gameObject.SetActive(false);
            this.ComfirmButton.gameObject.SetActive(false);
            this.TipsLabel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Finds the mall entry whose ItemID equals the lucky coin id and keeps the first match's
        /// index. With no match it logs an error and mCoinMallIndex keeps its earlier value, which
        /// is zero on first run.
        /// </summary>
        private void InitCoinInfo()
        {
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            this.mCoinItemID = formulaInfo.LuckyCoinID;
            Dictionary<uint, MallGoodsInfo>.ValueCollection infos = Singleton<ConfigManager>.Instance.MallGoodsConfig.GetInfoDict().Values;
            foreach (MallGoodsInfo node in infos)
            {
                if (formulaInfo.LuckyCoinID == node.ItemID)
                {
                    this.mCoinMallIndex = node.Index;
                    return;
                }
            }
            Output.Error(string.Format("UILottery.InitCoinInfo(), formulaInfo.LuckyCoinID={0} is error", formulaInfo.LuckyCoinID));
        }

        /// <summary>
        /// InitCoinInfo runs first because later lookups use mCoinItemID; RewardGO's position is
        /// read before any tween moves it so it can serve as the fixed flight end point.
        /// </summary>
        public override void Init()
        {
            this.InitCoinInfo();
            this.ResetRewardVisible();
            this.mMoveEnd = this.RewardGO.transform.localPosition;
        }

        /// <summary>
        /// Checks whether the current tab and mode can be paid, coins first and then gold, with
        /// ten-draw costs ten times the single cost. Example, general tab, cost 1, price 50,
        /// ten-draw: holding 10 or more coins passes; holding 7 asks GoldEnough about 1 × 50 × 10 =
        /// 500, and a false answer blocks the draw.
        /// </summary>
        private bool GoldIsEnoughTips()
        {
            uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
            uint luckyCoinCount = 0;
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            if (this.GeneralToggle.value)
            {
                if (this.mIsTenLottery)
                {
                    luckyCoinCount = ((uint) formulaInfo.GeneralCostCoinCount) * 10;
                    if (roleCoinCount >= luckyCoinCount)
                    {
                        return true;
                    }
                    luckyCoinCount = (((uint) formulaInfo.GeneralCostCoinCount) * itemInfo.Price) * 10;
                    if (!Global.GoldEnough(luckyCoinCount))
                    {
                        return false;
                    }
                }
                else
                {
                    luckyCoinCount = (uint) formulaInfo.GeneralCostCoinCount;
                    if (roleCoinCount >= luckyCoinCount)
                    {
                        return true;
                    }
                    luckyCoinCount = ((uint) formulaInfo.GeneralCostCoinCount) * itemInfo.Price;
                    if (!Global.GoldEnough(luckyCoinCount))
                    {
                        return false;
                    }
                }
                return true;
            }
            // Advanced tab: the same checks using the advanced coin cost.
            if (this.mIsTenLottery)
            {
                luckyCoinCount = ((uint) formulaInfo.AdvancedCostCoinCount) * 10;
                if (roleCoinCount >= luckyCoinCount)
                {
                    return true;
                }
                luckyCoinCount = (((uint) formulaInfo.AdvancedCostCoinCount) * itemInfo.Price) * 10;
                if (!Global.GoldEnough(luckyCoinCount))
                {
                    return false;
                }
            }
            else
            {
                luckyCoinCount = (uint) formulaInfo.AdvancedCostCoinCount;
                if (roleCoinCount >= luckyCoinCount)
                {
                    return true;
                }
                luckyCoinCount = ((uint) formulaInfo.AdvancedCostCoinCount) * itemInfo.Price;
                if (!Global.GoldEnough(luckyCoinCount))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// mIsTenLottery is set before the check because GoldIsEnoughTips reads it to apply the
        /// tenfold cost; on failure the flag is cleared again so single-draw logic is unaffected.
        /// On success the boxes switch to ten-draw buttons and panels hide so a box can be picked.
        /// </summary>
        private void OnClickTenLottery(GameObject go)
        {
            this.mIsTenLottery = true;
            if (this.GoldIsEnoughTips())
            {
                this.SetTenLotterySprite();
                this.HideAllGameObj();
            }
            else
            {
                this.mIsTenLottery = false;
            }
        }

        /// <summary>
        /// Repeats the last kind of draw: after the same payment check it lays out single-draw or
        /// ten-draw boxes according to mIsTenLottery, then hides the reward panels.
        /// </summary>
        private void OnClickAgainLottery(GameObject go)
        {
            uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
            uint luckyCoinCount = 0;
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            luckyCoinCount = !this.GeneralToggle.value ? ((uint) formulaInfo.AdvancedCostCoinCount) : ((uint) formulaInfo.GeneralCostCoinCount);
            if (this.GoldIsEnoughTips())
            {
                if (!this.mIsTenLottery)
                {
                    this.ResetBoxState();
                }
                else
                {
                    this.ResetTenBoxState();
                }
                this.HideAllGameObj();
            }
        }

        /// <summary>
        /// Fills the ten-draw price tag and reports whether gold must pay. With at least 10 times
        /// the tab's cost in coins it shows that coin count with the coin icon and returns false;
        /// otherwise it shows cost × price × 10 with the gold icon and returns true, using the
        /// [ff0000] tag when that exceeds the role's gold.
        /// </summary>
        private bool SetTenLotteryShowTips()
        {
            uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
            uint luckyCoinCount = 0;
            bool isEnough = false;
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            if (this.GeneralToggle.value)
            {
                luckyCoinCount = ((uint) formulaInfo.GeneralCostCoinCount) * 10;
                if (roleCoinCount < luckyCoinCount)
                {
                    luckyCoinCount = (((uint) formulaInfo.GeneralCostCoinCount) * itemInfo.Price) * 10;
                    isEnough = true;
                }
            }
            else
            {
                luckyCoinCount = ((uint) formulaInfo.AdvancedCostCoinCount) * 10;
                if (roleCoinCount < luckyCoinCount)
                {
                    luckyCoinCount = (((uint) formulaInfo.AdvancedCostCoinCount) * itemInfo.Price) * 10;
                    isEnough = true;
                }
            }
            // NGUI colour tag put in front of the label text; replaced below when gold is short.
            string tips = "[ffd03f]";
            if (isEnough)
            {
                RewardGoodsInfo goldInfo = Global.GetGoldInfo(luckyCoinCount);
                if (luckyCoinCount > Singleton<RoleBaseData>.Instance.Gold)
                {
                    tips = "[ff0000]";
                }
                this.TenLotteryMoneyLabel.text = tips + luckyCoinCount;
                this.TenLotteryIcon.spriteName = goldInfo.Icon;
                return isEnough;
            }
            this.TenLotteryMoneyLabel.text = tips + luckyCoinCount;
            this.TenLotteryIcon.spriteName = itemInfo.icon;
            return isEnough;
        }

        /// <summary>
        /// Single-draw price tag. A free tab hides the money label, shows FreeLabel and keeps the
        /// count at zero; a paid tab shows the coin cost, or cost × price with the gold icon when
        /// coins are short, and returns true only in that gold case. OnClickBox turns the result
        /// into the request's cost field.
        /// </summary>
        private bool SetOnceLotteryShowTips()
        {
            uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
            uint luckyCoinCount = 0;
            bool isEnough = false;
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            if (this.GeneralToggle.value)
            {
                if (this.mFreeGeneralLottery)
                {
                    this.OnceLotteryMoneyLabel.gameObject.SetActive(false);
                    this.FreeLabel.gameObject.SetActive(true);
                    this.NextFreeTimeLabel.text = string.Empty;
                }
                else
                {
                    this.OnceLotteryMoneyLabel.gameObject.SetActive(true);
                    this.FreeLabel.gameObject.SetActive(false);
                    this.NextFreeTimeLabel.text = string.Empty;
                    luckyCoinCount = (uint) formulaInfo.GeneralCostCoinCount;
                    if (roleCoinCount < luckyCoinCount)
                    {
                        luckyCoinCount = ((uint) formulaInfo.GeneralCostCoinCount) * itemInfo.Price;
                        isEnough = true;
                    }
                }
            }
            else if (this.mFreeAdvancedLottery)
            {
                this.OnceLotteryMoneyLabel.gameObject.SetActive(false);
                this.FreeLabel.gameObject.SetActive(true);
                this.NextFreeTimeLabel.text = string.Empty;
            }
            else
            {
                this.OnceLotteryMoneyLabel.gameObject.SetActive(true);
                this.FreeLabel.gameObject.SetActive(false);
                this.NextFreeTimeLabel.text = string.Empty;
                luckyCoinCount = (uint) formulaInfo.AdvancedCostCoinCount;
                if (roleCoinCount < luckyCoinCount)
                {
                    luckyCoinCount = ((uint) formulaInfo.AdvancedCostCoinCount) * itemInfo.Price;
                    isEnough = true;
                }
            }
            // A zero count (free draw, or a zero cost in config) returns false before the label
            // and icon are touched.
            if (luckyCoinCount.Equals(0u))
            {
                return isEnough;
            }
            string tips = "[ffd03f]";
            if (isEnough)
            {
                RewardGoodsInfo goldInfo = Global.GetGoldInfo(luckyCoinCount);
                if (luckyCoinCount > Singleton<RoleBaseData>.Instance.Gold)
                {
                    tips = "[ff0000]";
                }
                this.OnceLotteryMoneyLabel.text = tips + luckyCoinCount;
                this.OnceLotteryIcon.spriteName = goldInfo.Icon;
                return isEnough;
            }
            this.OnceLotteryMoneyLabel.text = tips + luckyCoinCount;
            this.OnceLotteryIcon.spriteName = itemInfo.icon;
            return isEnough;
        }

        /// <summary>
        /// Level-change listener added in RegisterEvent: once the role reaches the unlock level it
        /// hides the advanced tab's mask and removes itself, so later level changes no longer reach
        /// it.
        /// </summary>
        private void JudgeUnlockAdvanced()
        {
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            if (Singleton<RoleBaseData>.Instance.Level >= formulaInfo.UnlockAdvancedReqLvl)
            {
                this.AdvancedMaskSprite.gameObject.SetActive(false);
                Singleton<EventManager>.Instance.RemoveRoleLvlChanged(new UserVoidDelegate(this.JudgeUnlockAdvanced));
            }
        }

        /// <summary>
        /// Leaves the lottery by hiding its panels and asking UIManager to show the main UI.
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            this.HideAllGameObj();
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void OnClickGeneralTab(GameObject go)
        {
            this.SetGeneralInfo();
        }

        private void OnClickAdvancedTab(GameObject go)
        {
            this.SetAdvancedInfo();
        }

        /// <summary>
        /// Clicking the mask over the locked advanced tab shows a floating tip from the configured
        /// text with the unlock level as its {0} argument.
        /// </summary>
        private void OnClickAdvancedMask(GameObject go)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            string tips = string.Format(singleInfo.AdvancedLotteryOpenTips, formulaInfo.UnlockAdvancedReqLvl);
            FlyTips.ShowSingle(tips);
        }

        /// <summary>
        /// Hides the panels only when ButtonCanClick allows a single draw, and in every case leaves
        /// ten-draw mode, so the next box click and the again button act as single draws.
        /// </summary>
        private void OnClickFreeLottery(GameObject go)
        {
            if (this.ButtonCanClick())
            {
                this.HideAllGameObj();
            }
            this.mIsTenLottery = false;
        }

        /// <summary>
        /// Hides all masks when a single draw can be paid; otherwise shows the configured
        /// not-enough-gold tip.
        /// </summary>
        private void OnClickCoinLottery(GameObject go)
        {
            if (this.ButtonCanClick())
            {
                this.SetMaskVisible(EMaskState.HideAll);
            }
            else
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.LotteryGoldNotEnough);
            }
        }

        /// <summary>
        /// Dismisses a shown reward and returns to the tab's idle view: boxes go back to
        /// single-draw buttons, reward, tip and again-draw panels hide, and the active tab is
        /// rebuilt. Clicks are dropped while mRewardAnimationEnd is false, so a reward cannot be
        /// dismissed mid-animation.
        /// </summary>
        private void OnClickComfirm(GameObject go)
        {
            if (this.mRewardAnimationEnd)
            {
                this.ResetBoxState();
                this.TipsLabel.gameObject.SetActive(false);
                this.RewardGO.gameObject.SetActive(false);
                this.ComfirmButton.gameObject.SetActive(false);
                this.SetAgainLottery(false);
                if (this.GeneralToggle.value)
                {
                    this.SetGeneralInfo();
                }
                else
                {
                    this.SetAdvancedInfo();
                }
            }
        }

        /// <summary>
        /// Works out how many coins to buy and, if GoldEnough accepts their gold price, starts the
        /// purchase. With a clicked object it buys only the shortfall (cost 5, holding 3: buy 2;
        /// holding 5 or more: buy 0); with null it buys the full cost.
        /// </summary>
        private void OnClickBuyLottery(GameObject go)
        {
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            uint hasLotteryCoinCount = Singleton<RoleItemData>.Instance.GetCount(formulaInfo.LuckyCoinID);
            if (go != null)
            {
                uint costCoinCount = !this.GeneralToggle.value ? ((uint) formulaInfo.AdvancedCostCoinCount) : ((uint) formulaInfo.GeneralCostCoinCount);
                this.mBuyCoinCount = costCoinCount > hasLotteryCoinCount ? costCoinCount - hasLotteryCoinCount : 0;
            }
            else
            {
                this.mBuyCoinCount = !this.GeneralToggle.value ? ((uint) formulaInfo.AdvancedCostCoinCount) : ((uint) formulaInfo.GeneralCostCoinCount);
            }
            uint needGoldCount = this.mBuyCoinCount * itemInfo.Price;
            if (Global.GoldEnough(needGoldCount))
            {
                this.PopupComfirmBuy(null);
            }
        }

        /// <summary>
        /// Sends a single-draw request for the clicked box as boxIndex;slot;1;cost, where boxIndex
        /// is 0 on the general tab and 1 on the advanced one, slot is the box's index in BoxGOArray
        /// and cost is 1 when gold pays. Example: third box, general tab, paid by gold sends
        /// "0;2;1;1". The Wait popup stays up until LotterySuccess hides it.
        /// </summary>
        private void OnClickBox(GameObject go)
        {
            this.ComfirmButton.gameObject.SetActive(false);
            for (int i = 0; i < this.BoxGOArray.Length; i++)
            {
                if (go == this.BoxGOArray[i].BoxButton.gameObject)
                {
                    Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                    uint cost = 0;
                    if (this.SetOnceLotteryShowTips())
                    {
                        cost = 1;
                    }
                    int boxIndex = 0;
                    if (this.GeneralToggle.value)
                    {
                        boxIndex = 0;
                    }
                    else
                    {
                        boxIndex = 1;
                    }
                    string sendString = string.Format("{0};{1};1;{2}", new object[] { boxIndex, i, cost });
                    Singleton<ActivityManager>.Instance.OnClientEvent(15, 3, sendString);
                    return;
                }
            }
            // Reached only when the clicked object matches no box.
            Output.Error("UILottery.OnClickBox(), cant find go=" + go);
        }

        /// <summary>
        /// Ten-draw twin of OnClickBox: same lookup and request layout with 10 as the draw count
        /// and cost taken from SetTenLotteryShowTips; the first box on the advanced tab paid with
        /// coins sends "1;0;10;0". An unmatched object returns without logging.
        /// </summary>
        private void OnClickTenLotteryBox(GameObject go)
        {
            this.ComfirmButton.gameObject.SetActive(false);
            for (int i = 0; i < this.BoxGOArray.Length; i++)
            {
                if (go == this.BoxGOArray[i].TenBoxButton.gameObject)
                {
                    Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                    uint cost = 0;
                    if (this.SetTenLotteryShowTips())
                    {
                        cost = 1;
                    }
                    int boxIndex = 0;
                    if (this.GeneralToggle.value)
                    {
                        boxIndex = 0;
                    }
                    else
                    {
                        boxIndex = 1;
                    }
                    string sendString = string.Format("{0};{1};10;{2}", new object[] { boxIndex, i, cost });
                    Singleton<ActivityManager>.Instance.OnClientEvent(15, 3, sendString);
                    return;
                }
            }
        }

        /// <summary>
        /// Closes the two-button popup, shows Wait and sends one buy message of quantity 1 per coin
        /// in mBuyCoinCount, so buying 3 coins sends 3 messages and a count of zero sends none.
        /// </summary>
        private void PopupComfirmBuy(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            for (int i = 0; i < this.mBuyCoinCount; i++)
            {
                Singleton<NetworkClient>.Instance.SendMsgBuyGoods(this.mCoinMallIndex, 1);
            }
        }

        /// <summary>
        /// Coroutine started by BuyCoinSuccess: waits half a second, then refreshes the coin and
        /// gold labels a second time.
        /// </summary>
        private IEnumerator RefreshUI()
        {
            yield return new WaitForSeconds(0.5f);
            this.UpdateCoinNumber();
        }

        /// <summary>
        /// Hides the single-draw reward box with its ground sprite, button and count label; Init
        /// calls it so the reward box starts hidden.
        /// </summary>
        private void ResetRewardVisible()
        {
            this.RewardGO.BoxGroundSprite.gameObject.SetActive(false);
            this.RewardGO.gameObject.SetActive(false);
            this.RewardGO.BoxButton.gameObject.SetActive(false);
            this.RewardGO.CountLabel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Writes the tab description from config templates. Free and coin-enough texts take the
        /// role's coin count as {0}; the advanced free text takes the VIP level from config as {0}
        /// and the count as {1}; the remaining cases use their text unchanged. A type with no case
        /// leaves the label empty. Balance labels are refreshed afterwards.
        /// </summary>
        private void SetDesc(EDescType type)
        {
            uint count = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            this.DescLabel.text = string.Empty;
            EDescType type2 = type;
            switch (type2)
            {
                case EDescType.GeneralFree:
                    this.DescLabel.text = string.Format(formulaInfo.GeneralFreeDesc, count);
                    break;

                case EDescType.GeneralCoinEnough:
                    this.DescLabel.text = string.Format(formulaInfo.GeneralCoinEnoughDesc, count);
                    break;

                case EDescType.GeneralCoinNotEnough:
                    this.DescLabel.text = formulaInfo.GeneralCoinNotEnoughDesc;
                    break;

                case EDescType.AdvancedFree:
                    this.DescLabel.text = string.Format(formulaInfo.AdvancedFreeDesc, formulaInfo.FreeAdvancedReqVIPLvl, count);
                    break;

                case EDescType.AdvancedCoinEnough:
                    this.DescLabel.text = string.Format(formulaInfo.AdvancedCoinEnoughDesc, count);
                    break;

                case EDescType.AdvancedCoinNotEnough:
                    this.DescLabel.text = formulaInfo.AdvancedCoinNotEnoughDesc;
                    break;

                case EDescType.GetGoods:
                    this.DescLabel.text = formulaInfo.GetGoodsDesc;
                    break;

                case EDescType.GetTank:
                    this.DescLabel.text = formulaInfo.GetTankDesc;
                    break;
            }
            this.UpdateCoinNumber();
        }

        /// <summary>
        /// Refreshes the balance labels: NeedCostCoinLabel shows the role's gold, and OwnCoinLabel
        /// shows the coin count, in [FF0000] when below the active tab's single-draw cost (cost 2,
        /// holding 1: a red "1").
        /// </summary>
        private void UpdateCoinNumber()
        {
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            uint hasCount = Singleton<RoleItemData>.Instance.GetCount(formulaInfo.LuckyCoinID);
            uint costCount = !this.GeneralToggle.value ? ((uint) formulaInfo.AdvancedCostCoinCount) : ((uint) formulaInfo.GeneralCostCoinCount);
            this.NeedCostCoinLabel.text = "[ffd03f]" + Singleton<RoleBaseData>.Instance.Gold;
            if (costCount > hasCount)
            {
                this.OwnCoinLabel.text = "[FF0000]" + hasCount;
            }
            else
            {
                this.OwnCoinLabel.text = "[ffd03f]" + hasCount;
            }
        }

        /// <summary>
        /// Only ETipsType.GetGoods writes TipsLabel, as name x count, a line break and the
        /// description from the item or tank config chosen by goodsType; other types leave the
        /// label as it is, and an unknown goodsType logs an error.
        /// </summary>
        private void SetTips(ETipsType type, string goodsType = "", uint goodsID = 0, uint goodsCount = 0)
        {
            if (type == ETipsType.GetGoods)
            {
                if (goodsType == "item")
                {
                    ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(goodsID);
                    this.TipsLabel.text = itemInfo.Name + " x " + goodsCount + "\n" + itemInfo.description;
                }
                else if (goodsType == "tank")
                {
                    TankAttrInfo tankInfo = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(goodsID);
                    this.TipsLabel.text = tankInfo.Name + " x " + goodsCount + "\n" + tankInfo.Desc;
                }
                else
                {
                    Output.Error(string.Format("UILottery.SetTips(), goodsType={0} is error", goodsType));
                }
            }
        }

        private void SetCostGold(uint reqCoinCount)
        {
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(this.mCoinItemID);
        }

        /// <summary>
        /// Hides the again-draw group first, then shows the buttons of the requested layout:
        /// FreeLottery hides masks and shows the free draw row, BuyLottery clears the tip and hides
        /// the free row and confirm button, Comfirm shows confirm plus again-draw. AllHide stops
        /// after the first step.
        /// </summary>
        private void SetButtonVisible(EButtonVisible type)
        {
            this.SetAgainLottery(false);
            if (type == EButtonVisible.AllHide)
            {
                return;
            }
            if (type == EButtonVisible.FreeLottery)
            {
                this.SetMaskVisible(EMaskState.HideAll);
                this.FreeLotteryGroundGO.SetActive(true);
                this.ComfirmButton.gameObject.SetActive(false);
                this.FreeTimeLabel.text = string.Empty;
            }
            else if (type == EButtonVisible.BuyLottery)
            {
                this.SetOwnAndCostCount();
                this.FreeLotteryGroundGO.SetActive(false);
                this.ComfirmButton.gameObject.SetActive(false);
            }
            else if (type == EButtonVisible.Comfirm)
            {
                this.ComfirmButton.gameObject.SetActive(true);
                this.SetAgainLottery(true);
                this.FreeLotteryGroundGO.SetActive(false);
            }
        }

        /// <summary>
        /// Rebuilds whichever tab is active, then the balance labels.
        /// </summary>
        private void UpdateShowUI()
        {
            if (this.GeneralToggle.value)
            {
                this.SetGeneralInfo();
            }
            else
            {
                this.SetAdvancedInfo();
            }
            this.UpdateCoinNumber();
        }

        /// <summary>
        /// Stores both free-draw flags and turns the activity notice effect and the main UI lottery
        /// icon effect on when at least one tab has a free draw, off when neither does.
        /// </summary>
        public void SetFreeState(bool freeGeneralLottery, bool freeAdvancedLottery)
        {
            this.mFreeGeneralLottery = freeGeneralLottery;
            this.mFreeAdvancedLottery = freeAdvancedLottery;
            if (this.mFreeGeneralLottery || this.mFreeAdvancedLottery)
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect(0xf, true);
            }
            else
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect(0xf, false);
            }
            Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetLotteryEffectVisible(this.mFreeGeneralLottery || this.mFreeAdvancedLottery);
        }

        /// <summary>
        /// Builds the general tab's idle view: single-draw box art, a cleared panel set with the
        /// draw rows and gray mask shown, a description chosen by free state and coin count, and
        /// both price tags. The coin test uses the single general cost, so 3 coins against a cost
        /// of 3 picks the coin-enough text.
        /// </summary>
        private void SetGeneralInfo()
        {
            this.SetBoxSprite(true);
            this.SetTips(ETipsType.GeneralLottery, string.Empty, 0, 0);
            this.HideAllGameObj();
            this.FreeLotteryGroundGO.gameObject.SetActive(true);
            this.TenLotteryGroundGo.gameObject.SetActive(true);
            this.GrayMaskSprite.gameObject.SetActive(true);
            if (this.mFreeGeneralLottery)
            {
                this.SetDesc(EDescType.GeneralFree);
            }
            else
            {
                uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
                LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
                if (roleCoinCount >= formulaInfo.GeneralCostCoinCount)
                {
                    this.SetDesc(EDescType.GeneralCoinEnough);
                }
                else
                {
                    this.SetDesc(EDescType.GeneralCoinNotEnough);
                    this.SetCostGold((uint) formulaInfo.GeneralCostCoinCount);
                }
            }
            this.SetTenLotteryShowTips();
            this.SetOnceLotteryShowTips();
        }

        /// <summary>
        /// Clears TipsLabel.
        /// </summary>
        private void SetOwnAndCostCount()
        {
            this.TipsLabel.text = string.Empty;
        }

        /// <summary>
        /// Shows or hides the again-draw group; showing it also refreshes balances and its price
        /// tag.
        /// </summary>
        private void SetAgainLottery(bool b)
        {
            this.AgainBuyLotteryGroundGO.SetActive(b);
            if (b)
            {
                this.UpdateCoinNumber();
                this.SetAgainOnceTips();
            }
        }

        /// <summary>
        /// Advanced-tab counterpart of SetGeneralInfo with the advanced art, costs and texts; it
        /// also clears TipsLabel at the end.
        /// </summary>
        private void SetAdvancedInfo()
        {
            this.SetBoxSprite(false);
            this.SetTips(ETipsType.AdvancedLottery, string.Empty, 0, 0);
            this.HideAllGameObj();
            this.GrayMaskSprite.gameObject.SetActive(true);
            this.FreeLotteryGroundGO.gameObject.SetActive(true);
            this.TenLotteryGroundGo.gameObject.SetActive(true);
            if (this.mFreeAdvancedLottery)
            {
                this.SetDesc(EDescType.AdvancedFree);
            }
            else
            {
                uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
                LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
                if (roleCoinCount >= formulaInfo.AdvancedCostCoinCount)
                {
                    this.SetDesc(EDescType.AdvancedCoinEnough);
                }
                else
                {
                    this.SetDesc(EDescType.AdvancedCoinNotEnough);
                    this.SetCostGold((uint) formulaInfo.AdvancedCostCoinCount);
                }
            }
            this.SetTenLotteryShowTips();
            this.SetOnceLotteryShowTips();
            this.SetOwnAndCostCount();
        }

        /// <summary>
        /// Single-draw layout for every box: single button and box ground shown; reward ground,
        /// ten-draw button and ten-draw marker hidden.
        /// </summary>
        private void ResetBoxState()
        {
            foreach (LotteryBoxGO node in this.BoxGOArray)
            {
                node.BoxButton.gameObject.SetActive(true);
                node.BoxGroundSprite.gameObject.SetActive(true);
                node.GroundSprite.gameObject.SetActive(false);
                node.TenBoxButton.gameObject.SetActive(false);
                node.TenSprite.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Ten-draw layout: like ResetBoxState but with the single button hidden and the ten-draw
        /// button and marker shown.
        /// </summary>
        private void ResetTenBoxState()
        {
            foreach (LotteryBoxGO node in this.BoxGOArray)
            {
                node.BoxButton.gameObject.SetActive(false);
                node.BoxGroundSprite.gameObject.SetActive(true);
                node.GroundSprite.gameObject.SetActive(false);
                node.TenBoxButton.gameObject.SetActive(true);
                node.TenSprite.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the mask over the advanced tab while the role's level is below the unlock level
        /// and hides it once the level is reached.
        /// </summary>
        private void SetAdvancedMaskVisible()
        {
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            if (Singleton<RoleBaseData>.Instance.Level >= formulaInfo.UnlockAdvancedReqLvl)
            {
                this.AdvancedMaskSprite.gameObject.SetActive(false);
            }
            else
            {
                this.AdvancedMaskSprite.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Paints a reward onto a box: an item takes background and icon from the item config, a
        /// tank from the tank config, each sprite's atlas looked up by sprite name, and the count
        /// shown as "+n". Any other type only logs an error.
        /// </summary>
        private void SetBoxGoodsInfo(LotteryBoxGO boxGO, ActivityXingYun.RewardParam goods)
        {
            if (goods.type == "item")
            {
                ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(goods.id);
                boxGO.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
                boxGO.GroundSprite.spriteName = itemInfo.iconbg;
                boxGO.IconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
                boxGO.IconSprite.spriteName = itemInfo.icon;
                boxGO.CountLabel.text = "+" + goods.count;
            }
            else if (goods.type == "tank")
            {
                TankAttrInfo tankInfo = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(goods.id);
                boxGO.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(tankInfo.BgIcon);
                boxGO.GroundSprite.spriteName = tankInfo.BgIcon;
                boxGO.IconSprite.atlas = AllAtlas.Instance.GetAtlas(tankInfo.Icon);
                boxGO.IconSprite.spriteName = tankInfo.Icon;
                boxGO.CountLabel.text = "+" + goods.count;
            }
            else
            {
                Output.Error(string.Format("UILottery.SetBoxGoodsInfo(), rewardGoods.type={0} is error", goods.type));
            }
        }

        /// <summary>
        /// Handles a draw reply: hides Wait and clears the active tab's free flag. One reward flies
        /// from the chosen box to mMoveEnd and waits for confirmation. Several rewards lock both
        /// tab toggles, block confirmation, fill slot i with reward i starting from the chosen box,
        /// and schedule ShowGoodInfoEnd after 4 seconds to unlock.
        /// </summary>
        public void LotterySuccess(uint boxIndex, ActivityXingYun.RewardParam[] boxGoodsArray)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            if (this.GeneralToggle.value)
            {
                this.SetFreeState(false, this.mFreeAdvancedLottery);
            }
            else
            {
                this.SetFreeState(this.mFreeGeneralLottery, false);
            }
            // A one-element result is a single draw; any other length takes the slot path.
            if (boxGoodsArray.Length.Equals(1))
            {
                ActivityXingYun.RewardParam rewardGoods = boxGoodsArray[0];
                this.SetTips(ETipsType.GetGoods, rewardGoods.type, rewardGoods.id, rewardGoods.count);
                // boxIndex comes from the reply and indexes BoxGOArray directly, so it must be
                // below the box count.
                LotteryBoxGO boxGO = this.BoxGOArray[boxIndex];
                this.MaskEventSprite.gameObject.SetActive(true);
                this.RewardGO.gameObject.SetActive(true);
                this.SetMoveAnimation(boxGO.transform.localPosition);
                this.SetBoxGoodsInfo(this.RewardGO, rewardGoods);
            }
            else
            {
                this.GeneralToggleCollider.enabled = false;
                this.AdvancedToggleCollider.enabled = false;
                this.mRewardAnimationEnd = false;
                this.TenLotteryReward.gameObject.SetActive(true);
                this.MaskEventSprite.gameObject.SetActive(true);
                this.GrayMaskSprite.gameObject.SetActive(true);
                // Each slot is hidden here; SetRewardInfo shows slot 0 and the tween chain shows
                // the rest.
                for (int index = 0; index < boxGoodsArray.Length; index++)
                {
                    ActivityXingYun.RewardParam rewardGoods2 = boxGoodsArray[index];
                    // The slot list, and m_posList from CheckWidgets, must both have an entry for
                    // every reward index.
                    SingleGoodsGO singleGoodsGO = this.TenLotteryRewardLst[index];
                    LotteryBoxGO boxGO = this.BoxGOArray[boxIndex];
                    singleGoodsGO.gameObject.SetActive(false);
                    this.SetRewardInfo(singleGoodsGO, rewardGoods2, boxGO.transform.localPosition, index);
                }
                Singleton<TimerManager>.Instance.CreateTimer(new TimerManager.TimerCallback(this.ShowGoodInfoEnd), 4f, 0f);
            }
        }

        /// <summary>
        /// Fills a slot with the reward's art, "x n" count and name (tank data via
        /// Global.GetTankInfo; other types keep the slot's previous content), then puts it on the
        /// chosen box and tweens it over 0.3 s to m_posList[index]. Every finished tween calls
        /// onMoveFinished, and index 0 also resets m_index and shows its slot, which starts the
        /// chain.
        /// </summary>
        private void SetRewardInfo(SingleGoodsGO goods, ActivityXingYun.RewardParam reward, Vector3 pos, int index)
        {
            if (reward.type == "item")
            {
                ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(reward.id);
                goods.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
                goods.GroundSprite.spriteName = itemInfo.iconbg;
                goods.IconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
                goods.IconSprite.spriteName = itemInfo.icon;
                goods.CountLabel.text = "x" + reward.count;
                goods.NameLabel.text = itemInfo.Name;
            }
            else if (reward.type == "tank")
            {
                RewardGoodsInfo tankInfo = Global.GetTankInfo(reward.id, reward.count);
                goods.CountLabel.text = "x" + reward.count;
                goods.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(tankInfo.IconBG);
                goods.GroundSprite.spriteName = tankInfo.IconBG;
                goods.IconSprite.atlas = AllAtlas.Instance.GetAtlas(tankInfo.Icon);
                goods.IconSprite.spriteName = tankInfo.Icon;
                goods.NameLabel.text = tankInfo.Name;
            }
            // A tween on an inactive GameObject does not update in Unity, so a hidden slot only
            // starts moving once it is shown.
            goods.gameObject.SetActive(false);
            Vector3 endPos = this.m_posList[index];
            goods.gameObject.transform.localPosition = pos;
            TweenPosition tp = TweenPosition.Begin(goods.gameObject, 0.3f, endPos);
            tp.from = pos;
            tp.to = endPos;
            EventDelegate.Add(tp.onFinished, new EventDelegate.Callback(this.onMoveFinished));
            if (index.Equals(0))
            {
                this.m_index = 0;
                goods.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the next slot each time a slot's tween finishes, so slots appear one by one: with
        /// three slots, slot 0 finishing shows slot 1, slot 1 finishing shows slot 2, and slot 2
        /// finishing moves m_index past the end and shows nothing.
        /// </summary>
        private void onMoveFinished()
        {
            this.m_index++;
            if (this.m_index < this.TenLotteryRewardLst.Count)
            {
                SingleGoodsGO single = this.TenLotteryRewardLst[this.m_index];
                single.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Timer callback ending a multi-reward display: it kills its own timer, re-enables the tab
        /// toggles, allows confirmation, and shows the again-draw group, confirm button, balances
        /// and again-draw price.
        /// </summary>
        private void ShowGoodInfoEnd(int deltaSeconds)
        {
            Singleton<TimerManager>.Instance.KillTimer(new TimerManager.TimerCallback(this.ShowGoodInfoEnd));
            this.GeneralToggleCollider.enabled = true;
            this.AdvancedToggleCollider.enabled = true;
            this.mRewardAnimationEnd = true;
            this.AgainBuyLotteryGroundGO.gameObject.SetActive(true);
            this.ComfirmButton.gameObject.SetActive(true);
            this.UpdateCoinNumber();
            this.SetAgainOnceTips();
        }

        /// <summary>
        /// Prices the again-draw button for the last mode and tab, ten-draw mode using 10 times the
        /// cost. When coins cover it, CostCoinLabel shows the coin count; otherwise AgainCostLabel
        /// shows cost × price (×10 in ten-draw mode), in [ff0000] if above the role's gold, and the
        /// other label hides. Example: single general draw, cost 1, price 80, no coins:
        /// AgainCostLabel shows 80.
        /// </summary>
        private void SetAgainOnceTips()
        {
            uint roleCoinCount = Singleton<RoleItemData>.Instance.GetCount(this.mCoinItemID);
            uint luckyCoinCount = 0;
            bool isEnough = false;
            LotteryFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.LotteryFormulaConfig.GetInfo();
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(formulaInfo.LuckyCoinID);
            if (this.mIsTenLottery)
            {
                if (this.GeneralToggle.value)
                {
                    luckyCoinCount = ((uint) formulaInfo.GeneralCostCoinCount) * 10;
                    if (roleCoinCount < luckyCoinCount)
                    {
                        luckyCoinCount = (((uint) formulaInfo.GeneralCostCoinCount) * itemInfo.Price) * 10;
                        isEnough = true;
                    }
                }
                else
                {
                    luckyCoinCount = ((uint) formulaInfo.AdvancedCostCoinCount) * 10;
                    if (roleCoinCount < luckyCoinCount)
                    {
                        luckyCoinCount = (((uint) formulaInfo.AdvancedCostCoinCount) * itemInfo.Price) * 10;
                        isEnough = true;
                    }
                }
                string tips = "[ffd03f]";
                if (isEnough)
                {
                    RewardGoodsInfo goldInfo = Global.GetGoldInfo(luckyCoinCount);
                    if (luckyCoinCount > Singleton<RoleBaseData>.Instance.Gold)
                    {
                        tips = "[ff0000]";
                    }
                    this.AgainCostLabel.text = tips + luckyCoinCount;
                    this.AgainCostLabel.gameObject.SetActive(true);
                    this.CostCoinLabel.gameObject.SetActive(false);
                }
                else
                {
                    this.CostCoinLabel.text = tips + luckyCoinCount;
                    this.AgainCostLabel.gameObject.SetActive(false);
                    this.CostCoinLabel.gameObject.SetActive(true);
                }
            }
            else
            {
                if (this.GeneralToggle.value)
                {
                    luckyCoinCount = (uint) formulaInfo.GeneralCostCoinCount;
                    if (roleCoinCount < luckyCoinCount)
                    {
                        luckyCoinCount = ((uint) formulaInfo.GeneralCostCoinCount) * itemInfo.Price;
                        isEnough = true;
                    }
                }
                else
                {
                    luckyCoinCount = (uint) formulaInfo.AdvancedCostCoinCount;
                    if (roleCoinCount < luckyCoinCount)
                    {
                        luckyCoinCount = ((uint) formulaInfo.AdvancedCostCoinCount) * itemInfo.Price;
                        isEnough = true;
                    }
                }
                string tips = "[ffd03f]";
                if (isEnough)
                {
                    RewardGoodsInfo goldInfo = Global.GetGoldInfo(luckyCoinCount);
                    if (luckyCoinCount > Singleton<RoleBaseData>.Instance.Gold)
                    {
                        tips = "[ff0000]";
                    }
                    this.AgainCostLabel.text = tips + luckyCoinCount;
                    this.AgainCostLabel.gameObject.SetActive(true);
                    this.CostCoinLabel.gameObject.SetActive(false);
                }
                else
                {
                    this.CostCoinLabel.text = tips + luckyCoinCount;
                    this.AgainCostLabel.gameObject.SetActive(false);
                    this.CostCoinLabel.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Starts the single-reward flight: RewardGO jumps to the box, the tween runs from there to
        /// mMoveEnd, and a timer fires ShowGetGoods after the tween's duration plus delay (0.5 s +
        /// 0.2 s gives 0.7 s). Confirmation stays blocked until then.
        /// </summary>
        private void SetMoveAnimation(Vector3 moveBegin)
        {
            this.RewardGO.transform.localPosition = moveBegin;
            this.RewardTweenPosition.from = moveBegin;
            this.RewardTweenPosition.to = this.mMoveEnd;
            this.SetMaskVisible(EMaskState.GetGoodsBegin);
            this.RewardPlayTween.Play(false);
            float delaySceonds = this.RewardTweenPosition.duration + this.RewardTweenPosition.delay;
            Singleton<TimerManager>.Instance.CreateTimer(new TimerManager.TimerCallback(this.ShowGetGoods), delaySceonds, 0f);
            this.mRewardAnimationEnd = false;
        }

        /// <summary>
        /// Timer callback after the flight: allows confirmation and switches the masks to the
        /// finished state, which shows the tip, the reward and the confirm and again-draw buttons.
        /// </summary>
        private void ShowGetGoods(int deltaSeconds)
        {
            this.mRewardAnimationEnd = true;
            this.SetMaskVisible(EMaskState.GetGoodsEnd);
        }

        /// <summary>
        /// Every state except CoinEnough first resets to a baseline: gray mask and reward root on,
        /// click catcher, tip and reward box off, buttons hidden. The switch then turns on what the
        /// state needs, while HideAll instead turns the masks and reward root off.
        /// </summary>
        private void SetMaskVisible(EMaskState state)
        {
            if (state != EMaskState.CoinEnough)
            {
                this.GrayMaskSprite.gameObject.SetActive(true);
                this.RewardRootSprite.gameObject.SetActive(true);
                this.MaskEventSprite.gameObject.SetActive(false);
                this.TipsLabel.gameObject.SetActive(false);
                this.RewardGO.gameObject.SetActive(false);
                // AllHide still hides the again-draw group before returning.
                this.SetButtonVisible(EButtonVisible.AllHide);
            }
            switch (state)
            {
                case EMaskState.GetGoodsBegin:
                    this.MaskEventSprite.gameObject.SetActive(true);
                    this.RewardGO.gameObject.SetActive(true);
                    break;

                case EMaskState.GetGoodsEnd:
                    this.MaskEventSprite.gameObject.SetActive(true);
                    this.TipsLabel.gameObject.SetActive(true);
                    this.RewardGO.gameObject.SetActive(true);
                    this.SetButtonVisible(EButtonVisible.Comfirm);
                    break;

                case EMaskState.FreeLottery:
                    this.TipsLabel.gameObject.SetActive(true);
                    this.SetButtonVisible(EButtonVisible.FreeLottery);
                    this.RewardRootSprite.gameObject.SetActive(true);
                    this.GrayMaskSprite.gameObject.SetActive(true);
                    break;

                case EMaskState.CoinNotEnough:
                    this.TipsLabel.gameObject.SetActive(true);
                    this.SetButtonVisible(EButtonVisible.BuyLottery);
                    break;

                case EMaskState.CoinEnough:
                    this.GrayMaskSprite.gameObject.SetActive(true);
                    this.RewardRootSprite.gameObject.SetActive(true);
                    this.MaskEventSprite.gameObject.SetActive(false);
                    this.FreeLotteryGroundGO.SetActive(false);
                    break;

                case EMaskState.HideAll:
                    this.GrayMaskSprite.gameObject.SetActive(false);
                    this.RewardRootSprite.gameObject.SetActive(false);
                    this.MaskEventSprite.gameObject.SetActive(false);
                    break;
            }
        }

        /// <summary>
        /// Purchase callback: it acts only while the lottery screen is shown and the bought goods
        /// is the lucky coin's mall entry, then rebuilds the tab, hides the masks and schedules a
        /// second balance refresh.
        /// </summary>
        public void BuyCoinSuccess(uint goodsIndex)
        {
            if (Singleton<UIManager>.Instance.IsShow(UIType.Lottery) && (goodsIndex == this.mCoinMallIndex))
            {
                this.UpdateShowUI();
                this.SetMaskVisible(EMaskState.HideAll);
                base.StartCoroutine(this.RefreshUI());
            }
        }

        /// <summary>
        /// Subscribes JudgeUnlockAdvanced to role level changes; the listener removes itself once
        /// the advanced tab unlocks.
        /// </summary>
        public override void RegisterEvent()
        {
            Singleton<EventManager>.Instance.AddRoleLvlChanged(new UserVoidDelegate(this.JudgeUnlockAdvanced));
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Opens on the general tab: both toggles are set explicitly, boxes return to single-draw
        /// layout, the general view is built and the advanced mask is matched to the role's level.
        /// </summary>
        public override void Show()
        {
            base.Show();
            this.GeneralToggle.value = true;
            this.AdvancedToggle.value = false;
            this.ResetBoxState();
            this.SetGeneralInfo();
            this.SetAdvancedMaskVisible();
        }

        /// <summary>
        /// Puts every box in single-draw mode and applies the general or advanced box and ground
        /// sprites from the icon config.
        /// </summary>
        private void SetBoxSprite(bool isGeneral)
        {
            IconInfo iconInfo = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            foreach (LotteryBoxGO node in this.BoxGOArray)
            {
                node.TenSprite.gameObject.SetActive(false);
                node.TenBoxButton.gameObject.SetActive(false);
                node.BoxButton.gameObject.SetActive(true);
                if (isGeneral)
                {
                    node.BoxGroundSprite.spriteName = iconInfo.GeneralLotteryGround;
                    node.BoxButton.normalSprite = iconInfo.GeneralLotteryBox;
                }
                else
                {
                    node.BoxGroundSprite.spriteName = iconInfo.AdvancedLotteryGround;
                    node.BoxButton.normalSprite = iconInfo.AdvancedLotteryBox;
                }
            }
        }

        /// <summary>
        /// Ten-draw version: hides the single buttons, shows the ten-draw marker and button, and
        /// styles them by the active tab.
        /// </summary>
        private void SetTenLotterySprite()
        {
            IconInfo iconInfo = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            foreach (LotteryBoxGO node in this.BoxGOArray)
            {
                node.BoxButton.gameObject.SetActive(false);
                node.TenSprite.gameObject.SetActive(true);
                node.TenBoxButton.gameObject.SetActive(true);
                if (this.GeneralToggle.value)
                {
                    node.BoxGroundSprite.spriteName = iconInfo.GeneralLotteryGround;
                    node.TenBoxButton.normalSprite = iconInfo.GeneralLotteryBox;
                }
                else
                {
                    node.BoxGroundSprite.spriteName = iconInfo.AdvancedLotteryGround;
                    node.TenBoxButton.normalSprite = iconInfo.AdvancedLotteryBox;
                }
            }
        }

        /// <summary>
        /// Button layouts accepted by SetButtonVisible.
        /// </summary>
        private enum EButtonVisible
        {
            AllHide = 1,
            FreeLottery = 2,
            BuyLottery = 3,
            Comfirm = 4
        }

        /// <summary>
        /// Description choices for SetDesc, each matched to a template in the lottery formula
        /// config.
        /// </summary>
        private enum EDescType
        {
            GeneralFree = 1,
            GeneralCoinEnough = 2,
            GeneralCoinNotEnough = 3,
            AdvancedFree = 4,
            AdvancedCoinEnough = 5,
            AdvancedCoinNotEnough = 6,
            GetGoods = 8,
            GetTank = 9
        }

        /// <summary>
        /// States for SetMaskVisible; only CoinEnough skips the common reset.
        /// </summary>
        private enum EMaskState
        {
            HideAll = 1,
            GetGoodsBegin = 2,
            GetGoodsEnd = 3,
            FreeLottery = 4,
            CoinNotEnough = 5,
            CoinEnough = 6
        }

        /// <summary>
        /// Tip kinds passed to SetTips; only GetGoods writes text.
        /// </summary>
        private enum ETipsType
        {
            GetGoods = 1,
            GeneralLottery = 2,
            AdvancedLottery = 3
        }

        private enum LotteryTyps
        {
            Lottery_None = 1,
            Lottery_Free = 2,
            Lottery_Coin = 3,
            Lottery_Gold = 4
        }
    }
}
