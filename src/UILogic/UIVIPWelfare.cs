/*
 * VIP welfare activity screen. InitUIInfo receives the activity's reward groups, rebuilds one
 * UIVIPWelfareItem per group under a grid, and stores whether the player may claim. After a drag,
 * the page object reports the current page; page p corresponds to VIP level p + 1, which drives
 * the page dots, the VIP label and the claim button. The claim button is enabled only when
 * claiming is allowed, the player's VIP is above zero, and the level being checked equals the
 * player's VIP. AwardSuccess and VIP level changes re-run that check. When the show animation
 * completes, the view jumps to the player's level page.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UILogic
{
    public class UIVIPWelfare : UIBase
    {
        public UIButton CloseButton;
        public UILabel ActivityTimeLabel;
        public UIButton TipsButton;
        public UILabel VIPLabel;
        public UIButton RechargeButton;
        public UIButtonEx AwardButton;
        public UIButton LeftArrowButton;
        public UIButton RightArrowButton;

        public UIScrollView ScrollView;
        public UIGrid Grid;
        public PageTurningGO PageGO;
        public UISprite[] PointSprite;
        /// <summary>
        /// Copied from InitInfo.can_reward and cleared by AwardSuccess, so the reward can be
        /// claimed once.
        /// </summary>
        private bool mCanAward;
        private List<UIVIPWelfareItem> mVIPWelfareItemList = new List<UIVIPWelfareItem>();

        public override void CheckWidgets()
        {
            foreach (UISprite sprite in PointSprite)
            {

            }
        }

        public override void Init()
        {
            // PageCallback is registered here, so every finished page drag updates the dots, the
            // VIP label and the claim button together.
            PageGO.BindDragStopped(PageCallback);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(RechargeButton.gameObject).onClick = OnClickRecharge;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
            UIEventListenerEx.Get(LeftArrowButton.gameObject).onClick = OnClickLeftArrow;
            UIEventListenerEx.Get(RightArrowButton.gameObject).onClick = OnClickRightArrow;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            Common.Singleton<EventManager>.Instance.AddVIPLvlChanged(VIPLvlChanged);
        }

        //界面动画Complete回调
        protected override void CompleteShowCallback()
        {
            if (Common.Singleton<Data.RoleBaseData>.Instance.VIP > 0)
            {
                // VIP n lives on page n - 1, so VIP 3 scrolls to page 2; VIP 0 falls to page 0,
                // the first rewarded level.
                int lastRevVIPIndex = System.Convert.ToInt32(Common.Singleton<Data.RoleBaseData>.Instance.VIP - 1);
                PageGO.ScrollSpecialPage(lastRevVIPIndex);
            }
            else
            {
                //第1个有奖励的VIP1的跳转位置
                PageGO.ScrollSpecialPage(0);
            }
        }

        private void OnClickClose(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickTips(GameObject go)
        {
            Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            Common.Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.VIPWelfareTips);
        }

        private void OnClickRecharge(GameObject go)
        {
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.Recharge);
        }

        private void OnClickAward(GameObject go)
        {
            // The wait popup opens before the claim event goes to ActivityManager; AwardSuccess
            // hides it again.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(21u, 3u, string.Empty);
        }

        private void OnClickLeftArrow(GameObject go)
        {
            PageGO.PrePage();
        }

        private void OnClickRightArrow(GameObject go)
        {
            PageGO.NextPage();
        }

        private void AddItem(int reqVIP , List<RewardGoodsInfo> goodsList)
        {
            Config.UIItemPrefabInfo config = Common.Singleton<Config.ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(Grid.gameObject, Common.ResourcesManager.LoadPrefab(config.VIPWelfareItem));
            UIVIPWelfareItem item = go.GetComponent<UIVIPWelfareItem>();
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(reqVIP, goodsList);
            mVIPWelfareItemList.Add(item);
        }

        /// <summary>
        /// Player VIP 0 always disables the button. Otherwise, when a claim is allowed, the button
        /// is enabled only if curVIP equals the player's VIP: a player at VIP 2 viewing the VIP 3
        /// page sees it disabled. When no claim is allowed, the last branch sets it to false.
        /// </summary>
        private void SetAwardEnabled(uint curVIP)
        {
            if(0 == Common.Singleton<Data.RoleBaseData>.Instance.VIP)
            {
                AwardButton.isEnabled = false;
                return;
            }

            if(mCanAward && curVIP == Common.Singleton<Data.RoleBaseData>.Instance.VIP)
            {
                AwardButton.isEnabled = true;
            }
            else if(mCanAward && curVIP != Common.Singleton<Data.RoleBaseData>.Instance.VIP)
            {
                AwardButton.isEnabled = false;
            }
            else
            {
                AwardButton.isEnabled = mCanAward;
            }
        }

        private void DestroyAllItem()
        {
            foreach (UIVIPWelfareItem item in mVIPWelfareItemList)
            {
                Destroy(item.gameObject);
            }

            mVIPWelfareItemList.Clear();
        }

        public void InitUIInfo(Logic.ActivityVipLiBao.InitInfo initInfo)
        {
            // Old items are destroyed only when new rewards arrive; an empty reward array keeps
            // the previous rows.
            if(initInfo.rewards.Length > 0)
            {
                DestroyAllItem();
            }

            mCanAward = initInfo.can_reward;
            ActivityTimeLabel.text = initInfo.bg_time + "-" + initInfo.ed_time;

            // One list is reused for every group and cleared at the start of each loop; the shown
            // row code reads it only during FillData and keeps just its count.
            List<RewardGoodsInfo> goodsList = new List<RewardGoodsInfo>();
            foreach(Logic.ActivityVipLiBao.RewardGroup info in initInfo.rewards)
            {                
                // Each group's goods are added in a fixed order: props, tanks, gold and prestige.
                // Gold and prestige are added only when positive.
                goodsList.Clear();
                foreach (Logic.ActivityVipLiBao.ItemInfo itemInfo in info.reward.items)
                {
                    RewardGoodsInfo rewardItemInfo = Global.GetPropInfo(itemInfo.id, itemInfo.count);
                    goodsList.Add(rewardItemInfo);
                }

                foreach (Logic.ActivityVipLiBao.ItemInfo tankInfo in info.reward.tanks)
                {
                    RewardGoodsInfo rewardItemInfo = Global.GetTankInfo(tankInfo.id, tankInfo.count);
                    goodsList.Add(rewardItemInfo);
                }

                if(info.reward.gold > 0)
                {
                    RewardGoodsInfo rewardItemInfo = Global.GetGoldInfo((uint)info.reward.gold);
                    goodsList.Add(rewardItemInfo);
                }

                if(info.reward.prestige > 0)
                {
                    RewardGoodsInfo rewardItemInfo = Global.GetPrestigeInfo(info.reward.prestige);
                    goodsList.Add(rewardItemInfo);
                }

                AddItem(info.req_vip, goodsList);
            }

            // Asks the NGUI grid to lay out the newly added children on its next update.
            Grid.repositionNow = true;
            SetAwardEnabled(Common.Singleton<Data.RoleBaseData>.Instance.VIP); 
        }

        public void AwardSuccess()
        {
            mCanAward = false;  //只能领一次
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            SetAwardEnabled(Common.Singleton<Data.RoleBaseData>.Instance.VIP);
        }

        public void RefreshIconEffect()
        {
            bool bShowEffect = false;
            // The notice icon effect is on only while a claim is still allowed and the player's
            // VIP is not 0.
            if(mCanAward && Common.Singleton<Data.RoleBaseData>.Instance.VIP != 0)
            {
                bShowEffect = true;
            }

            Common.Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect(21u, bShowEffect);
        }

        //PageGO滑动回调
        private void PageCallback(int curPage)
        {
            SetPage(curPage);

            // Converts the zero-based page to a level: page 0 gives VIP 1 and page 4 gives VIP 5.
            uint curVIP = System.Convert.ToUInt32(curPage + 1);
            SetVIP(curVIP);
            SetAwardEnabled(curVIP);
        }

        //设置VIP等级
        private void SetVIP(uint vipLvl)
        {
            VIPLabel.text = vipLvl.ToString();
        }

        //设置显示小圆点当前页
        private void SetPage(int curPage)
        {
            Config.IconInfo iconInfo = Common.Singleton<Config.ConfigManager>.Instance.IconConfig.GetInfo();
            // Only the dot whose index equals curPage gets the selected sprite; every other dot
            // gets the unselected one.
            for (int index = 0; index < PointSprite.Length; ++index)
            {
                UISprite sprite = PointSprite[index];
                if(curPage == index)
                {
                    sprite.spriteName = iconInfo.SelectPagePoint;
                }
                else
                {
                    sprite.spriteName = iconInfo.UnSelectPagePoint;
                }
            }
        }

        //VIP等级改变
        private void VIPLvlChanged()
        {
            // Checks the button against the player's new level rather than the page in view, then
            // refreshes every row's mask and the notice icon.
            SetAwardEnabled(Common.Singleton<Data.RoleBaseData>.Instance.VIP);

            //禁用领取奖励
            foreach(UIVIPWelfareItem item in mVIPWelfareItemList)
            {
                item.RefreshMaskVisible();
            }

            RefreshIconEffect();
        }
    }
}
