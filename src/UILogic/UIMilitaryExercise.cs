/*
 * Drives the exercise screen, which has three tabs: challenge opponents, arrange a saved troop
 * lineup, and view the ranking list. Most values come from the RolePracticeData singleton. Actions
 * send a request through NetworkClient and show a Wait popup, and a matching public callback hides
 * the popup and refreshes the labels. Show turns on exercise sync, requests the rank list and
 * starts two one-second timers, one for the wait before the next attack and one for the time until
 * rewards. Hide turns sync off and kills both timers. ShowMilitaryExercise is the entry point:
 * while mNeedAskBaseInfo is true it first fetches base info, and AskBaseInfoSuccess then fills the
 * labels and opens the screen.
 */
using Common;
using Config;
using Data;
using Network;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    public class UIMilitaryExercise : UIBase
    {
        
        /// <summary>
        /// Values start at 1 and are passed as-is to SetTabSelectedState. Subtract 1 to index
        /// Tabs.ToggleArray, as BindingEvent does.
        /// </summary>
        public enum ETabType
        {
            Challenge = 1,
            SetArmy = 2,
            Ranking = 3,
        }

        public UIButton CloseButton;

        public TabScript Tabs;
        
        public UILabel ProvideRewardTimeLabel;
        public UILabel SerialWinLabel;

        public UILabel WaitTimeLabel;
        public UILabel PracticeCountLabel;
        public UILabel SurplusCountLabel;
        public UIButton ChallengeTipsButton;
        public PracticeChallengeGrid ChallengeGridScript;

        public UIButton BattleRecordButton;
        public UIButton AddButton;
        
        public EmbattleScriptGO EmbattleGO;
        public UIButton SaveSetButton;

        public PracticeRankingGrid RankingGridScript;

        public UILabel ChallengeCountLabel;
        public UILabel BattleRecordCountLabel;

        /// <summary>
        /// OnClickAdd compares the role's VIP level against this value once the purchase allowance
        /// is used up, to choose between the top-VIP tip and the general limit tip.
        /// </summary>
        private uint m_MaxVipLv = 10;

        /// <summary>
        /// When true, ShowMilitaryExercise requests base info before opening and FillChallengeData
        /// fills the list at once. When false, the screen opens directly and the fill waits for the
        /// change-scene animation.
        /// </summary>
        private bool mNeedAskBaseInfo = true;
        /// <summary>
        /// Makes the first Ranking tab click after each Show scroll the list to the top. It is
        /// cleared on that click, so later tab switches keep the scroll position.
        /// </summary>
        private bool mRankingScrollToTop = true;

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // Binds the embattle widget to the practice troop target, so SetRoleTroopData and
            // SelectedTankList work on the practice lineup.
            EmbattleGO.Init(ESetTroopTarget.Practice);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            // Only the SetArmy and Ranking tabs get handlers here. Because ETabType is 1-based,
            // SetArmy maps to index 1 and Ranking to index 2.
            UIEventListenerEx.Get(Tabs.ToggleArray[(int)ETabType.SetArmy - 1].gameObject).onClick = OnClickSetArmyTab;
            UIEventListenerEx.Get(Tabs.ToggleArray[(int)ETabType.Ranking - 1].gameObject).onClick = OnClickRankingTab;
            UIEventListenerEx.Get(ChallengeTipsButton.gameObject).onClick = OnClickChallengeTips;
            UIEventListenerEx.Get(BattleRecordButton.gameObject).onClick = OnClickBattleRecord;
            UIEventListenerEx.Get(AddButton.gameObject).onClick = OnClickAdd;
            UIEventListenerEx.Get(SaveSetButton.gameObject).onClick = OnClickSaveSet;
        }
        
        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        public override void Show()
        {
            base.Show();

            mRankingScrollToTop = true;

            // Exercise state sync stays on while the screen is visible; Hide sends false to turn
            // it off.
            Singleton<NetworkClient>.Instance.SendMsgSetExerciseSyncState(true);
            Singleton<NetworkClient>.Instance.SendMsgGetMERankList();

            // Every Show returns to the Challenge tab and starts both timers (first tick at 0 s,
            // then every 1 s). It also reloads the saved lineup into the embattle widget before
            // the lead count is set.
            SelectTab(ETabType.Challenge);
            BeginWaitCountdown();
            BeginRewardCountdown();
            SetRoleTroopData();
            EmbattleGO.SetLeadCount();
        }

        public override void Hide()
        {
            base.Hide();
            Singleton<NetworkClient>.Instance.SendMsgSetExerciseSyncState(false);
            StopWaitCountdown();
            StopRewardCountdown();
        }

        private void OnClickClose(UnityEngine.GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        private void OnClickSetArmyTab(UnityEngine.GameObject go)
        {
            SetRoleTroopData();
        }

        private void OnClickRankingTab(UnityEngine.GameObject go)
        {
            if (mRankingScrollToTop)
            {
                mRankingScrollToTop = false;
                // The scroll is triggered with a small delay of 0.01 and happens only once per
                // Show.
                RankingGridScript.ScrollToEdge(EListEdge.Top, 0.01f);
            }
        }

        private void OnClickChallengeTips(UnityEngine.GameObject go)
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.PracticeChallengeTips);
        }

        private void OnClickBattleRecord(UnityEngine.GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.PracticeRecord);
        }

        /// <summary>
        /// If the role holds at least one exercise item, the item is used through the server.
        /// Otherwise a purchase is offered while today's buy count is below the VIP allowance and
        /// gold covers the price. Once the allowance is used up, a tip explains the limit.
        /// </summary>
        private void OnClickAdd(UnityEngine.GameObject go)
        {
            PracticeFormulaInfo info = Singleton<ConfigManager>.Instance.PracticeFormulaConfig.GetInfo();
            uint practiceCount = Singleton<RoleItemData>.Instance.GetCount(info.ExerciseItemID);
            if (practiceCount > 0)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgMEUseCntItem();
            }
            else
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                VIPInfo vipInfo = Singleton<ConfigManager>.Instance.VIPConfig.GetInfo(Singleton<RoleBaseData>.Instance.VIP);
                uint canBuyCount = vipInfo.ExerciseBuyCnt;
                uint buyCount = Singleton<RolePracticeData>.Instance.BaseData.BuyPracticeCount;
                if (buyCount < canBuyCount)
                {
                    uint price = info.ExerciseCntPrice;
                    // When gold is not enough, this method opens no popup of its own.
                    if (Global.GoldEnough(price))
                    {
                        string name = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(info.ExerciseItemID).Name;
                        // The format arguments are the price, a quantity of 1 and the item name.
                        // For example, a price of 50 fills {0}=50, {1}=1 and {2}=the item's
                        // configured name.
                        string tips = string.Format(singleInfo.BuyOncePracticeCountTips, price, 1, name);
                        Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmBuyPracticeProp);
                        Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
                    }
                }
                else
                {
                    // Only an exact match with m_MaxVipLv selects the top-VIP tip; any other level
                    // gets the general limit tip.
                    if (Singleton<RoleBaseData>.Instance.VIP.Equals(m_MaxVipLv))
                    {
                        Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(singleInfo.BuyPracticeReachTopVIPMaxLvTips);
                    }
                    else
                    {
                        Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(singleInfo.BuyPracticeReachTopLimitTips);
                    }
                }
            }
        }

        private void OnClickSaveSet(UnityEngine.GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            // Sends the widget's current selection. The saved list in RolePracticeData is replaced
            // only when AskSaveSetArmySuccess runs.
            Singleton<NetworkClient>.Instance.SendMsgMESetTroops(EmbattleGO.SelectedTankList);
        }

        private void PopupComfirmBuyPracticeProp(UnityEngine.GameObject go)
        {
            // The confirmation is closed before Wait is shown; BuyPracticePropSuccess hides Wait
            // when the answer arrives.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgMEBuyCnt();
        }

        public void ShowMilitaryExercise()
        {
            if (mNeedAskBaseInfo)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetMEBaseInfo();
            }
            else
            {
                Singleton<UIManager>.Instance.ShowUI(UIType.MilitaryExercise);
            }
        }

        private void BeginWaitCountdown()
        {
            // The attack buttons are refreshed right away rather than waiting for the first tick,
            // so they reflect the current wait at once.
            Singleton<TimerManager>.Instance.CreateTimer(WaitCountdown, 0f, 1f);
            SetAttackEnabled();
        }

        private void StopWaitCountdown()
        {
            Singleton<TimerManager>.Instance.KillTimer(WaitCountdown);
        }

        /// <summary>
        /// Reads WaitTime from RolePracticeData on every tick instead of counting locally, so the
        /// label follows that data. At 0 or below, the timer is killed and the attack buttons are
        /// refreshed. SetWaitTime still runs so the label gets hidden.
        /// </summary>
        private void WaitCountdown(int deltaSeconds)
        {
            PracticeBaseData rolePracticeData = Singleton<RolePracticeData>.Instance.BaseData;
            long waitTime = rolePracticeData.WaitTime;
            if (waitTime <= 0)
            {
                StopWaitCountdown();
                SetAttackEnabled();
            }
            SetWaitTime(waitTime);
        }

        private void BeginRewardCountdown()
        {
            Singleton<TimerManager>.Instance.CreateTimer(RewardCountdown, 0f, 1f);
        }

        private void StopRewardCountdown()
        {
            Singleton<TimerManager>.Instance.KillTimer(RewardCountdown);
        }

        /// <summary>
        /// Also reads the stored RewardTime each tick. At 0 or below the timer stops, and the label
        /// shows that last value through ToFormatTime.
        /// </summary>
        private void RewardCountdown(int deltaSeconds)
        {
            PracticeBaseData rolePracticeData = Singleton<RolePracticeData>.Instance.BaseData;
            long rewardTime = rolePracticeData.RewardTime;
            if (rewardTime <= 0)
            {
                StopRewardCountdown();
            }
            SetRewardTime(rewardTime);
        }

        public void SelectTab(ETabType tab)
        {
            Tabs.SetTabSelectedState((int)tab);
        }

        private void SetSerialWinCount()
        {
            SerialWinLabel.text = Singleton<RolePracticeData>.Instance.BaseData.WinCount.ToString();
        }

        private void SetPracticeCount()
        {
            PracticeCountLabel.text = Singleton<RolePracticeData>.Instance.BaseData.DoCount.ToString();
            ChallengeCountLabel.text = Singleton<RolePracticeData>.Instance.BaseData.SurplusCount.ToString();
            SurplusCountLabel.text = Singleton<RolePracticeData>.Instance.BaseData.SurplusCount.ToString();
            // ChallengeCountLabel acts as a badge: hidden when no attempts remain, shown
            // otherwise. SurplusCountLabel always shows the number, including 0.
            if (Singleton<RolePracticeData>.Instance.BaseData.SurplusCount == 0)
            {
                ChallengeCountLabel.gameObject.SetActive(false);
            }
            else
            {
                ChallengeCountLabel.gameObject.SetActive(true);
            }
        }

        public void SetBattleRecordCount()
        {
            // Badge on the record button: shows the unread count (for example 3) and is hidden
            // entirely at 0.
            uint unreadRecordCount = Singleton<RolePracticeData>.Instance.GetUnreadRecordCount();
            if (unreadRecordCount > 0)
            {
                BattleRecordCountLabel.text = unreadRecordCount.ToString();
                BattleRecordCountLabel.gameObject.SetActive(true);
            }
            else
            {
                BattleRecordCountLabel.gameObject.SetActive(false);
            }
        }

        private void SetWaitTime(long waitTime)
        {
            // The label is hidden when no wait remains (0 or negative) and otherwise shows the
            // formatted time.
            if (waitTime <= 0)
            {
                WaitTimeLabel.gameObject.SetActive(false);
            }
            else
            {
                WaitTimeLabel.gameObject.SetActive(true);
                WaitTimeLabel.text = waitTime.ToFormatTime();
            }
        }

        private void SetRewardTime(long rewardTime)
        {
            ProvideRewardTimeLabel.text = rewardTime.ToFormatTime();
        }

        private void SetAttackEnabled()
        {
            // Each challenge row decides its own attack state; this loop only asks every row
            // currently in the grid to recheck.
            for (int i = 0; i < ChallengeGridScript.ItemList.Count; i++)
            {
                UIPracticeChallengeItem item = ChallengeGridScript.ItemList[i];
                item.SetAttackEnabled();
            }
        }

        /// <summary>
        /// Rebuilds the widget from the saved lineup. It clears the widget, refills the
        /// not-selected tank dictionary through Global, then places each saved troop at its
        /// position with its ID and count. Clearing first stops placements from an earlier lineup
        /// from remaining.
        /// </summary>
        private void SetRoleTroopData()
        {
            EmbattleGO.ResetEmbattleData();
            Global.FillEmbattleNotSelectedTankDic();

            List<TroopData> troopList = Singleton<RolePracticeData>.Instance.GetSavedTroopList();
            foreach(TroopData troopData in troopList)
            {
                EmbattleGO.SetSingleArmyInfoByPos((int)troopData.Pos, troopData.ID, troopData.Count);
            }
        }

        private void FillBaseData()
        {
            SetWaitTime(Singleton<RolePracticeData>.Instance.BaseData.WaitTime);
            SetRewardTime(Singleton<RolePracticeData>.Instance.BaseData.RewardTime);
            SetSerialWinCount();
            SetPracticeCount();
            SetAttackEnabled();
        }

        /// <summary>
        /// While base info still has to be fetched, the list fills immediately. Otherwise a
        /// one-shot timer (interval 0) waits the change-scene popup's animation time before
        /// filling.
        /// </summary>
        public void FillChallengeData()
        {
            if (mNeedAskBaseInfo)
            {
                TimerFillChallengeData(0);
            }
            else
            {
                float delayTime = Singleton<PopupManager>.Instance.ChangeScenePopup.TotalAnimationTime;
                Singleton<TimerManager>.Instance.CreateTimer(TimerFillChallengeData, delayTime, 0f);
            }
        }

        /// <summary>
        /// Grows the pooled grid to at least the list size and hides every item. It then fills item
        /// i from challenge entry i and repositions the grid. Rows beyond the list are left hidden
        /// by HideAllItem.
        /// </summary>
        private void TimerFillChallengeData(int deltaSeconds)
        {
            SetSerialWinCount();

            List<PracticeChallengeRankData> challengeList = Singleton<RolePracticeData>.Instance.GetChallengeList();
            UIItemPrefabInfo uiItemPrefabConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            ChallengeGridScript.InitItemPrefabPath(uiItemPrefabConfig.PracticeChallengeItem);
            ChallengeGridScript.ExpandCreateItem(challengeList.Count);
            ChallengeGridScript.HideAllItem();
            for (int i = 0; i < challengeList.Count; i++)
            {
                PracticeChallengeRankData rankData = challengeList[i];
                UIPracticeChallengeItem item = ChallengeGridScript.ItemList[i];
                item.FillData(rankData);
            }

            ChallengeGridScript.RepositionList();
        }

        /// <summary>
        /// Handles the ranking response: it closes Wait and also refreshes the challenge list. It
        /// then fills the ranking grid the same way and jumps to the top with no delay.
        /// </summary>
        public void FillRankingData()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            TimerFillChallengeData(0);

            List<PracticeRankingData> rankingList = Singleton<RolePracticeData>.Instance.GetRankingList();
            UIItemPrefabInfo uiItemPrefabConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            RankingGridScript.InitItemPrefabPath(uiItemPrefabConfig.PracticeRankingItem);
            RankingGridScript.ExpandCreateItem(rankingList.Count);
            RankingGridScript.HideAllItem();
            bool createAllItem = RankingGridScript.ItemList.Count <= 0;
            for (int i = 0; i < rankingList.Count; i++)
            {
                PracticeRankingData rankData = rankingList[i];
                UIPracticeRankingItem item = RankingGridScript.ItemList[i];
                item.FillData(rankData);
            }

            RankingGridScript.RepositionList();
            RankingGridScript.ScrollToEdge(EListEdge.Top, 0f);
        }

        /// <summary>
        /// The labels are filled before the screen is shown, and the Welcome popup is closed last.
        /// </summary>
        public void AskBaseInfoSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            FillBaseData();
            Singleton<UIManager>.Instance.ShowUI(UIType.MilitaryExercise);
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Welcome);
        }

        /// <summary>
        /// Applies a battle result. With a positive delay, the countdown restart is postponed by a
        /// one-shot timer, and any pending one is killed first so a new result replaces it instead
        /// of queuing a second. The count labels update immediately either way.
        /// </summary>
        public void SetPracticeResult(float delayTime)
        {
            if (delayTime > 0f)
            {
                Singleton<TimerManager>.Instance.KillTimer(DelaySetPracticeResult);
                Singleton<TimerManager>.Instance.CreateTimer(DelaySetPracticeResult, delayTime, 0f);
            }
            else
            {
                DelaySetPracticeResult(0);
            }
            SetPracticeCount();
        }

        /// <summary>
        /// Restarting the wait countdown makes it read the new WaitTime; the win streak label is
        /// refreshed too.
        /// </summary>
        private void DelaySetPracticeResult(int deltaSeconds)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            BeginWaitCountdown();
            SetSerialWinCount();
        }

        public void AskSaveSetArmySuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.SaveSetTroopSuccess);

            // Clears and refills the list returned by GetSavedTroopList with the widget's
            // selection. The widget is then rebuilt from that list so the view matches what was
            // saved.
            List<TroopData> troopList = Singleton<RolePracticeData>.Instance.GetSavedTroopList();
            troopList.Clear();
            foreach (TroopData troopData in EmbattleGO.SelectedTankList)
            {
                troopList.Add(troopData);
            }

            SetRoleTroopData();
        }

        public void UsePracticePropSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.UsePracticePropSuccess);
            // After the server confirms, the attack buttons and count labels are refreshed;
            // BuyPracticePropSuccess below does the same with a different message.
            SetAttackEnabled();
            SetPracticeCount();
        }

        public void BuyPracticePropSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.BuyAndUsePracticePropSuccess);
            SetAttackEnabled();
            SetPracticeCount();
        }

        /// <summary>
        /// Refreshes the values driven by daily counters: wait time, win streak, counts and attack
        /// buttons. The reward time is not touched here.
        /// </summary>
        public void DailyReset()
        {
            SetWaitTime(Singleton<RolePracticeData>.Instance.BaseData.WaitTime);
            SetSerialWinCount();
            SetPracticeCount();
            SetAttackEnabled();
        }
    }
}
