/*
 * Shows one notice in a panel and lets the player claim its attached reward. ShowNotice opens the
 * panel, records the notice index, fills the title and time from the notice's base data, and lays
 * out the reward slots. Clicking the award button opens a wait popup and sends the stored index to
 * the server. GetNoticeRewardSuccess closes that popup and disables the button. Because mIndex is
 * set only in ShowNotice, ShowNotice must run before the award button is clicked.
 */
using Common;
using Data;
using Network;
using UnityEngine;

namespace UILogic
{
    public class UINotice : UIBase
    {
        public UIButton CloseButton;
        public UILabel TitleLabel;
        public UILabel TimeLabel;
        public Transform DescDragTF;
        public UILabel DescLabel;
        public UIScrollView DescScrollView;
        public Transform RewardDescDragTF;
        public UILabel RewardDescLabel;
        public UIScrollView RewardDescScrollView;
        public UIButtonEx AwardButton;
        public SingleGoodsGO[] RewardArray;

        /// <summary>
        /// Index of the notice on screen; set by ShowNotice and sent with the reward request.
        /// </summary>
        private ulong mIndex;

        public override void CheckWidgets()
        {
            foreach (SingleGoodsGO goodsGO in RewardArray)
            {
            }
        }

        public override void Init() { }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset() { }

        public override void RegisterEvent() { }

        /// <summary>
        /// Moves both scroll bars back to the start each time the panel finishes showing, so a new
        /// notice does not open at the previous notice's scroll position.
        /// </summary>
        protected override void CompleteShowCallback() //显示加载
        {
            DescScrollView.verticalScrollBar.value = 0.0f;
            RewardDescScrollView.verticalScrollBar.value = 0.0f;
        }

        private void OnClickClose(GameObject go)
        {
            // Closing does not just hide this panel; it switches back to the activity notice
            // screen.
            Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickAward(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgGetNoticeReward(mIndex);
        }

        public void ShowNotice(NoticeData data)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Notce);
            // Saved so that OnClickAward can request the reward for this notice later.
            mIndex = data.Index;

            NoticeBaseData baseData = Singleton<RoleNoticeData>.Instance.GetNoticeBaseData(data.Index);
            TitleLabel.text = baseData.Title;
            TimeLabel.text = baseData.Time;

            // Both labels get the same text because SetRewardInfoVisible shows only one of the two
            // scroll areas, depending on whether the notice has rewards.
            DescLabel.text = data.Content;
            RewardDescLabel.text = data.Content;

            // A notice whose reward was already claimed opens with the button disabled.
            SetAwardButtonState(data.AlreadyAward);

            SetRewardInfo(data);
        }

        private void SetRewardInfo(NoticeData data)
        {
            System.Collections.Generic.List<BaseGoods> goodsList = data.GetGoodsRewardList();
            System.Collections.Generic.List<BaseGoods> tankList = data.GetTankRewardList();
            // Merges the gold, the goods and the tanks into one display list; the two zeros are
            // passed as they stand.
            System.Collections.Generic.List<RewardGoodsInfo> rewardList = Global.MakeRewardList(data.Gold, 0, 0, goodsList, tankList);
            if (rewardList.Count > 0)
            {
                SetRewardInfoVisible(true);
                int i = 0;
                foreach (RewardGoodsInfo info in rewardList)
                {
                    // Rewards fill the slots in list order, starting from slot 0.
                    RewardArray[i++].InitGoods(info.GoodsType, info.ID, info.Count);
                }

                // Slots after the last reward are hidden. For example, with 2 rewards and 4 slots,
                // slots 2 and 3 are switched off.
                for (int j = i; j < RewardArray.Length; ++j)
                {
                    SingleGoodsGO goodsGO = RewardArray[j];
                    goodsGO.gameObject.SetActive(false);
                }
            }
            else
            {
                SetRewardInfoVisible(false);
            }
        }

        /// <summary>
        /// Switches between the plain description area and the description area with rewards;
        /// exactly one of the two is active after the call.
        /// </summary>
        private void SetRewardInfoVisible(bool visible)
        {
            DescDragTF.gameObject.SetActive(!visible);
            RewardDescDragTF.gameObject.SetActive(visible);
        }

        private void SetAwardButtonState(bool alreadyAward)
        {
            AwardButton.isEnabled = !alreadyAward;
        }

        /// <summary>
        /// Closes the wait popup opened by OnClickAward and disables the button, so the claimed
        /// state shows without reopening the notice.
        /// </summary>
        public void GetNoticeRewardSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            SetAwardButtonState(true);
        }
    }
}
