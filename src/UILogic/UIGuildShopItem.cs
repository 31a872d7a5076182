/*
 * Shows one entry of the guild shop and sends its exchange request. FillConfigData reads the prop
 * or gem config row for an index and keeps its price and exchange limit. It fills the icon, name
 * and description from either an item or a tank definition, then redraws the count and donation
 * labels. A click on the exchange button checks the guild join time, the donation held on
 * GuildShopUI and the exchanged count, in that order. Only when all three pass does it show a wait
 * popup and send the buy message that matches the goods type. Callers set the exchanged count from
 * outside through SetExchangedCount(uint) or ExchangeSuccess.
 */
using UnityEngine;
using Common;
using Config;
using Data;
using Network;

namespace UILogic
{
    /// <summary>
    /// 军团商店-物品 组装数据
    /// </summary>
    public class UIGuildShopItem : UIItemBase
    {
        public UISprite                 mIconSprite;                       ///图片
        public UISprite                 mIconGroundSprite;                 ///图片底
        public UILabel                  mNameLabel;                        ///名称
        public UILabel                  mCountLabel;                       ///数量
        public UILabel                  mDescLabel;                        ///描述
        public UILabel                  mReqDonationLabel;                 ///所需捐献
        public UILabel                  mLockTipsLabel;                    ///解锁条件
        public UIButtonEx               mExchangeButton;                   ///兑换按钮

        /// <summary>
        /// Config row index; it is also the id sent in the buy message and stored on GuildShopUI.
        /// </summary>
        private uint mIndex        = 0u;
        /// <summary>
        /// Holds an EGuildShopGoodsType as a uint; every comparison casts it back to the enum.
        /// </summary>
        private uint mType         = 0u;   ///EGuildShopGoodsType
        private uint mReqDonation  = 0u;
        /// <summary>
        /// Limit and current count for ReachExchangeMaxCount: exchanges are blocked once exchanged
        /// &gt;= max, so 3 of 3 is blocked, and a limit of 0 blocks every exchange.
        /// </summary>
        private uint mExchangeMaxCount = 0u;
        private uint mExchangedCount = 0u;

        public uint Index
        {
            get
            {
                return mIndex;
            }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            // The click handler exists only after BindingEvent runs.
            UIEventListenerEx.Get(mExchangeButton.gameObject).onClick       = OnClickExchange;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Each failed check shows its own tip and returns before any popup or message, so nothing
        /// is sent unless all three pass.
        /// </summary>
        private void OnClickExchange(GameObject go)
        {
            if (!Singleton<RoleGuildData>.Instance.SatisfyJoinTimeReq)///加入军团后的24小时CD
            {
                SingleInfo single = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(single.JoinGuildTimeNotEnoughTips);
                return;
            }
            
            if (DonationNotEnough())
            {
                return;
            }

            if (ReachExchangeMaxCount())
            {
                return;
            }

            // The wait popup is shown before the send; this method hides it again only in the
            // unknown-type branch.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);

            NetworkClient client = Singleton<NetworkClient>.Instance;
            if ((EGuildShopGoodsType)mType == EGuildShopGoodsType.Prop)
            {
                client.SendMsgBuyLegionShopItem(mIndex);
                // Records which prop index was requested on GuildShopUI; gems use a separate field
                // below.
                Singleton<UIManager>.Instance.GuildShopUI.CurAskExchangePropIndex = mIndex;
            }
            else if ((EGuildShopGoodsType)mType == EGuildShopGoodsType.Gem)
            {
                client.SendMsgBuyLegionGemItem(mIndex);
                Singleton<UIManager>.Instance.GuildShopUI.CurAskExchangeGemIndex = mIndex;
            }
            else
            {
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                Output.Error(string.Format("UIGuildShopItem.OnClickExchange(), mType={0} is error", mType));
            }  
        }

        /// <summary>
        /// Compares against GuildShopUI.OwnDonation at click time, not a cached value: holding 40
        /// against a price of 50 returns true and shows the tip.
        /// </summary>
        private bool DonationNotEnough()
        {
            if (Singleton<UIManager>.Instance.GuildShopUI.OwnDonation < mReqDonation)
            {
                SingleInfo single = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(single.ExchangeNotEnoughTips);
                return true;
            }
            return false;
        }

        private bool ReachExchangeMaxCount()
        {
            if (mExchangedCount >= mExchangeMaxCount)
            {
                SingleInfo single = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(single.ReachExchangeMaxCountTips);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Must run before the item is clicked, because type, index, price and limit start at zero.
        /// A nonzero ItemID selects item display; otherwise the tank fields are used. Only props
        /// get the unlock check.
        /// </summary>
        public void FillConfigData(EGuildShopGoodsType type, uint index)
        {
            mType           = (uint)type;
            mIndex          = index;

            switch (type)
            {
                case EGuildShopGoodsType.Prop:
                    LegionShopPropInfo propInfo  = Singleton<ConfigManager>.Instance.LegionShopPropConfig.GetInfo(mIndex);
                    mReqDonation                 = propInfo.Price;
                    mExchangeMaxCount            = propInfo.BuyCnt;
                    if (propInfo.ItemID != 0)
                    {
                        SetItemInfo(propInfo.ItemID, propInfo.ItemCnt);
                    }
                    else
                    {
                        SetTankInfo(propInfo.TankID, propInfo.TankCnt);
                    }

                    SetIsUnlock();
                    break;
                case EGuildShopGoodsType.Gem:
                    LegionShopGemInfo gemInfo    = Singleton<ConfigManager>.Instance.LegionShopGemConfig.GetInfo(mIndex);
                    mReqDonation                 = gemInfo.Price;
                    mExchangeMaxCount            = gemInfo.BuyCnt;
                    if (gemInfo.ItemID != 0)
                    {
                        SetItemInfo(gemInfo.ItemID, gemInfo.ItemCnt);
                    }
                    else
                    {
                        SetTankInfo(gemInfo.TankID, gemInfo.TankCnt);
                    }
                    break;
                default:                     
                    // The unknown-type case only logs, but the count and donation labels below are
                    // still redrawn.
                    Output.Error(string.Format("UIGuildShopItem.FillConfigData(), type={0} is error", (uint)type));
                    break;
            }   

            // Runs after price and limit are set, so the labels show the values just loaded.
            SetExchangedCount();
            SetDonationCondition();
        }

        private void SetItemInfo(uint itemID, uint canExchangeCount)
        {
            ItemInfo info                           = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(itemID);
            mIconSprite.atlas                       = AllAtlas.Instance.GetAtlas(info.icon);
            mIconSprite.spriteName                  = info.icon;
            mIconGroundSprite.atlas                 = AllAtlas.Instance.GetAtlas(info.iconbg);
            mIconGroundSprite.spriteName            = info.iconbg;
            // The reward amount is appended to the name, e.g. a count of 5 gives "Name x5".
            mNameLabel.text                         = info.Name + " x" + canExchangeCount;
            mDescLabel.text                         = info.description;
        }

        private void SetTankInfo(uint tankID, uint canExchangeCount)
        {
            TankAttrInfo info                       = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID);
            mIconSprite.atlas                       = AllAtlas.Instance.GetAtlas(info.Icon);
            mIconSprite.spriteName                  = info.Icon;
            IconInfo icon                           = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            mIconGroundSprite.atlas                 = AllAtlas.Instance.GetAtlas(info.BgIcon);
            mIconGroundSprite.spriteName            = info.BgIcon;
            mNameLabel.text                         = info.Name + " x" + canExchangeCount;
            mDescLabel.text                         = info.Desc;
        }

        /// <summary>
        /// Redraws "(exchanged/max)" from the fields, e.g. "(2/5)".
        /// </summary>
        private void SetExchangedCount()
        {
            mCountLabel.text = string.Format("({0}/{1})", mExchangedCount, mExchangeMaxCount);
        }

        /// <summary>
        /// Stores a count supplied from outside, then redraws the label.
        /// </summary>
        public void SetExchangedCount(uint exchangedCount)
        {
            mExchangedCount = exchangedCount;
            SetExchangedCount();
        }

        /// <summary>
        /// Adds one after a successful exchange without checking the limit; the limit is enforced
        /// only on click.
        /// </summary>
        public void ExchangeSuccess()
        {
            ++mExchangedCount;
            SetExchangedCount();
        }

        /// <summary>
        /// Reads the current OwnDonation on every call and prefixes NGUI's red colour code when it
        /// is short. Holding 30 against a price of 50 shows "[ff0000]50"; otherwise the label shows
        /// just "50".
        /// </summary>
        public void SetDonationCondition()
        {
            string colorStr = string.Empty;
            if (Singleton<UIManager>.Instance.GuildShopUI.OwnDonation < mReqDonation)
            {
                colorStr = "[ff0000]";
            }
            mReqDonationLabel.text = colorStr + mReqDonation;
        }

        /// <summary>
        /// The level comes from the prop config for mIndex and the tip text is always formatted,
        /// but visibility changes only for props. With ArmyLvl 3 and a requirement of 5, the
        /// description is hidden, the lock tip is shown and the button is disabled.
        /// </summary>
        public void SetIsUnlock()
        {
            SingleInfo single           = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            uint reqLvl                 = Singleton<ConfigManager>.Instance.LegionShopPropConfig.GetInfo(mIndex).ReqLegionLvl;
            mLockTipsLabel.text         = string.Format(single.GuildUnlockTips, reqLvl);
            if (mType == (uint)EGuildShopGoodsType.Prop)
            {
                bool isUnlock           = Singleton<RoleBaseData>.Instance.ArmyLvl >= reqLvl;
                mDescLabel.gameObject.SetActive(isUnlock);
                mLockTipsLabel.gameObject.SetActive(!isUnlock);
                mExchangeButton.isEnabled = isUnlock;
            }         
        }
    }
}
