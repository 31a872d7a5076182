/*
 * Drives the Kafka treasure activity panel, which has an explore tab for paid or free draws and a
 * ranking tab. Init builds the explore items and material slots from KafkaPartConfig and sets the
 * cost labels; InitUIInfo then applies the activity state, free-draw flag and times. Button
 * handlers show a Wait popup and send client events through ActivityManager. The public
 * ExploreSuccess, AskRankingListSuccess and AwardSuccess methods hide that popup and apply the
 * results. mCanAskRankingList makes the ranking tab fetch only after Show or after a draw.
 */
namespace UILogic
{
    using Config;
    using Logic;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIKafkaTreasure : UIBase
    {
        public UIButton CloseButton;
        public UIToggleEx ExploreToggle;
        public UIToggleEx RankingToggle;
        public UISprite ExploreContentSprite;
        public UISprite RankingContentSprite;
        public UIButton ExploreTipsButton;
        public UILabel ActivityTimeLabel;
        public UILabel AwardTimeLabel;
        public UILabel OnceCostLabel;
        public UIButtonEx OnceExploreButton;
        public UILabel MysteryExploreLabel;
        public UILabel FreeExploreLabel;
        public UILabel TenTimesCostLabel;
        public UILabel TenTimesRealCostLabel;
        public UIButtonEx TenTimesExploreButton;
        public UIGrid ExploreGrid;
        public UIKafkaExploreItem[] MaterialArray;
        public UIButton RankingTipsButton;
        public UILabel OwnGoodsLabel;
        public UILabel GoodsDescLabel;
        public UIScrollView RankingScrollView;
        public UIGrid RankingGrid;
        public UIButtonEx AwardButton;
        /// <summary>
        /// Activity state set by InitUIInfo. Value 1 enables the draw buttons, and value 2 lets
        /// FillRankingData enable the award button when the player is ranked.
        /// </summary>
        private int mActivityState;
        /// <summary>
        /// True while a free single draw is available. It swaps the draw labels, skips the gold
        /// check and drives the notice effect.
        /// </summary>
        private bool mCanFreeLottery;
        /// <summary>
        /// Set on Show and after each draw and cleared when a list arrives, so opening the ranking
        /// tab fetches only when the list may be out of date.
        /// </summary>
        private bool mCanAskRankingList;
        /// <summary>
        /// Records which draw was last sent, true for single and false for ten; ExploreSuccess
        /// clears the free draw only after a single one.
        /// </summary>
        private bool mAskOnceExplore;
        private List<UIKafkaExploreItem> mExploreItemList = new List<UIKafkaExploreItem>();
        /// <summary>
        /// Ranking rows created by AddRankingItem; DestroyRankingItem destroys them together before
        /// each refill.
        /// </summary>
        private List<UIKafkaRankingItem> mRankingItemList = new List<UIKafkaRankingItem>();

        public UIKafkaTreasure()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.CloseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
            UIEventListenerEx.Get(this.ExploreTipsButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickExploreTips);
            UIEventListenerEx.Get(this.OnceExploreButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOnceExplore);
            UIEventListenerEx.Get(this.TenTimesExploreButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTenTimesExplore);
            UIEventListenerEx.Get(this.RankingTipsButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickRankingTips);
            UIEventListenerEx.Get(this.AwardButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAward);
            // Only the ranking tab has a click handler, and it triggers the ranking fetch.
            UIEventListenerEx.Get(this.RankingToggle.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickRankingTab);
        }

        public void AskRankingListSuccess(List<ActivityKaFuKa.RankParam> rankingList)
        {
            this.mCanAskRankingList = false;
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            // An empty list leaves the old rows in place. The flag is cleared either way, so the
            // tab does not ask again until the next draw or Show.
            if (rankingList.Count > 0)
            {
                this.DestroyRankingItem();
                this.FillRankingData(rankingList);
            }
        }

        public void AwardSuccess()
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            this.AwardButton.isEnabled = false;
        }

        public override void CheckWidgets()
        {
            // The material slots come from MaterialArray rather than being spawned, so they go
            // through the same lifecycle order that AddRankingItem applies to new rows.
            foreach (UIKafkaExploreItem item in this.MaterialArray)
            {
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
        }

        private void DestroyRankingItem()
        {
            using (List<UIKafkaRankingItem>.Enumerator enumerator = this.mRankingItemList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    UIKafkaRankingItem current = enumerator.Current;
                    // Unity's Destroy removes the objects at the end of the frame; the list is
                    // cleared right after so it holds no destroyed rows.
                    UnityEngine.Object.Destroy(current.gameObject);
                }
            }
            this.mRankingItemList.Clear();
        }

        public void ExploreSuccess(uint goodsSum, ActivityKaFuKa.DrawBackParam[] rewardArray)
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            this.mCanAskRankingList = true;
            // Only a single draw can use up the free draw; a ten-draw leaves the free state
            // unchanged.
            if (this.mAskOnceExplore)
            {
                this.mCanFreeLottery = false;
                this.SetExploreButtonText();
            }
            // The passed total replaces the label rather than being added to it.
            this.OwnGoodsLabel.text = goodsSum.ToString();
            Common.Singleton<PopupManager>.Instance.KafkaPartPopup.ShowExploreReward(rewardArray);
            // Updates the activity notice effect with the possibly changed free-draw flag.
            this.RefreshHasNewEffect();
        }

        /// <summary>
        /// Expects the parts in group order, with consecutive group numbers starting at 0, since
        /// groupIndex only steps by one. Each group below MaterialBeginGroup becomes one explore
        /// item, flushed when the next group starts. Each part from that group on becomes one
        /// material. E.g. with begin group 2 and groups 0,0,1,2,3, items [0,0] and [1] are created
        /// and the materials are [2,3].
        /// </summary>
        private void FillExploreInfo()
        {
            Dictionary<uint, KafkaPartInfo> dictionary = Common.Singleton<Config.ConfigManager>.Instance.KafkaPartConfig.GetInfoDict();
            uint materialBeginGroup = Common.Singleton<Config.ConfigManager>.Instance.KafkaFormulaConfig.GetInfo().MaterialBeginGroup;
            uint groupIndex = 0;
            List<KafkaPartInfo> partList = new List<KafkaPartInfo>();
            using (Dictionary<uint, KafkaPartInfo>.ValueCollection.Enumerator enumerator = dictionary.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Config.KafkaPartInfo current = enumerator.Current;
                    if (current.Group <= materialBeginGroup)
                    {
                        if (groupIndex == current.Group)
                        {
                            partList.Add(current);
                        }
                        else
                        {
                            groupIndex += 1;
                            // AddExploreItem copies the parts into the item, so clearing and
                            // reusing partList right after does not affect it.
                            this.AddExploreItem(partList);
                            partList.Clear();
                            partList.Add(current);
                        }
                    }
                    if (current.Group == materialBeginGroup)
                    {
                        // Takes back the part just gathered for the group equal to
                        // MaterialBeginGroup, so it never becomes an explore item and the part is
                        // added once as a material below.
                        partList.RemoveAt(partList.Count - 1);
                    }
                    if (current.Group >= materialBeginGroup)
                    {
                        partList.Add(current);
                    }
                }
            }
            // Everything left in partList is material, placed in order one per slot, so
            // MaterialArray needs at least as many slots as there are material parts.
            this.FillMaterialInfo(partList);
            partList.Clear();
            // Asks the grid to lay out the newly added explore items.
            this.ExploreGrid.repositionNow = true;
        }

        private void FillMaterialInfo(List<KafkaPartInfo> partList)
        {
            for (int i = 0; i < partList.Count; i++)
            {
                UIKafkaExploreItem item = this.MaterialArray[i];
                Config.KafkaPartInfo info = partList[i];
                item.FillConfigInfo(info);
            }
        }

        private void FillRankingData(List<ActivityKaFuKa.RankParam> rankingList)
        {
            // Sorts by score, highest first, so index i gets rank i + 1; e.g. scores 50, 90, 70
            // give rank 1 to 90, 2 to 70 and 3 to 50.
            rankingList.Sort((x, y) => y.score.CompareTo(x.score));
            bool flag = false;
            for (int i = 0; i < rankingList.Count; i++)
            {
                ActivityKaFuKa.RankParam param = rankingList[i];
                this.AddRankingItem(false, i + 1, param);
                if (param.role_id == Common.Singleton<Data.RoleBaseData>.Instance.ID)
                {
                    flag = true;
                    // The player's entry also gets a second, highlighted row. Naming it "000"
                    // places it ahead of the "001"-style rank names when the grid orders by name.
                    UIKafkaRankingItem item = this.AddRankingItem(true, i + 1, param);
                    item.name = "000";
                }
            }
            this.RankingGrid.repositionNow = true;
            // Award is offered only when the player appears in the list and the activity state is
            // 2.
            if (flag && (this.mActivityState == 2))
            {
                this.AwardButton.isEnabled = true;
            }
            else
            {
                this.AwardButton.isEnabled = false;
            }
        }

        public override void Hide()
        {
            // Switches back to the explore tab before hiding so the panel reopens on it.
            this.SelectTab(EKafkaTab.Explore);
            base.Hide();
        }

        public override void Init()
        {
            this.InitExploreInfo();
            this.InitRankingInfo();
        }

        public void InitUIInfo(ActivityKaFuKa.InitInfo initInfo)
        {
            this.mActivityState = initInfo.state;
            this.mCanFreeLottery = initInfo.can_free;
            // The activity time runs from bg_time to rd_time and the award time from rd_time to
            // ed_time, each joined with a hyphen.
            this.ActivityTimeLabel.text = initInfo.bg_time + "-" + initInfo.rd_time;
            this.AwardTimeLabel.text = initInfo.rd_time + "-" + initInfo.ed_time;
            this.OwnGoodsLabel.text = initInfo.score.ToString();
            this.SetExploreButtonText();
            this.SetExploreButtonState();
            this.RefreshHasNewEffect();
        }

        private void InitExploreInfo()
        {
            KafkaFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.KafkaFormulaConfig.GetInfo();
            this.OnceCostLabel.text = info.LotteryOnceCostGold.ToString();
            // The ten-draw list label shows ten times the single price, e.g. 20 gives 200, next to
            // the configured LotteryTenCostGold.
            this.TenTimesCostLabel.text = (info.LotteryOnceCostGold * 10).ToString();
            this.TenTimesRealCostLabel.text = info.LotteryTenCostGold.ToString();
            this.FillExploreInfo();
        }

        private void InitRankingInfo()
        {
            Config.KafkaFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.KafkaFormulaConfig.GetInfo();
            this.GoodsDescLabel.text = info.RankingReqGoodsCount.ToString();
            // The award button stays disabled until FillRankingData finds the player while the
            // state is 2, or until SetAwardButtonState enables it.
            this.AwardButton.isEnabled = false;
        }

        private void OnClickAward(GameObject go)
        {
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            // AwardSuccess hides this Wait popup and disables the award button.
            Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(18u, 1804u, string.Empty);
        }

        private void OnClickClose(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickExploreTips(GameObject go)
        {
            KafkaFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.KafkaFormulaConfig.GetInfo();
            Common.Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.ExploreTips);
        }

        private void OnClickOnceExplore(GameObject go)
        {
            // A free draw skips the gold check; otherwise GoldEnough must pass for
            // LotteryOnceCostGold or nothing is sent.
            if (!this.mCanFreeLottery)
            {
                KafkaFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.KafkaFormulaConfig.GetInfo();
                if (!Global.GoldEnough(info.LotteryOnceCostGold))
                {
                    return;
                }
            }
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            // Set before sending so ExploreSuccess knows this single draw may have used the free
            // one.
            this.mAskOnceExplore = true;
            Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(18u, 1801u, string.Empty);
        }

        private void OnClickRankingTab(GameObject go)
        {
            // Scrolls back to 0 on every tab click, even when no fetch is made.
            this.RankingScrollView.verticalScrollBar.value = 0f;
            if (this.mCanAskRankingList)
            {
                Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(18u, 1803u, string.Empty);
            }
        }

        private void OnClickRankingTips(GameObject go)
        {
            KafkaFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.KafkaFormulaConfig.GetInfo();
            Common.Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.RankingTips);
        }

        private void OnClickTenTimesExplore(GameObject go)
        {
            KafkaFormulaInfo info = Common.Singleton<Config.ConfigManager>.Instance.KafkaFormulaConfig.GetInfo();
            // The ten-draw has no free path and always needs LotteryTenCostGold.
            if (Global.GoldEnough(info.LotteryTenCostGold))
            {
                Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                this.mAskOnceExplore = false;
                Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(18u, 1802u, string.Empty);
            }
        }

        public override void RegisterEvent()
        {
        }

        public override void Reset()
        {
        }

        private void SelectTab(EKafkaTab tab)
        {
            switch (tab)
            {
                case EKafkaTab.Explore:
                    this.SetTabSelectedState(true, false);
                    break;

                case EKafkaTab.Ranking:
                    this.SetTabSelectedState(false, true);
                    break;

                default:
                    break;
            }
        }

        public override void Show()
        {
            // Allows a ranking fetch again, so each opening gets a fresh list on the first ranking
            // tab click.
            this.mCanAskRankingList = true;
            base.Show();
        }

        public void SetAwardButtonState(bool enabled)
        {
            this.AwardButton.isEnabled = enabled;
        }

        private void SetExploreButtonState()
        {
            // Both draw buttons are enabled only while the state is 1.
            bool flag = this.mActivityState == 1;
            this.OnceExploreButton.isEnabled = flag;
            this.TenTimesExploreButton.isEnabled = flag;
        }

        private void SetExploreButtonText()
        {
            // Exactly one of the two labels is visible, chosen by the free-draw flag.
            this.MysteryExploreLabel.gameObject.SetActive(!this.mCanFreeLottery);
            this.FreeExploreLabel.gameObject.SetActive(this.mCanFreeLottery);
        }

        private void SetTabSelectedState(bool explore, bool ranking)
        {
            this.ExploreToggle.value = explore;
            this.ExploreContentSprite.gameObject.SetActive(explore);
            this.RankingToggle.value = ranking;
            this.RankingContentSprite.gameObject.SetActive(ranking);
        }

        private void RefreshHasNewEffect()
        {
            // Passes the free-draw flag to the notice panel's effect under id 18, the same id used
            // by this panel's client events.
            Common.Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect(18u, this.mCanFreeLottery);
        }

        /// <summary>
        /// Spawns a prefab instance under RankingGrid, runs the item lifecycle in order, fills it
        /// and tracks it for DestroyRankingItem.
        /// </summary>
        private UIKafkaRankingItem AddRankingItem(bool isOneself, int ranking, ActivityKaFuKa.RankParam rankingInfo)
        {
            UIItemPrefabInfo info = Common.Singleton<Config.ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(this.RankingGrid.gameObject, Common.ResourcesManager.LoadPrefab(info.KafkaRankingItem));
            UIKafkaRankingItem component = go.GetComponent<UIKafkaRankingItem>();
            component.CheckWidgets();
            component.Init();
            component.BindingEvent();
            component.Reset();
            component.FillData(isOneself, ranking, rankingInfo);
            // A "d3" name such as "007" for rank 7 keeps rows in rank order when sorted by name.
            component.name = ranking.ToString("d3");
            this.mRankingItemList.Add(component);
            return component;
        }

        /// <summary>
        /// Spawns an explore item under ExploreGrid and fills it with one group's parts;
        /// FillExploreInfo repositions the grid once after all items are added.
        /// </summary>
        private void AddExploreItem(List<Config.KafkaPartInfo> partList)
        {
            UIItemPrefabInfo info = Common.Singleton<Config.ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(this.ExploreGrid.gameObject, Common.ResourcesManager.LoadPrefab(info.KafkaExploreItem));
            UIKafkaExploreItem component = go.GetComponent<UIKafkaExploreItem>();
            component.CheckWidgets();
            component.Init();
            component.BindingEvent();
            component.Reset();
            component.FillConfigInfo(partList);
            this.mExploreItemList.Add(component);
        }

        private enum EKafkaTab
        {
            Explore = 1,
            Ranking = 2
        }
    }
}
