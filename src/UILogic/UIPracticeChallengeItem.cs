/*
 * Fills one row of the practice challenge list with a ranking, name, level and the rewards for
 * that ranking, plus an attack button. FillData stores the ranking, which both the reward lookup
 * and the fight request read. When the row's name matches the player's own role name, the row is
 * highlighted and its attack button is hidden. Attacking needs a saved troop; without one, the
 * player is offered a jump to the troop setup tab.
 */
using Config;
using Data;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    public class UIPracticeChallengeItem : UIItemBase
    {
        public UISprite ItemGroundSprite;
        public UILabel RankingLabel;
        public UILabel NameLabel;
        public UILabel LvlLabel;
        public UIButtonEx AttackButton;
        public Transform Reward1TF;
        public Transform Reward0TF;
        /// <summary>
        /// Slots are filled in the order gold, props, tanks. The running index in FillRewardInfo
        /// counts how many slots were used.
        /// </summary>
        public SingleGoodsGO[] RewardGoodsArray;

        /// <summary>
        /// Set by FillData. Used as the target of SendMsgMEFight and to pick the reward range.
        /// </summary>
        private UInt32 mRanking = 0;

        public override void CheckWidgets()
        {
            foreach (SingleGoodsGO go in RewardGoodsArray)
            {
              
            }
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(AttackButton.gameObject).onClick = OnClickAttack;
        }

        public override void Reset()
        {
        }

        private void OnClickAttack(GameObject go)
        {
            List<TroopData> troopList = Common.Singleton<RolePracticeData>.Instance.GetSavedTroopList();
            // With no saved troop, the two-button popup is bound so its confirm opens the SetArmy
            // tab, and no request is sent.
            if (troopList.Count <= 0)
            {
                SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();

                Common.Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmGotoSetTroop);
                Common.Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(info.WithoutSetTroopTips, string.Empty);
                return;
            }

            // A wait popup is shown before the fight request goes out.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<Network.NetworkClient>.Instance.SendMsgMEFight(mRanking);
        }

        private void PopupComfirmGotoSetTroop(GameObject go)
        {
            // Hides the two-button popup before switching tabs.
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);

            Common.Singleton<UIManager>.Instance.MilitaryExerciseUI.SelectTab(
                UIMilitaryExercise.ETabType.SetArmy);
        }

        public void SetAttackEnabled()
        {
            bool isCanAttack;
            // Any remaining wait time disables attack regardless of the count. Otherwise attack is
            // enabled only while SurplusCount is above zero. Example: WaitTime 0 with SurplusCount
            // 2 enables it, while WaitTime 30 disables it.
            if (Common.Singleton<RolePracticeData>.Instance.BaseData.WaitTime > 0)
            {
                isCanAttack = false;
            }
            else if (Common.Singleton<RolePracticeData>.Instance.BaseData.SurplusCount > 0)
            {
                isCanAttack = true;
            }
            else
            {
                isCanAttack = false;
            }
            AttackButton.isEnabled = isCanAttack;
        }

        public void FillData(PracticeChallengeRankData data)
        {
            gameObject.SetActive(true);

            mRanking = data.Ranking;
            RankingLabel.text = mRanking.ToString();
            NameLabel.text = data.RoleName;
            LvlLabel.text = data.Lvl.ToString();
            // Own-row detection compares role names, not ids.
            SetItemSelectState(data.RoleName);
            SetAttackEnabled();

            FillRewardInfo();
        }

        private void SetItemSelectState(string roleName)
        {
            IconInfo iconInfo = Common.Singleton<ConfigManager>.Instance.IconConfig.GetInfo();

            if (roleName == Common.Singleton<RoleBaseData>.Instance.RoleName)
            {
                ItemGroundSprite.spriteName = iconInfo.HighLightListItem;
                AttackButton.gameObject.SetActive(false);
            }
            else
            {
                ItemGroundSprite.spriteName = iconInfo.NormalListItem;
                AttackButton.gameObject.SetActive(true);
            }
        }

        private void FillRewardInfo()
        {
            PracticeRewardInfo rewardInfo = null;
            List<PracticeRewardInfo> rewardList = Common.Singleton<ConfigManager>.Instance.PracticeRewardConfig.GetInfoList();
            foreach (PracticeRewardInfo info in rewardList)
            {
                // Takes the first config entry whose inclusive range RankBegin to RankEnd contains
                // the ranking. For example, ranking 5 matches a range of 4 to 10.
                if (mRanking >= info.RankBegin && mRanking <= info.RankEnd)
                {
                    rewardInfo = info;
                    break;
                }
            }

            int index = 0;
            if (rewardInfo.RewardGold > 0)
            {
                RewardGoodsArray[index++].InitGoods(EGoodsType.Gold, 0, rewardInfo.RewardGold);
            }

            // The literal text "null" marks an entry with no item rewards. Other text is split
            // with ';' and '*' by Global.GetPropList.
            if (rewardInfo.RewardItems != "null")
            {
                List<RewardGoodsInfo> propList = Global.GetPropList(rewardInfo.RewardItems, ';', '*');
                if (propList != null)
                {
                    foreach (RewardGoodsInfo goods in propList)
                    {
                        RewardGoodsArray[index++].InitGoods(EGoodsType.Prop, goods.ID, goods.Count);
                    }
                }
            }

            // Tank rewards follow the same "null" rule and separators as item rewards.
            if (rewardInfo.RewardTanks != "null")
            {
                List<RewardGoodsInfo> tankList = Global.GetTankList(rewardInfo.RewardTanks, ';', '*');
                if (tankList != null)
                {
                    foreach (RewardGoodsInfo goods in tankList)
                    {
                        RewardGoodsArray[index++].InitGoods(EGoodsType.Tank, goods.ID, goods.Count);
                    }
                }
            }

            // When exactly one slot is filled, the first icon moves to the Reward1TF position and
            // the second slot is hidden. Otherwise the first icon goes to Reward0TF.
            if (index == 1)
            {
                RewardGoodsArray[0].IconSprite.transform.localPosition = Reward1TF.localPosition;
                RewardGoodsArray[1].gameObject.SetActive(false);
            }
            else
            {
                RewardGoodsArray[0].IconSprite.transform.localPosition = Reward0TF.localPosition;
            }
        }
    }
}
