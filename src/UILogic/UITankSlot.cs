/*
 * Runs the tank slot-machine activity screen. It keeps the single and ten-pull prices and the
 * daily free flag from the server's init info, and on a pull click it shows a wait popup and sends
 * an activity event to ActivityManager. AskSlotSuccess receives the result, hides the wait popup,
 * covers the screen with HighestSprite and starts the reel and triangle animations. SlotOver is
 * the animation's completion callback and resets the rod and shows the reward tip. Hide rebuilds
 * the reel item so the next opening starts from a fresh instance.
 */
namespace UILogic
{
    using System;
    using Common;
    using Config;
    using Logic;
    using UnityEngine;

    public class UITankSlot : UIBase
    {
        public UISprite HighestSprite;
        public UIButton CloseButton;
        public UIButton TipsButton;
        public UILabel DescLabel;
        public UIButton ExchangeRuleButton;
        public UIButton PullRodButton;
        public UIButtonEx TenTimesButton;
        public UILabel TenTimesCostLabel;
        public UIButtonEx LotteryButton;
        public UILabel CostGoldLabel;
        public GameObject SlotViewGO;
        public SlotTriangleGO TriangleGO;
        /// <summary>
        /// Reel instance created from a prefab by FillSlotInfo; replaced on every Init and Hide.
        /// </summary>
        private UITankSlotItem TankSlotItem;
        private uint mOnceSlotPrice;
        private uint mTensSlotPrice;
        /// <summary>
        /// When true, a single pull costs no gold and the cost label shows the free text.
        /// </summary>
        private bool mTodayFree;
        /// <summary>
        /// Kept from AskSlotSuccess so SlotOver can name the reward after the animation ends.
        /// </summary>
        private uint mRewardTankID;
        private uint mRewardTankCount;

        /// <summary>
        /// Only a single pull uses up the free pull. The full-screen sprite is shown before the
        /// animations start so it covers the screen during the spin, and SlotOver is passed as the
        /// triangle scroll's completion callback.
        /// </summary>
        public void AskSlotSuccess(uint tankID, uint tankCount, bool isOnce)
        {
            if (isOnce && this.mTodayFree)
            {
                this.mTodayFree = false;
            }
            this.HighestSprite.gameObject.SetActive(true);
            this.mRewardTankID = tankID;
            this.mRewardTankCount = tankCount;
            this.SetPullRodButtonState(EPullRodState.Down);
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            this.TankSlotItem.LaunchPullRod(tankID);
            this.TriangleGO.BeginScroll(new UserVoidDelegate(this.SlotOver));
            this.SetCostGold();
            this.RefreshHasNewEffect();
        }

        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// Applies the server's daily free flag, returns the rod to its up state and updates the
        /// notice badge.
        /// </summary>
        public void DailyReset(bool free)
        {
            this.mTodayFree = free;
            this.ResetSlotState();
            this.RefreshHasNewEffect();
        }

        /// <summary>
        /// Clears the reference after destroying, so calling this again with no item does nothing.
        /// </summary>
        private void DestroyTankSlotItem()
        {
            if (this.TankSlotItem != null)
            {
                UnityEngine.Object.Destroy(this.TankSlotItem.gameObject);
                this.TankSlotItem = null;
            }
        }

        /// <summary>
        /// Destroys any previous reel, then instantiates the configured prefab under SlotViewGO at
        /// its local origin.
        /// </summary>
        private void FillSlotInfo()
        {
            this.DestroyTankSlotItem();
            UIItemPrefabInfo info = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject gameObject = NGUITools.AddChild(this.SlotViewGO, Common.ResourcesManager.LoadPrefab(info.TankSlotItem));
            this.TankSlotItem = gameObject.GetComponent<UITankSlotItem>();
            this.TankSlotItem.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Rebuilds the reel and resets labels and rod before hiding, so a reopened screen shows no
        /// leftover spin.
        /// </summary>
        public override void Hide()
        {
            this.FillSlotInfo();
            this.SetCostGold();
            this.SetPullRodButtonState(EPullRodState.Up);
            base.Hide();
        }

        public override void Init()
        {
            Adjust.Instance.AdaptiveFullScreenSprite(this.HighestSprite);
            this.FillSlotInfo();
        }

        /// <summary>
        /// The description is the activity's start and end times joined by a dash, followed by the
        /// configured description text.
        /// </summary>
        public void InitUIInfo(ActivityLaBa.InitInfo initInfo)
        {
            this.mOnceSlotPrice = initInfo.price;
            this.mTensSlotPrice = initInfo.ten_time;
            this.mTodayFree = initInfo.free;
            string str = initInfo.bg_time + "-" + initInfo.ed_time;
            string desc = Singleton<ConfigManager>.Instance.SlotFormulaConfig.GetInfo().Desc;
            this.DescLabel.text = str + "\n" + desc;
            this.SetCostGold();
            this.RefreshHasNewEffect();
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickExchangeRule(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Exchange);
        }

        /// <summary>
        /// Clicking the covering sprite skips the spin: it hides the cover and stops both
        /// animations.
        /// </summary>
        private void OnClickFullScreen(GameObject go)
        {
            this.HighestSprite.gameObject.SetActive(false);
            this.TankSlotItem.StopPullRod();
            this.TriangleGO.StopScroll();
        }

        /// <summary>
        /// Both the rod and the single-pull button route here; the free pull bypasses the gold
        /// check, and if neither applies nothing is sent. Event code 1301 is used for the single
        /// pull.
        /// </summary>
        private void OnClickLottery(GameObject go)
        {
            if (this.mTodayFree || Global.GoldEnough(this.mOnceSlotPrice))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<ActivityManager>.Instance.OnClientEvent(14u, 1301u, string.Empty);
            }
        }

        /// <summary>
        /// Ten pulls always require gold; event code 1302 is used here.
        /// </summary>
        private void OnClickTenTimesLottery(GameObject go)
        {
            if (Global.GoldEnough(this.mTensSlotPrice))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<ActivityManager>.Instance.OnClientEvent(14u, 1302u, string.Empty);
            }
        }

        private void OnClickTips(GameObject go)
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.SlotTips);
        }

        /// <summary>
        /// The activity notice effect for id 14 follows the free flag, so it is lit while a free
        /// pull remains.
        /// </summary>
        public void RefreshHasNewEffect()
        {
            Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect(14u, this.mTodayFree);
        }

        public override void RegisterEvent()
        {
        }

        public override void Reset()
        {
        }

        private void ResetSlotState()
        {
            this.SetPullRodButtonState(EPullRodState.Up);
            this.SetCostGold();
        }

        /// <summary>
        /// The ten-pull label always shows its price; the single-pull label shows the free text
        /// while the free pull is unused.
        /// </summary>
        private void SetCostGold()
        {
            this.TenTimesCostLabel.text = this.mTensSlotPrice.ToString();
            if (this.mTodayFree)
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                this.CostGoldLabel.text = info.FreeStr;
            }
            else
            {
                this.CostGoldLabel.text = this.mOnceSlotPrice.ToString();
            }
        }

        private void SetPullRodButtonState(EPullRodState pullRodState)
        {
            if (pullRodState == EPullRodState.Up)
            {
                this.PullRodButton.normalSprite = "RodUp";
            }
            else
            {
                this.PullRodButton.normalSprite = "RodDown";
            }
        }

        /// <summary>
        /// The reward tip is only shown if the slot screen is still open when the animation ends.
        /// </summary>
        private void SlotOver()
        {
            this.HighestSprite.gameObject.SetActive(false);
            this.ResetSlotState();
            if (Singleton<UIManager>.Instance.IsShow(UIType.TankSlot))
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                TankAttrInfo info2 = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(this.mRewardTankID);
                string text = string.Format(info.GetGoodsTips, info2.Name, this.mRewardTankCount);
                FlyTips.ShowSingle(text);
            }
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.HighestSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickFullScreen);
            UIEventListenerEx.Get(this.CloseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
            UIEventListenerEx.Get(this.TipsButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTips);
            UIEventListenerEx.Get(this.ExchangeRuleButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickExchangeRule);
            UIEventListenerEx.Get(this.PullRodButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickLottery);
            UIEventListenerEx.Get(this.LotteryButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickLottery);
            UIEventListenerEx.Get(this.TenTimesButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTenTimesLottery);
        }

        /// <summary>
        /// Hides the covering sprite on open so a spin interrupted earlier cannot leave input
        /// blocked.
        /// </summary>
        public override void Show()
        {
            this.HighestSprite.gameObject.SetActive(false);
            base.Show();
        }

        public enum EPullRodState
        {
            Up = 1,
            Down = 2
        }
    }
}
