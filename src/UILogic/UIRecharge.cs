/*
 * Drives the recharge window, which has three tabs: a purchase list built from recharge config, a
 * row of recharge cards whose claim state comes from server data, and a gift-code exchange box.
 * Init builds the purchase items and the static card text. Show resets the tab, the default
 * selection and the code field each time the window opens. Server replies come in through public
 * methods such as FillCardData, ChangeCardData, AwardSuccess, RechargeSuccess and
 * ExchangeRewardSuccess; several of these hide the wait popup before refreshing widgets. Every
 * change to the shared card list mCardData is followed by ResetCardData, so the main UI's card
 * effect matches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Data;
using Network;
using Config;
using Plugin;

namespace UILogic
{
    public class UIRecharge : UIBase
    {
        public UIButton mCloseButton;
        public UIToggleEx mRechargeToggle;
        public UIToggleEx mCardToggle;
        public UIToggleEx mExchangeToggle;
        public UISprite mRechargeContentSprite;
        public UISprite mCardContentSprite;
        public UISprite mExchangeContentSprite;
        public UIButton mSeeVIPButton;
        public UIButton mRechargeButton;
        public UISprite mGiftBagSprite;
        public UISprite mDescGroundSprite;
        public UISprite mDescPosSprite;
        public UILabel mOwnGoldLabel;
        public UISprite mVIPSprite;
        public UILabel mVIPLvlLabel;
        public UILabel mDescLabel;
        public UILabel mNextVIPLabel;
        public UIGrid mGrid;
        public UIScrollView mScrollView;

        public UILabel CodeLabel;
        public UIInput CodeInput;
        public UIButton ExchangeButton;

        //tips按钮
        public UIButton mTipsButton;

        /// <summary>
        /// Fixed set of card widgets from the scene. FillCardInfo and FillCardData fill them by
        /// position: config entries in dictionary order, server entries in Index order.
        /// </summary>
        public UICardItem[] mCardItemArray;

        /// <summary>
        /// Purchase items in the order FillRechargeInfo added them; this order decides which
        /// MiniIndex each item gets.
        /// </summary>
        List<UIRechargeItem> mRechargeItemList = new List<UIRechargeItem>(5);

        /// <summary>
        /// Server card state, sorted by Index. FillCardData replaces the whole list; ChangeCardData
        /// and AwardSuccess change single entries.
        /// </summary>
        List<RechargeCardData> mCardData = new List<RechargeCardData>();
  
        //充值卡是否有奖励可领取
        private bool IsCardAward = false;
        /// <summary>
        /// Index of the last claimable card found by ResetCardData. When no card is claimable it
        /// keeps its previous value and is passed on together with false.
        /// </summary>
        private uint cardIndex = 0;

        /// <summary>
        /// The cards are scene objects, so each gets the full setup sequence here. Purchase items
        /// instead get it as they are created in AddRechargeItem.
        /// </summary>
        public override void CheckWidgets()
        {
            foreach (var item in mCardItemArray)
            {
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
        }

        public override void Init()
        {
            // Builds the purchase items and the static card text. FillRechargeInfo only adds
            // children, so each further call would append another set of items.
            FillRechargeInfo();
            FillCardInfo();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mSeeVIPButton.gameObject).onClick = OnClickSeeVIP;
            UIEventListenerEx.Get(mRechargeButton.gameObject).onClick = OnClickRecharge;
            UIEventListenerEx.Get(mGiftBagSprite.gameObject).onClick = OnClickGiftBag;
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(ExchangeButton.gameObject).onClick = OnClickExchange;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            // Only the VIP level label follows level changes; the gold and next-level text refresh
            // through FillVIPData.
            Singleton<EventManager>.Instance.AddVIPLvlChanged(SetVIPLvl);
        }

        public override void Show()
        {
            base.Show();
            // Each opening starts on the recharge tab, with the config default item selected, an
            // empty code field and the list scrolled to the top.
            SetSelectTab(true, false, false);
            SetItemSelectedState();
            CodeInput.value = string.Empty;
            CodeLabel.text = string.Empty;
            mScrollView.verticalScrollBar.value = 0;
        }

        void OnClickClose(GameObject go)
        {
            // Closing returns to the main window.
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        void OnClickSeeVIP(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.VIP);
        }

        void OnClickRecharge(GameObject go)
        {
            // With payment off, a config tip is shown instead and no item is read.
            if (AppDefine.OpenPay == true)
            {
                // The selected item's index keys both the config lookup for the RMB price and the
                // platform Pay call. If nothing is selected, the index falls back to 0.
                uint index = GetSelectRechargeIndex();
                var rechargeConfig = Singleton<ConfigManager>.Instance.RechargeConfig;
                var rechargeInfo = rechargeConfig.GetInfo(index);
                Singleton<PlatformProxy>.Instance.Pay(PayItemType.Gold, index, (float)rechargeInfo.RMB);
            }
            else
            {
                var config = Singleton<ConfigManager>.Instance.SingleConfig;
                var info = config.GetInfo();
                FlyTips.ShowSingle(info.CurVersionNotOpenTips);
            }
        }

        void OnClickGiftBag(GameObject go)
        {
        }

        void OnClickTips(GameObject go)
        {
            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.RechargeCardTips);
        }

        void OnClickExchange(GameObject go)
        {
            var text = CodeLabel.text;
            // An empty code shows a tip and sends nothing. Otherwise the wait popup stays up until
            // ExchangeRewardSuccess hides it.
            if (text == string.Empty)
            {
                var config = Singleton<ConfigManager>.Instance.SingleConfig;
                var info = config.GetInfo();
                FlyTips.ShowSingle(info.EmptyExchangeCodeTips);
            }
            else
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGiftsExchange(text);
            }
        }

        public void SetSelectTab(bool recharge, bool card, bool exchange)
        {
            // Each toggle and its content panel get the same flag, so passing exactly one true
            // shows a single tab.
            mRechargeToggle.value = recharge;
            mRechargeContentSprite.gameObject.SetActive(recharge);

            mCardToggle.value = card;
            mCardContentSprite.gameObject.SetActive(card);

            mExchangeToggle.value = exchange;
            mExchangeContentSprite.gameObject.SetActive(exchange);
        }

        void SetItemSelectedState()
        {
            foreach (var item in mRechargeItemList)
            {
                item.SetItemSelectedState();
            }
        }

        private void AddRechargeItem(RechargeInfo info)
        {
            var uiItemPrefabConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig;
            var uiItemPrefabInfo = uiItemPrefabConfig.GetInfo();
            // Each item is a new grid child built from the prefab named in config. It gets the
            // same setup call order used for card widgets, then is filled and given its default
            // selection.
            GameObject go = NGUITools.AddChild(mGrid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.RechargeItem));
            
            UIRechargeItem item = go.GetComponent<UIRechargeItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(info);
            item.SetItemSelectedState();
            // The first-recharge badge starts hidden; SetFirstRechargeDoubleVisible turns it on
            // per item.
            item.SetFirstRechargeVisible(false);
            mRechargeItemList.Add(item);
        }

        private void FillRechargeInfo()
        {
            var rechargeConfig = Singleton<ConfigManager>.Instance.RechargeConfig;
            var dict = rechargeConfig.GetInfoDict();
            // Items are added in the dictionary's enumeration order.
            foreach (var value in dict.Values)
            {
                AddRechargeItem(value);
            }
            //倒序
            List<int> miniList = new List<int>();
            // Items in list order get MiniIndex 8, 7, 6, 5, 4, 3, so the first item gets 8 and the
            // second gets 7. SetFirstRechargeDoubleVisible matches activity ids against these
            // values.
            miniList.Add(8);
            miniList.Add(7);
            miniList.Add(6);
            miniList.Add(5);
            miniList.Add(4);
            miniList.Add(3);
            for (int i = 0; i < mRechargeItemList.Count; ++i )
            {
                mRechargeItemList[i].MiniIndex = miniList[i];
            }
            // Asks the grid to lay out the new children on its next update.
            mGrid.repositionNow = true;
        }

        private uint GetSelectRechargeIndex()
        {
            // Returns the config index of the first selected item in list order.
            foreach (var item in mRechargeItemList)
            {
                if(item.IsSelected())
                {
                    return item.Index;
                }
            }
            // With no item selected, an error is logged and 0 is returned. OnClickRecharge then
            // passes that 0 to the config lookup and to Pay.
            Output.Error("UIRecharge.GetSelectRechargeIndex(), cannot find valid index");
            return 0;
        }

        public void RechargeSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            FlyTips.ShowSingle(info.rechargeSuccess);
        }


#region 充值-充值

        public void FillVIPData()
        {
            // Refreshes the level, gold and next-level text together.
            SetVIPLvl();
            SetOwnGold();
            SetRechargeVIPTips();
        }

        void SetVIPLvl()
        {
            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            mVIPLvlLabel.text = string.Format(info.ownVIPLvl, Singleton<RoleBaseData>.Instance.VIP);
        }

        public void SetOwnGold()
        {
            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            mOwnGoldLabel.text = string.Format(info.ownGoldCount1, Singleton<RoleBaseData>.Instance.Gold);
        }

        public void SetRechargeVIPTips()
        {
            var vipConfig = Singleton<ConfigManager>.Instance.VIPConfig;
            var vipInfo = vipConfig.GetInfo(Singleton<RoleBaseData>.Instance.VIP);
            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            // A RechargeUp of -1 in the current level's VIP config marks the top level. The
            // next-level widgets are hidden and only the top-level text is shown.
            if (vipInfo.RechargeUp == -1)
            {
                mVIPSprite.gameObject.SetActive(false);
                mNextVIPLabel.gameObject.SetActive(false);
                //已经是最高vip
                mDescLabel.text = info.highestVIPLvlTips;
            }
            else
            {
                mVIPSprite.gameObject.SetActive(true);
                mNextVIPLabel.gameObject.SetActive(true);

                //距离下一阶VIP
                uint distance = Convert.ToUInt32(vipInfo.RechargeUp - Singleton<RoleBaseData>.Instance.VipExp);
                mDescLabel.text = string.Format(info.rechargeVIPTips, distance);
                mNextVIPLabel.text = (Singleton<RoleBaseData>.Instance.VIP + 1).ToString();
            }
        }

#endregion


#region 充值卡片
        private void FillCardInfo()
        {
            var rechargeCardConfig = Singleton<ConfigManager>.Instance.RechargeCardConfig;
            var dict = rechargeCardConfig.GetInfoDict();

            //静态配置
            int i = 0;
            // Config entries fill card widgets by position in dictionary order, with the first
            // entry going to slot 0.
            foreach (var value in dict.Values)
            {
                mCardItemArray[i++].FillConfigInfo(value);
            }
        }

        public void FillCardData(List<RechargeCardData> cardDataList)
        {
            // Sorts the caller's list in place by Index and keeps that same list object. Later
            // edits through ChangeCardData and AwardSuccess therefore also change the caller's
            // list.
            cardDataList.Sort((x,y)=>x.Index.CompareTo(y.Index));
            mCardData = cardDataList;
            
            //动态数据
            int j = 0;
            // Sorted entries go to card widgets by position, so widget j shows the entry with the
            // j-th lowest Index.
            foreach (RechargeCardData value in cardDataList)
            {
                mCardItemArray[j++].FillData(value);
            }
            ResetCardData();
        }
        
        /// <summary>
        /// 领取状态改变
        /// </summary>
        public void ResetCardData()
        {
            // Recomputes from scratch. Any claimable card sets the flag, and the last claimable
            // one in list order supplies cardIndex; for indices 1, 2, 3 with cards 1 and 3
            // claimable, the result is true and 3.
            IsCardAward = false;
            for (int i = 0; i < mCardData.Count; i++)
            {
                var info = mCardData[i];
                if (info.CanAward)
                {
                    IsCardAward = true;
                    cardIndex = info.Index;
                }

            }
            // Pushes the result to the main UI's function icon effect.
            Singleton<UIManager>.Instance.MainUI.FuncIconScript.RechargeCardEffectVisible(IsCardAward, cardIndex);
        }

        public void ChangeCardData(RechargeCardData data)
        {
            // Replaces the stored entry with the same Index. If none matches, the list stays
            // unchanged, but the recompute and the widget search below still run.
            for (int i = 0; i < mCardData.Count; i++)
            {
                var info = mCardData[i];
                if (info.Index.Equals(data.Index))
                {
                    mCardData[i] = data;
                    break;
                }
            }
            ResetCardData();
            //这里充值卡数量已知，所以不用改变那么大，稍微改变自己的数据即可
            foreach (var item in mCardItemArray)
            {
                // Widgets are matched by their own Index, not by position. With no match, an error
                // is logged.
                if(data.Index == item.Index)
                {
                    item.FillData(data);
                    return;
                }
            }
            Output.Error(string.Format("UIRecharge.SetCardData(), data.Index={0} is error", data.Index));
        }

        /// <summary>
        /// 领取成功
        /// </summary>
        public void AwardSuccess(uint index)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            // Marks the stored entry unclaimable, recomputes the main UI effect, then disables the
            // award on the card widget with that index.
            for (int i = 0; i < mCardData.Count; i++)
            {
                var info = mCardData[i];
                if (info.Index.Equals(index))
                {
                    mCardData[i].CanAward = false;
                }
            }
            ResetCardData();
            foreach (var item in mCardItemArray)
            {
                if (index == item.Index)
                {
                    item.SetAwardDisEnabled();
                    return;
                }
            }
            Output.Error(string.Format("UIRecharge.AwardSuccess(), index={0} is error", index));
        }
#endregion

        /// <summary>
        /// 首冲显示
        /// </summary>
        /// <param name="act_id"></param>
        /// <param name="visible"></param>
        public void SetFirstRechargeDoubleVisible(uint act_id, bool visible)
        {
            foreach (var item in mRechargeItemList)
            {
                // Compares against the MiniIndex set in FillRechargeInfo, so act_id 8 targets the
                // first item. Every matching item is changed.
                if(item.MiniIndex == act_id)
                {
                    item.SetFirstRechargeVisible(visible);
                }
            }
        }

        public bool AlreadyOpenRecharge()
        {
            var clientFormulaConfig = Singleton<ConfigManager>.Instance.ClientFormulaConfig;
            var clientFormulaInfo = clientFormulaConfig.GetInfo();
            // A config value of 0 shows a tip and returns false; any other value returns true with
            // no tip.
            if (clientFormulaInfo.IsOpenRecharge == 0)
            {
                var config = Singleton<ConfigManager>.Instance.SingleConfig;
                var info = config.GetInfo();
                FlyTips.ShowSingle(info.RechargeUnOpenTips);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 兑换礼包码返回
        /// </summary>
        public void ExchangeRewardSuccess(uint errorCode, string beginTime, string endTime)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            var config = Singleton<ConfigManager>.Instance.SingleConfig;
            var info = config.GetInfo();
            // Code 0 flags the reward for the goods popup and shows the success tip. Code 4 shows
            // a confirm popup with the begin and end times put into the config template. Any other
            // code only hides the wait popup.
            if (errorCode == 0)
            {
                Singleton<PopupManager>.Instance.RewardGoodsPopup.getReward = true;
                FlyTips.ShowSingle(info.ExchangeRewardSuccess);
            }
            else if (errorCode == 4)
            {
                string tips = string.Format(info.NotInDateUseExchangeCodeTips, beginTime, endTime);
                Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(tips);
            }
        }
    }
}
