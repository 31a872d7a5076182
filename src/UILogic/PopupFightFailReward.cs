/*
 * Defeat popup with a reward list. It fills a fixed set of award slots, shows loss statistics, and
 * offers a repair shortcut, a one-key amethyst repair and close, each ending, as in
 * PopupFightFail, with FightEndChangeSceneAndUI. Show plays the popup-in animation and delays
 * RefreshUI until the clip has run.
 */
using Config;
using Common;
using Data;
using ProtoObject;

using System;
using System.Collections.Generic;
using Network;
using NetMsg;

namespace UILogic
{
    public class PopupFightFailReward : PopupBase
    {
        // 每行显示的装备个数
        private const int cPerLineRewardMaxCount = 2;
        // 显示行数
        private const int cItemLine = 2;

        public UIButton mCloseButton;
        public UIButton mRepairButton;
        public UIButton mOneKeyRepairButton;
        public UISprite mShowButtonSprite;

        public UIAwardItem[] mAwardItemArray;

        public UILabel mOurTankCountLabel;
        public UILabel mEnemyTankCountLabel;

        public UILabel mOurTankLossLabel;
        public UILabel mEnemyTankLossLabel;

        public UISprite mLeftWingSprite;
        public UISprite mRightWingSprite;

        public override void CheckWidgets()
        {
            // Every award slot gets its full lifecycle here, CheckWidgets, Init, BindingEvent then
            // Reset, so the slots are ready before FillData fills them.
            foreach (UIAwardItem awardItem in mAwardItemArray)
            {
                awardItem.CheckWidgets();
                awardItem.Init();
                awardItem.BindingEvent();
                awardItem.Reset();
            }
        }

        public override void Init()
        {
            mLeftWingSprite.atlas = AllAtlas.Instance.GetGrayAtlas(mLeftWingSprite.spriteName);
            mRightWingSprite.atlas = AllAtlas.Instance.GetGrayAtlas(mRightWingSprite.spriteName);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mRepairButton.gameObject).onClick = OnClickRepair;
            UIEventListenerEx.Get(mOneKeyRepairButton.gameObject).onClick = OnClickmOneKeyRepair;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            // Unlike PopupFightFail and PopupFightVictory, Show does not call base.Show. It
            // activates the panel itself and plays cPopupInAniName, then a timer calls RefreshUI
            // with a delay of the clip's length plus 0.1.
            SetPanelActive(true);
            UnityEngine.AnimationClip clip = PlayAnimation(cPopupInAniName);
            // 延时 调用RefreshUI函数
            TimerManager.Instance.CreateTimer(RefreshUI, clip.length + 0.1f, 0);

            FlyTips.ShowRoleLvlUp();

            SoundManager.Instance.StopFightingRandomVoice();
            SoundManager.Instance.StopBKMusic();
            SoundManager.Instance.PlayFightLose();
        }

        public override void Hide()
        {
            gameObject.SetActive(false);
            base.Hide();

            SoundManager.Instance.StopFightLose();
        }

        private void OnClickClose(UnityEngine.GameObject go)
        {
            ClosePopup();
        }

        private void OnClickRepair(UnityEngine.GameObject go)
        {
            Hide();
            Global.FightEndChangeSceneAndUI(UIManager.Instance.EmbattleUI.ShowRepairTankInFightEnd);
        }

        private void OnClickmOneKeyRepair(UnityEngine.GameObject go)
        {
            // Leaves the popup open; PopupComfirmRepair hides the confirm popup, requests the
            // amethyst repair and then closes this popup.
            UIManager.Instance.EmbattleUI.OneKeyRepairAllTank(PopupComfirmRepair);
        }

        private void PopupComfirmRepair(UnityEngine.GameObject go)
        {
            PopupManager.Instance.TwoButtonPopup.gameObject.SetActive(false);
            UIManager.Instance.EmbattleUI.AskRepairAllTank(RepairType.Amethyst);
            ClosePopup();
        }

        private void ClosePopup()
        {
            Hide();
            Global.FightEndChangeSceneAndUI();
        }

        public void SetRepairButtonVisible(bool flag)
        {
            // The flag controls only mShowButtonSprite's object; the repair buttons themselves are
            // not touched here.
            mShowButtonSprite.gameObject.SetActive(flag);
        }

        public void FillData(System.Collections.Generic.List<FightRewardGoods> fightRewardList)
        {
            // Rewards fill slots in list order and every later slot is deactivated, e.g. 3 rewards
            // and 6 slots leave slots 3-5 hidden. A list longer than mAwardItemArray makes the
            // indexing throw, and slots used here are not reactivated by this method.
            int index = 0;
            foreach (FightRewardGoods rewardGoods in fightRewardList)
            {
                UIAwardItem awardItem = mAwardItemArray[index++];
                awardItem.FillAwardData(rewardGoods);
            }

            for (int count = index; count < mAwardItemArray.Length; ++count)
            {
                UIAwardItem awardItem = mAwardItemArray[count];
                awardItem.gameObject.SetActive(false);
            }
        }

        // 战斗后显示tips
        public void SetLossInfo(float ourTankCount, float enemyTankCount, float ourTankLoss, float enemyTankLoss)
        {
            mOurTankCountLabel.text = System.String.Empty + ourTankCount;
            mEnemyTankCountLabel.text = System.String.Empty + enemyTankCount;

            // Each loss percentage is rounded up, e.g. 1 lost of 3 gives 33.3, shown as 34%.
            uint ourTankLossPercent = (uint)System.Math.Ceiling(ourTankLoss / ourTankCount * 100);
            mOurTankLossLabel.text = System.String.Format("{0}%", ourTankLossPercent);

            uint enemyTankLossPercent = (uint)System.Math.Ceiling(enemyTankLoss / enemyTankCount * 100);
            mEnemyTankLossLabel.text = System.String.Format("{0}%", enemyTankLossPercent);
        }
    }
}
