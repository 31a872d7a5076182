/*
 * Drives one expandable row in the tank production list. It loads a tank's per-unit build or refit
 * requirements from config, checks them against the player's resources (and, for refits, owned
 * tanks of the source type), and works out the largest count the player can afford. A count slider
 * reports the chosen count back, which scales the shown costs and total time, and the Produce
 * button sends that count to the server. FillConfigData fills the requirement fields that every
 * later calculation reads, so the public refresh hooks the owning screen calls (OwnResChanged,
 * ReqTankCountChanged, ProduceReqTimeChanged, TankFactLvlUpdate) only make sense after it.
 */
namespace UILogic
{
    using System;
    using System.Collections.Generic;
    using Common;
    using Config;
    using Data;
    using Network;
    using UnityEngine;

    /// <summary>
    /// List row for one tank type; the list it belongs to and the refresh of all rows come from the
    /// ProduceTanksUI screen through the overrides below.
    /// </summary>
    public class UITankProduceInfoItem : AutoCenterItem<UITankProduceInfoItem>
    {
        public GameObject NewbieHighlightItem;
        public GameObject NewbieClickItem;
        public GameObject NewbieHighlightProduce;
        public GameObject NewbieClickProduce;
        public UISprite mTankSprite;
        public UISprite mTankBgSprite;
        public UILabel mNameLabel;
        public UILabel mCurCountLabel;
        public UILabel mProduceTimeLabel;
        public UISprite mProduduceTimeGroundSprite;
        public UILabel mReqTankFactoryLevelLabel;
        public UISprite mExpandStateSprite;
        public UISprite mShrinkStateSprite;
        public ReqResGO mReqIronGO;
        public ReqResGO mReqHeavyOilGO;
        public ReqResGO mReqNickelGO;
        public ReqResGO mReqDUGO;
        public ReqResGO mReqTankGO;
        public SliderGO mCountSliderGO;
        public UILabel mHPLabel;
        public UILabel mAttackLabel;
        public UISprite mAttackTypeSprite;
        public UILabel mAttackTypeLabel;
        public UILabel mLoadLabel;
        public UIButton mTankInfoButton;
        public UILabel mSumCountLabel;
        public UILabel mSumProduceTimeLabel;
        public UIButtonEx mProduceButton;
        /// <summary>
        /// Chooses between the two normal factories and the refit factory, which decides the config
        /// table, building level and VIP bonus used everywhere else.
        /// </summary>
        private ETankFactIndex mFactIndex = ETankFactIndex.InitValue;
        private uint mTankID;
        /// <summary>
        /// Time for one unit after building and VIP speed-ups are applied, as computed by
        /// GetProduceSingleTankTime.
        /// </summary>
        private float mSingleReqProduceTime;
        /// <summary>
        /// Largest affordable count, capped by ProduceTankMostCount; zero switches the row into its
        /// disabled, one-unit preview state.
        /// </summary>
        private int mCanProduceCount;
        /// <summary>
        /// Count currently chosen on the slider; this is what OnClickProduce sends.
        /// </summary>
        private int mAskProduceCount;
        private uint mReqTankFactoryLvl;
        /// <summary>
        /// Per-unit costs for iron, heavy oil, nickel and DU, filled by InitReqCondition.
        /// </summary>
        private uint mReqIron;
        private uint mReqHeavyOil;
        private uint mReqNickel;
        private uint mReqDU;
        /// <summary>
        /// Source tank type and per-unit count a refit consumes; only set for the refit factory.
        /// </summary>
        private uint mRefitReqTankID;
        private uint mRefitReqTankCount;

        /// <summary>
        /// Takes the minimum of owned/required over the four resources, then over usable source
        /// tanks for refits, then caps it. Example: iron 1000/100=10, oil 500/100=5, nickel
        /// 800/100=8, DU 300/50=6 gives 5; a refit needing 1 source tank with 3 usable drops it to
        /// 3; a cap of 50 leaves 3.
        /// </summary>
        private void CalculateCanProduceCount()
        {
            ulong iron = Singleton<RoleResData>.Instance.ResData.Iron / ((ulong) this.mReqIron);
            ulong heavyOil = Singleton<RoleResData>.Instance.ResData.HeavyOil / ((ulong) this.mReqHeavyOil);
            ulong nickel = Singleton<RoleResData>.Instance.ResData.Nickel / ((ulong) this.mReqNickel);
            ulong du = Singleton<RoleResData>.Instance.ResData.DU / ((ulong) this.mReqDU);
            if (iron > heavyOil)
            {
                iron = heavyOil;
            }
            if (iron > nickel)
            {
                iron = nickel;
            }
            if (iron > du)
            {
                iron = du;
            }
            if (this.mFactIndex == ETankFactIndex.RefitFact)
            {
                ulong num6 = Singleton<RoleTroopData>.Instance.GetUsableTankCount(this.mRefitReqTankID) / ((ulong) this.mRefitReqTankCount);
                if (iron > num6)
                {
                    iron = num6;
                }
            }
            // Global per-order cap from the formula config, also used as the slider maximum in
            // InitSliderGO.
            uint request = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().ProduceTankMostCount;
            // The value is unsigned, so this branch only catches zero; any positive result is
            // clamped to the cap instead.
            if (iron <= 0L)
            {
                iron = 0L;
            }
            else if (iron > request)
            {
                iron = request;
            }
            this.mCanProduceCount = (int) iron;
            // Resets the chosen count to the new maximum, so every resource or tank change moves
            // the slider back to the full affordable amount.
            this.mAskProduceCount = this.mCanProduceCount;
            this.mCountSliderGO.ModifyCanSummitCount(this.mCanProduceCount);
            this.SetShowReqCondition(this.mCanProduceCount);
        }

        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// InitReqCondition must run first, because SetCanExpandProduceInfo reads
        /// mReqTankFactoryLvl and SetProduceCondition reads the per-unit costs it fills.
        /// </summary>
        public void FillConfigData(ETankFactIndex factoryIndex, uint tankID)
        {
            base.gameObject.SetActive(true);
            this.mFactIndex = factoryIndex;
            this.mTankID = tankID;
            this.InitReqCondition();
            this.SetCanExpandProduceInfo();
            this.SetProduceCondition();
            this.SetOwnTankCount();
            // Keys 1, 4, 2 and 3 pick the icon and name rows used for the iron, heavy oil, nickel
            // and DU slots respectively.
            Dictionary<uint, ResBuildingSumInfo> infoDict = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfoDict();
            this.mReqIronGO.mResIconSprite.spriteName = infoDict[1].resIcon;
            this.mReqHeavyOilGO.mResIconSprite.spriteName = infoDict[4].resIcon;
            this.mReqNickelGO.mResIconSprite.spriteName = infoDict[2].resIcon;
            this.mReqDUGO.mResIconSprite.spriteName = infoDict[3].resIcon;
            this.mReqIronGO.mResNameLabel.text = infoDict[1].resName;
            this.mReqHeavyOilGO.mResNameLabel.text = infoDict[4].resName;
            this.mReqNickelGO.mResNameLabel.text = infoDict[2].resName;
            this.mReqDUGO.mResNameLabel.text = infoDict[3].resName;
            TankAttrInfo info = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID);
            SingleInfo info2 = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            this.mTankSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
            this.mTankSprite.spriteName = info.Icon;
            this.mTankBgSprite.atlas = AllAtlas.Instance.GetAtlas(info.BgIcon);
            this.mTankBgSprite.spriteName = info.BgIcon;
            this.mNameLabel.text = info.Name;
            // The HP, attack and load texts are format strings from the single-text config with
            // the tank's stat inserted.
            this.mHPLabel.text = string.Format(info2.curTankHPVal, info.MaxHp);
            this.mAttackLabel.text = string.Format(info2.curTankAttackVal, info.Atk);
            this.mAttackTypeSprite.spriteName = Singleton<ConfigManager>.Instance.AttackTypeConfig.GetInfo(info.Type).icon;
            this.mAttackTypeLabel.text = Singleton<ConfigManager>.Instance.AttackTypeConfig.GetInfo(info.Type).name;
            this.mLoadLabel.text = string.Format(info2.curTankLoadVal, info.Load);
        }

        protected override List<UITankProduceInfoItem> GetAllItemList()
        {
            return Singleton<UIManager>.Instance.ProduceTanksUI.GetTankProduceItemList();
        }

        /// <summary>
        /// Divides the base time by one plus the factory building's UpgradeValue plus the VIP
        /// bonus. Example: base 600, UpgradeValue 0.2, VIP 0.3 gives 600 / 1.5 = 400. Any index
        /// other than Fact1 or Fact2 takes the refit branch, which uses the refit factory building
        /// and TroopRefPro instead of TroopPro.
        /// </summary>
        private float GetProduceSingleTankTime(uint baseSumTime)
        {
            float produceTime;
            float vIPAttr = (float) Singleton<ConfigManager>.Instance.VIPConfig.GetInfo(Singleton<RoleBaseData>.Instance.VIP).TroopPro;
            if (this.mFactIndex == ETankFactIndex.Fact1)
            {
                produceTime = (float) Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo(EBuildingIndex.TankFact1).UpgradeValue;
            }
            else if (this.mFactIndex == ETankFactIndex.Fact2)
            {
                produceTime = (float) Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo(EBuildingIndex.TankFact2).UpgradeValue;
            }
            else
            {
                produceTime = (float) Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo(EBuildingIndex.RefitFactory).UpgradeValue;
                vIPAttr = (float) Singleton<ConfigManager>.Instance.VIPConfig.GetInfo(Singleton<RoleBaseData>.Instance.VIP).TroopRefPro;
            }
            return (((float) baseSumTime) / ((1f + produceTime) + vIPAttr));
        }

        /// <summary>
        /// Stores the scroll view and table padding before running the base class's check, init,
        /// binding and reset steps.
        /// </summary>
        public override void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
        {
            this.mScrollView = scrollView;
            this.mTablePaddingY = tablePaddingY;
            base.CheckWidgets();
            base.Init();
            base.BindingEvent();
            base.Reset();
        }

        /// <summary>
        /// Connects the tank-info and produce buttons to their click handlers.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mTankInfoButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTankInfo);
            UIEventListenerEx.Get(this.mProduceButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickProduce);
        }

        /// <summary>
        /// Normal factories read TankProduceConfig and hide the extra tank slot; the refit factory
        /// reads TankRefitConfig, shows the slot and labels it with the source tank's name. In both
        /// tables ReqLead feeds the nickel cost and ReqTi the DU cost.
        /// </summary>
        private void InitReqCondition()
        {
            if (this.mFactIndex != ETankFactIndex.RefitFact)
            {
                this.mReqTankGO.gameObject.SetActive(false);
                TankProduceInfo info = Singleton<ConfigManager>.Instance.TankProduceConfig.GetInfo(this.mTankID);
                this.mReqTankFactoryLvl = info.ReqFactLvl;
                this.mSingleReqProduceTime = this.GetProduceSingleTankTime(info.ReqTime);
                this.mReqIron = info.ReqIron;
                this.mReqHeavyOil = info.ReqOil;
                this.mReqNickel = info.ReqLead;
                this.mReqDU = info.ReqTi;
            }
            else
            {
                this.mReqTankGO.gameObject.SetActive(true);
                string icon = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(this.mTankID).Icon;
                this.mReqTankGO.mResIconSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
                this.mReqTankGO.mResIconSprite.spriteName = icon;
                TankRefitInfo info2 = Singleton<ConfigManager>.Instance.TankRefitConfig.GetInfo(this.mTankID);
                this.mReqTankFactoryLvl = info2.ReqFactLvl;
                this.mSingleReqProduceTime = this.GetProduceSingleTankTime(info2.ReqTime);
                this.mReqIron = info2.ReqIron;
                this.mReqHeavyOil = info2.ReqOil;
                this.mReqNickel = info2.ReqLead;
                this.mReqDU = info2.ReqTi;
                this.mRefitReqTankID = info2.RefitTankID;
                this.mRefitReqTankCount = info2.RefitTankCount;
                this.mReqTankGO.mResNameLabel.text = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(this.mRefitReqTankID).Name;
            }
            // Refreshes the per-unit time label once the new time is known.
            this.SetProduceSingleTankTime();
        }

        public override void Init()
        {
            this.InitSliderGO();
        }

        /// <summary>
        /// The slider's range is the same global cap used in CalculateCanProduceCount, and its
        /// callback passes the chosen count into UpdateCountAndReqCondition.
        /// </summary>
        private void InitSliderGO()
        {
            int request = (int) Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().ProduceTankMostCount;
            this.mCountSliderGO.Init(new SliderGO.CountChangedDel(this.UpdateCountAndReqCondition), request);
        }

        /// <summary>
        /// Sends nothing when Global.RoleWaitQueueIsEnough rejects the factory's current queue
        /// length. Otherwise a wait popup is shown until the server answers; normal production
        /// sends the factory index, while the refit message carries only the tank and count.
        /// </summary>
        private void OnClickProduce(GameObject go)
        {
            int tankQueueCount = Singleton<RoleQueuesData>.Instance.GetTankQueueCount(this.mFactIndex);
            if (Global.RoleWaitQueueIsEnough((uint) tankQueueCount))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                if (this.mFactIndex != ETankFactIndex.RefitFact)
                {
                    Singleton<NetworkClient>.Instance.SendMsgTroopsProduce((uint) this.mFactIndex, this.mTankID, (uint) this.mAskProduceCount);
                }
                else
                {
                    Singleton<NetworkClient>.Instance.SendMsgTroopRefit(this.mTankID, (uint) this.mAskProduceCount);
                }
            }
        }

        private void OnClickTankInfo(GameObject go)
        {
            Singleton<UIManager>.Instance.TankInfoUI.ShowTank(this.mTankID, UIType.ProduceTanks);
        }

        /// <summary>
        /// Re-runs the full condition pipeline, which also resets the chosen count to the new
        /// maximum.
        /// </summary>
        public void OwnResChanged()
        {
            this.SetProduceCondition();
        }

        public void PlayExtendAnimation()
        {
            this.mExtendPlayTween.Play(true);
        }

        /// <summary>
        /// Recomputes the per-unit time when bonuses change; passing -1 keeps the current chosen
        /// count and only refreshes the totals.
        /// </summary>
        public void ProduceReqTimeChanged()
        {
            if (this.mFactIndex != ETankFactIndex.RefitFact)
            {
                TankProduceInfo info = Singleton<ConfigManager>.Instance.TankProduceConfig.GetInfo(this.mTankID);
                this.mSingleReqProduceTime = this.GetProduceSingleTankTime(info.ReqTime);
            }
            else
            {
                TankRefitInfo info2 = Singleton<ConfigManager>.Instance.TankRefitConfig.GetInfo(this.mTankID);
                this.mSingleReqProduceTime = this.GetProduceSingleTankTime(info2.ReqTime);
            }
            this.SetProduceSingleTankTime();
            this.UpdateCountAndReqCondition(-1);
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Only refit rows depend on how many source tanks the player owns, so other rows ignore
        /// this change.
        /// </summary>
        public void ReqTankCountChanged()
        {
            if (this.mFactIndex == ETankFactIndex.RefitFact)
            {
                this.SetProduceCondition();
            }
        }

        /// <summary>
        /// When the factory level meets the requirement the row shows its time, the expand and
        /// collapse arrows and is extended; otherwise it shows the required-level text and is
        /// collapsed.
        /// </summary>
        private void SetCanExpandProduceInfo()
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            this.mReqTankFactoryLevelLabel.text = string.Format(info.NeedNLvlTankFact, this.mReqTankFactoryLvl);
            if (this.CanProduce)
            {
                this.mProduduceTimeGroundSprite.gameObject.SetActive(true);
                this.mReqTankFactoryLevelLabel.gameObject.SetActive(false);
                this.mExpandStateSprite.gameObject.SetActive(true);
                this.mShrinkStateSprite.gameObject.SetActive(true);
                this.SetExtendItem(true);
            }
            else
            {
                this.mProduduceTimeGroundSprite.gameObject.SetActive(false);
                this.mReqTankFactoryLevelLabel.gameObject.SetActive(true);
                this.mExpandStateSprite.gameObject.SetActive(false);
                this.mShrinkStateSprite.gameObject.SetActive(false);
                this.SetExtendItem(false);
            }
        }

        /// <summary>
        /// With nothing affordable, the count reads 0, the slider is disabled and the time shows
        /// one unit's duration; otherwise the totals use the full affordable count.
        /// </summary>
        private void SetCanProduce()
        {
            this.mCountSliderGO.SetStartValue(this.mCanProduceCount);
            if (this.mCanProduceCount == 0)
            {
                this.SetProduceWidgetsEnabled(false);
                this.mSumCountLabel.text = "0";
                this.mCountSliderGO.AllEnabled = false;
                this.mSumProduceTimeLabel.text = Global.ToFormatTimeExp((float) this.mSingleReqProduceTime, true);
            }
            else
            {
                this.SetProduceWidgetsEnabled(true);
                this.mSumCountLabel.text = this.mCanProduceCount.ToString();
                this.mCountSliderGO.AllEnabled = true;
                this.mSumProduceTimeLabel.text = Global.ToFormatTimeExp((float) (this.mSingleReqProduceTime * this.mCanProduceCount), true);
            }
        }

        /// <summary>
        /// Every mark starts as "Fork" and the produce widgets start enabled; each requirement met
        /// for one unit flips its mark to "Hook", and any shortfall disables the widgets and
        /// prefixes the owned amount with the NGUI red colour tag. The tank slot is only judged for
        /// refits.
        /// </summary>
        private void SetIsSatisfyConditionProduce()
        {
            this.mReqIronGO.mResIsEnoughSprite.spriteName = "Fork";
            this.mReqHeavyOilGO.mResIsEnoughSprite.spriteName = "Fork";
            this.mReqNickelGO.mResIsEnoughSprite.spriteName = "Fork";
            this.mReqDUGO.mResIsEnoughSprite.spriteName = "Fork";
            this.mReqTankGO.mResIsEnoughSprite.spriteName = "Fork";
            this.SetProduceWidgetsEnabled(true);
            if (Singleton<RoleResData>.Instance.ResData.Iron >= this.mReqIron)
            {
                this.mReqIronGO.mResIsEnoughSprite.spriteName = "Hook";
                this.mReqIronGO.mOwnResLabel.text = Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.Iron);
            }
            else
            {
                this.SetProduceWidgetsEnabled(false);
                this.mReqIronGO.mOwnResLabel.text = "[ff0000]" + Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.Iron);
            }
            if (Singleton<RoleResData>.Instance.ResData.HeavyOil >= this.mReqHeavyOil)
            {
                this.mReqHeavyOilGO.mResIsEnoughSprite.spriteName = "Hook";
                this.mReqHeavyOilGO.mOwnResLabel.text = Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.HeavyOil);
            }
            else
            {
                this.SetProduceWidgetsEnabled(false);
                this.mReqHeavyOilGO.mOwnResLabel.text = "[ff0000]" + Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.HeavyOil);
            }
            if (Singleton<RoleResData>.Instance.ResData.Nickel >= this.mReqNickel)
            {
                this.mReqNickelGO.mResIsEnoughSprite.spriteName = "Hook";
                this.mReqNickelGO.mOwnResLabel.text = Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.Nickel);
            }
            else
            {
                this.SetProduceWidgetsEnabled(false);
                this.mReqNickelGO.mOwnResLabel.text = "[ff0000]" + Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.Nickel);
            }
            if (Singleton<RoleResData>.Instance.ResData.DU >= this.mReqDU)
            {
                this.mReqDUGO.mResIsEnoughSprite.spriteName = "Hook";
                this.mReqDUGO.mOwnResLabel.text = Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.DU);
            }
            else
            {
                this.SetProduceWidgetsEnabled(false);
                this.mReqDUGO.mOwnResLabel.text = "[ff0000]" + Global.ResToDownString(Singleton<RoleResData>.Instance.ResData.DU);
            }
            if (this.mFactIndex == ETankFactIndex.RefitFact)
            {
                uint usableTankCount = Singleton<RoleTroopData>.Instance.GetUsableTankCount(this.mRefitReqTankID);
                if (usableTankCount >= this.mRefitReqTankCount)
                {
                    this.mReqTankGO.mResIsEnoughSprite.spriteName = "Hook";
                    this.mReqTankGO.mOwnResLabel.text = Global.ResToDownString(usableTankCount);
                }
                else
                {
                    this.SetProduceWidgetsEnabled(false);
                    this.mReqTankGO.mOwnResLabel.text = "[ff0000]" + Global.ResToDownString(usableTankCount);
                }
            }
        }

        /// <summary>
        /// Shows how many usable tanks of this row's type the player already has.
        /// </summary>
        public void SetOwnTankCount()
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            this.mCurCountLabel.text = string.Format(info.curTankCount, Singleton<RoleTroopData>.Instance.GetUsableTankCount(this.mTankID));
        }

        /// <summary>
        /// The item toggle may be absent, so it is only changed when present.
        /// </summary>
        public void SetProduceButtonDragEnabled(bool enabled)
        {
            Global.SetWidgetDragEnabled(this.mProduceButton.transform, enabled);
            if (this.mItemToggle != null)
            {
                Global.SetWidgetDragEnabled(this.mItemToggle.transform, enabled);
            }
        }

        /// <summary>
        /// Order matters: marks first, then the maximum (which also resets the chosen count), then
        /// widget state, then labels for the chosen count.
        /// </summary>
        private void SetProduceCondition()
        {
            this.SetIsSatisfyConditionProduce();
            this.CalculateCanProduceCount();
            this.SetCanProduce();
            this.UpdateCountAndReqCondition(-1);
        }

        private void SetProduceSingleTankTime()
        {
            this.mProduceTimeLabel.text = Global.ToFormatTimeExp((float) this.mSingleReqProduceTime, false);
        }

        /// <summary>
        /// Lets the owning screen set the count, moving the slider and storing it as the chosen
        /// count.
        /// </summary>
        public void SetProduceTankCount(int count)
        {
            this.mCountSliderGO.SetStartValue(count);
            this.UpdateCountAndReqCondition(count);
        }

        /// <summary>
        /// Greys the expand and collapse arrows along with disabling the button; while the content
        /// sprite is inactive the collapse arrow is kept invisible with zero alpha.
        /// </summary>
        private void SetProduceWidgetsEnabled(bool flag)
        {
            this.mProduceButton.isEnabled = flag;
            if (flag)
            {
                this.mExpandStateSprite.color = Color.white;
                this.mShrinkStateSprite.color = Color.white;
            }
            else
            {
                this.mExpandStateSprite.color = Color.gray;
                this.mShrinkStateSprite.color = Color.gray;
            }
            if (!BitUnity.GetActiveSelf(this.mContentSprite.gameObject))
            {
                this.mShrinkStateSprite.alpha = 0f;
            }
        }

        protected override void RefreshAllItem()
        {
            Singleton<UIManager>.Instance.ProduceTanksUI.RefreshAllProduceInfoItem();
        }

        /// <summary>
        /// Multiplies each per-unit cost by the count. Example: count 3 with iron 100 gives 300 in
        /// the iron label, and 3 times a 400 per-unit time gives a total of 1200.
        /// </summary>
        private void SetShowReqCondition(int count)
        {
            this.mReqIronGO.mReqResLabel.text = Global.ResToUpString((long) (count * this.mReqIron));
            this.mReqHeavyOilGO.mReqResLabel.text = Global.ResToUpString((long) (count * this.mReqHeavyOil));
            this.mReqNickelGO.mReqResLabel.text = Global.ResToUpString((long) (count * this.mReqNickel));
            this.mReqDUGO.mReqResLabel.text = Global.ResToUpString((long) (count * this.mReqDU));
            if (this.mFactIndex == ETankFactIndex.RefitFact)
            {
                this.mReqTankGO.mReqResLabel.text = Global.ResToUpString((long) (count * this.mRefitReqTankCount));
            }
            this.mSumCountLabel.text = count.ToString();
            this.mSumProduceTimeLabel.text = Global.ToFormatTimeExp((float) (this.mSingleReqProduceTime * count), true);
        }

        /// <summary>
        /// A factory level change can both unlock the row and change the building speed-up, so both
        /// refreshes run.
        /// </summary>
        public void TankFactLvlUpdate()
        {
            this.SetCanExpandProduceInfo();
            this.ProduceReqTimeChanged();
        }

        /// <summary>
        /// An askCount of -1 keeps the stored count; when nothing is affordable the labels show the
        /// cost of a single unit regardless of askCount.
        /// </summary>
        private void UpdateCountAndReqCondition(int askCount = -1)
        {
            if (this.mCanProduceCount != 0)
            {
                if (askCount > -1)
                {
                    this.mAskProduceCount = askCount;
                }
                this.SetShowReqCondition(this.mAskProduceCount);
            }
            else
            {
                this.SetShowReqCondition(1);
            }
        }

        public uint TankID
        {
            get
            {
                return this.mTankID;
            }
        }

        public uint RefitReqTankID
        {
            get
            {
                return this.mRefitReqTankID;
            }
        }

        /// <summary>
        /// Each normal factory checks its own building level; the refit factory accepts whichever
        /// of the two factories is higher. Example: levels 5 and 8 with a requirement of 7 allow
        /// refits. Any other index returns false.
        /// </summary>
        public bool CanProduce
        {
            get
            {
                uint buildLvl = Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.TankFact1);
                uint num2 = Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.TankFact2);
                switch (this.mFactIndex)
                {
                    case ETankFactIndex.Fact1:
                        return (buildLvl >= this.mReqTankFactoryLvl);

                    case ETankFactIndex.Fact2:
                        return (num2 >= this.mReqTankFactoryLvl);

                    case ETankFactIndex.RefitFact:
                        uint num3 = (buildLvl >= num2) ? buildLvl : num2;
                        return (num3 >= this.mReqTankFactoryLvl);
                }
                return false;
            }
        }
    }
}
