/*
 * Drives the battle screen. FillData copies both sides' head, name, level, power and troop halos
 * from the BattleReportData singleton when a report starts. A Set*Result method then stores the
 * outcome (assess, tank counts and losses, rewards) and calls FillResultPopupData, which fills the
 * matching result popup without showing it. EndBattle, reached from the skip button or from
 * outside, stops the battle audio. It then either shows that prepared popup or changes scene,
 * depending on the play type recorded by FillData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Config;
using Data;
using UnityEngine;
using Logic;
using Scene;

namespace UILogic
{
    /// <summary>
    /// One reward row: goods type, item ID and a count, which is always above zero when built by
    /// AddRewardGoods.
    /// </summary>
    public class FightRewardGoods
    {
        public EGoodsType RewardGoodsType { get; set; }
        public uint ItemID { get; set; }
        public uint Count { get; set; }
    }

    public class UIFight : UIBase
    {
        private const uint cHaloMaxCount = 4;

        public UISprite mAttackerHeadSprite;
        public UILabel mAttackerNameLabel;
        public UILabel mAttackerLevelLabel;
        public UILabel mAttackerPowerLabel;
        public UIGrid mAttackerHaloGrild;
        public UIHaloItem[] mAttackerHaloItemArray;

        public UISprite mDefenserHeadSprite;
        public UILabel mDefenserNameLabel;
        public UILabel mDefenserLevelLabel;
        public UILabel mDefenserPowerLabel;
        public UIGrid mDefenserHaloGrild;
        public UIHaloItem[] mDefenserHaloItemArray;
        public GameObject mSkipGO;

        /// <summary>
        /// Recorded by FillData; selects the EndBattle branch.
        /// </summary>
        private EPlayType mPlayType = EPlayType.RealTimePlay;
        /// <summary>
        /// Set by each result method; together with mAssess it decides which popup is filled and
        /// shown.
        /// </summary>
        private EFightType mBattleType = EFightType.Other;
        /// <summary>
        /// Zero means a loss. Practice stores 1 or 0, and the other result types pass a value used
        /// as the victory star rating.
        /// </summary>
        private uint mAssess = 0;
        /// <summary>
        /// Cleared and rebuilt by every result method, so it holds only the latest battle's
        /// rewards.
        /// </summary>
        private List<FightRewardGoods> mFightRewardList = new List<FightRewardGoods>();
        /// <summary>
        /// Set after a skip so that a later EndBattle in real-time play shows no second popup.
        /// FillData resets it.
        /// </summary>
        private bool mIsAlreadySkip = false;
        private uint mOurTankCount = 0; //我方上场前坦克数量
        private uint mEnemyTankCount = 0;  //敌方上场前坦克数量
        private uint mOurTankLoss = 0;  //我方坦克损失数量
        private uint mEnemyTankLoss = 0;  //敌方坦克损失数量

        #region Properties

        public uint Assess
        {
            get { return mAssess; }
        }

        #endregion

        /// <summary>
        /// Each halo item runs the full setup sequence in this order: CheckWidgets, Init,
        /// BindingEvent, Reset.
        /// </summary>
        public override void CheckWidgets()
        {
            foreach (UIHaloItem item in mAttackerHaloItemArray)
            {
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
            foreach (UIHaloItem item in mDefenserHaloItemArray)
            {
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mSkipGO).onClick = OnClickSkip;
        }

        public override void Reset()
        {
            // The skip button starts hidden; ShowSkipButton reveals it.
            BitUnity.SetActiveSelf(mSkipGO, false);
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            SetPanelActive(true);
            Singleton<SoundManager>.Instance.PlayFightBeginVoice();
        }

        public override void Hide()
        {
            SetPanelActive(false);
        }

        /// <summary>
        /// EndBattle runs before the flag is set, so the skip's own call still shows the result
        /// popup, and only later calls are suppressed.
        /// </summary>
        private void OnClickSkip(GameObject go)
        {
            EndBattle();
            mIsAlreadySkip = true;
            Singleton<BattleReportPlay>.Instance.StopPlayBattleReport();
        }

        private void SetAttackerInfo(uint head, string name, uint level,
                                     ulong power, List<BattleTroopData> troopDataList)
        {
            // The sprite name is "Head" plus the number, e.g. head 3 gives "Head3".
            mAttackerHeadSprite.spriteName = "Head" + head;
            mAttackerNameLabel.text = name;
            mAttackerLevelLabel.text = string.Empty + level;

            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // A power of zero is shown as the config power text followed by "???" instead of a
            // formatted value.
            if (0 == power)
            {
                mAttackerPowerLabel.text = singleInfo.powerStr + "???";
            }
            else
            {
                mAttackerPowerLabel.text = singleInfo.powerStr + Global.PowerToFormatString(power);
            }

            // Every halo is cleared first, then one is added per troop; AddHalo ignores a tank ID
            // that is already shown.
            HideAllHalo(mAttackerHaloItemArray);
            foreach (BattleTroopData troopData in troopDataList)
            {
                AddHalo(troopData.TankID, mAttackerHaloItemArray, mAttackerHaloGrild);
            }
        }

        /// <summary>
        /// Mirrors SetAttackerInfo for the defender's widgets.
        /// </summary>
        private void SetDefenserInfo(uint head, string name, uint level,
                                     ulong power, List<BattleTroopData> troopDataList)
        {
            mDefenserHeadSprite.spriteName = "Head" + head;
            mDefenserNameLabel.text = name;
            mDefenserLevelLabel.text = string.Empty + level;

            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            if (0 == power)
            {
                mDefenserPowerLabel.text = singleInfo.powerStr + "???";
            }
            else
            {
                mDefenserPowerLabel.text = singleInfo.powerStr + Global.PowerToFormatString(power);
            }

            HideAllHalo(mDefenserHaloItemArray);
            foreach (BattleTroopData troopData in troopDataList)
            {
                AddHalo(troopData.TankID, mDefenserHaloItemArray, mDefenserHaloGrild);
            }
        }

        private void HideAllHalo(UIHaloItem[] haloItemArray)
        {
            foreach (UIHaloItem item in haloItemArray)
            {
                item.HideHalo();
            }
        }

        /// <summary>
        /// First pass: each occupied slot (BuffGroup not 0) can take the tank through SetAlikeHalo,
        /// and the first that accepts ends the search. Second pass: the first empty slot is filled
        /// with the tank. If neither pass succeeds, an error is logged and nothing is shown.
        /// </summary>
        private void SetHalo(uint tankID, UIHaloItem[] haloItemArray)
        {
            foreach (UIHaloItem haloItem in haloItemArray)
            {
                if ((haloItem.BuffGroup != 0) && (haloItem.SetAlikeHalo(tankID)))
                {
                    return;
                }
            }
            foreach (UIHaloItem haloItem in haloItemArray)
            {
                if (0 == haloItem.BuffGroup)
                {
                    haloItem.FillData(tankID);
                    return;
                }
            }
            Common.Output.Error(string.Format("UIEmbattle.SetHalo(), tankID={0} is error", tankID));
        }

        /// <summary>
        /// Skips any tank ID already held by a slot. After placing the halo it flags the grid to
        /// reposition its children.
        /// </summary>
        private void AddHalo(uint tankID, UIHaloItem[] haloItemArray, UIGrid haloGrild)
        {
            foreach (UIHaloItem item in haloItemArray)
            {
                if (tankID == item.TankID)
                {
                    return;
                }
            }
            SetHalo(tankID, haloItemArray);
            haloGrild.repositionNow = true;
        }

        /// <summary>
        /// 开始打一个战报
        /// </summary>
        public void FillData(EPlayType playType)
        {
            // The play type is kept for EndBattle, and the skip flag is cleared so this report can
            // show its own result popup.
            this.mPlayType = playType;
            mIsAlreadySkip = false;
            BattleReportData reportData = Singleton<BattleReportData>.Instance;
            RoleBaseData roleBaseData = Singleton<RoleBaseData>.Instance;

            //玩家方资料更新
            uint head = roleBaseData.Head;
            string name = reportData.AttackerData.Name;
            uint level = reportData.AttackerData.Level;
            ulong power = reportData.AttackerData.Power;
            SetAttackerInfo(head, name, level, power, reportData.AttackerData.GetBattleTroopDataList());

            //对方资料更新
            uint head1 = reportData.DefenserData.Head;
            string name1 = reportData.DefenserData.Name;
            uint level1 = reportData.DefenserData.Level;
            ulong power1 = reportData.DefenserData.Power;
            SetDefenserInfo(head1, name1, level1, power1, reportData.DefenserData.GetBattleTroopDataList());

            // Hidden again at every report start, even if an earlier report had revealed it.
            BitUnity.SetActiveSelf(mSkipGO, false);
        }

        /// <summary>
        /// Zero counts are dropped, e.g. an exp reward of 0 adds no row.
        /// </summary>
        private void AddRewardGoods(EGoodsType goodsType, uint itemID, uint count)
        {
            if (0 < count)
            {
                FightRewardGoods rewardGoods = new FightRewardGoods();
                rewardGoods.RewardGoodsType = goodsType;
                rewardGoods.ItemID = itemID;
                rewardGoods.Count = count;

                mFightRewardList.Add(rewardGoods);
            }
        }

        /// <summary>
        /// Points battles count as the Other type. Exp and prestige use fixed IDs 1 and 2, and each
        /// item and tank dictionary entry maps an ID to its count.
        /// </summary>
        public void SetAttackPointsResult(uint assess, uint exp,
                                          uint prestige, Dictionary<uint, uint> itemDic,
                                          Dictionary<uint, uint> tankDic,
                                          uint ourTankCount, uint enemyTankCount,
                                          uint ourTankLoss, uint enemyTankLoss)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            mBattleType = EFightType.Other;
            mAssess = assess;
            mOurTankCount = ourTankCount;
            mEnemyTankCount = enemyTankCount;
            mOurTankLoss = ourTankLoss;
            mEnemyTankLoss = enemyTankLoss;
            mFightRewardList.Clear();
            AddRewardGoods(EGoodsType.Exp, 1, exp);
            AddRewardGoods(EGoodsType.Prestige, 2, prestige);
            foreach (KeyValuePair<uint, uint> itemPair in itemDic)
            {
                AddRewardGoods(EGoodsType.Prop, itemPair.Key, itemPair.Value);
            }
            foreach (KeyValuePair<uint, uint> tankPair in tankDic)
            {
                AddRewardGoods(EGoodsType.Tank, tankPair.Key, tankPair.Value);
            }

            FillResultPopupData();
        }

        /// <summary>
        /// Each ID in itemIDs becomes a separate count-1 prop row, so a repeated ID yields repeated
        /// rows.
        /// </summary>
        public void SetAttackSupplyResult(uint assess, uint exp,
                                          uint prestige, List<uint> itemIDs,
                                          uint ourTankCount, uint enemyTankCount,
                                          uint ourTankLoss, uint enemyTankLoss)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            mBattleType = EFightType.Other;
            mAssess = assess;
            mOurTankCount = ourTankCount;
            mEnemyTankCount = enemyTankCount;
            mOurTankLoss = ourTankLoss;
            mEnemyTankLoss = enemyTankLoss;
            mFightRewardList.Clear();
            AddRewardGoods(EGoodsType.Exp, 1, exp);
            AddRewardGoods(EGoodsType.Prestige, 2, prestige);
            foreach (uint id in itemIDs)
            {
                AddRewardGoods(EGoodsType.Prop, id, 1);
            }

            FillResultPopupData();
        }

        /// <summary>
        /// Copy battles add a guild-exp row with fixed ID 3 after exp and prestige.
        /// </summary>
        public void SetAttackCopyResult(uint assess, uint exp,
                                        uint prestige, uint guildExp,
                                        uint ourTankCount, uint enemyTankCount,
                                        uint ourTankLoss, uint enemyTankLoss)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            mBattleType = EFightType.Copy;
            mAssess = assess;
            mOurTankCount = ourTankCount;
            mEnemyTankCount = enemyTankCount;
            mOurTankLoss = ourTankLoss;
            mEnemyTankLoss = enemyTankLoss;
            mFightRewardList.Clear();
            AddRewardGoods(EGoodsType.Exp, 1, exp);
            AddRewardGoods(EGoodsType.Prestige, 2, prestige);
            AddRewardGoods(EGoodsType.GuildExp, 3, guildExp);

            FillResultPopupData();
        }

        /// <summary>
        /// Practice results have no star rating: assess becomes 1 for a win and 0 for a loss. Every
        /// listed goods is added as a prop.
        /// </summary>
        public void SetPracticeResult(PracticeResultData resultData)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            mBattleType = EFightType.Practice;
            mAssess = Convert.ToUInt32(resultData.IsWin ? 1 : 0);
            mOurTankCount = resultData.SelfTroopCount;
            mEnemyTankCount = resultData.EnemyTroopCount;
            mOurTankLoss = resultData.SelfLossTroopCount;
            mEnemyTankLoss = resultData.EnemyLossTroopCount;
            mFightRewardList.Clear();

            List<BaseGoods> goodsList = resultData.GetGoodsList();
            foreach (BaseGoods goods in goodsList)
            {
                AddRewardGoods(EGoodsType.Prop, goods.ID, goods.Count);
            }

            FillResultPopupData();
        }

        /// <summary>
        /// Prepares popup contents only; HandleRealTimePlay decides which popup to show. A win in
        /// an Other or Copy battle fills the victory popup with stars and rewards flagged true. A
        /// practice win fills it without stars, flagged false. A loss in a Copy or practice battle
        /// fills the fail-reward popup. A loss in an Other battle fills the plain fail popup, which
        /// gets no reward list.
        /// </summary>
        private void FillResultPopupData()
        {
            bool isNeedRepair = Singleton<RoleTroopData>.Instance.IsNeedRepair();
            if (EFightType.Practice == mBattleType)
            {
                // Only practice results write this global; other types leave its previous value.
                Global.sAfterBattleGotoUI = 7;
            }

            if (0 < mAssess)
            {
                if ((EFightType.Other == mBattleType) || (EFightType.Copy == mBattleType))
                {
                    Singleton<PopupManager>.Instance.FightVictoryPopup.SetRepairTipsVisible(isNeedRepair);
                    Singleton<PopupManager>.Instance.FightVictoryPopup.SetAssessStar(mAssess);
                    Singleton<PopupManager>.Instance.FightVictoryPopup.FillData(mFightRewardList, true);
                    Singleton<PopupManager>.Instance.FightVictoryPopup.SetLossInfo(mOurTankCount, mEnemyTankCount, mOurTankLoss, mEnemyTankLoss);
                }
                else if ((EFightType.Practice == mBattleType))
                {
                    Singleton<PopupManager>.Instance.FightVictoryPopup.SetRepairTipsVisible(isNeedRepair);
                    Singleton<PopupManager>.Instance.FightVictoryPopup.FillData(mFightRewardList, false);
                    Singleton<PopupManager>.Instance.FightVictoryPopup.SetLossInfo(mOurTankCount, mEnemyTankCount, mOurTankLoss, mEnemyTankLoss);
                }
            }
            else //if 0 == assess
            {
                if ((EFightType.Copy == mBattleType) || (EFightType.Practice == mBattleType))
                {
                    Singleton<PopupManager>.Instance.FightFailRewardPopup.SetRepairButtonVisible(isNeedRepair);
                    Singleton<PopupManager>.Instance.FightFailRewardPopup.FillData(mFightRewardList);
                    Singleton<PopupManager>.Instance.FightFailRewardPopup.SetLossInfo(mOurTankCount, mEnemyTankCount, mOurTankLoss, mEnemyTankLoss);
                }
                else if (EFightType.Other == mBattleType)
                {
                    Singleton<PopupManager>.Instance.FightFailPopup.SetRepairInfo(isNeedRepair);
                    Singleton<PopupManager>.Instance.FightFailPopup.SetLossInfo(mOurTankCount, mEnemyTankCount, mOurTankLoss, mEnemyTankLoss);
                }
            }
        }

        /// <summary>
        /// Shows the popup that FillResultPopupData filled for the same outcome. A loss in an Other
        /// battle shows it only once the newbie guide is finished. After a skip, it returns before
        /// showing anything, though the delayed-fighting state is cleared first either way.
        /// </summary>
        private void HandleRealTimePlay()
        {
            Singleton<PopupManager>.Instance.NumChangePopup.SetDelayFighting(false, 0);
            if (mIsAlreadySkip)
            {
                return;
            }
            if (0 < mAssess)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.FightVictory);
            }
            else if ((EFightType.Copy == mBattleType) || (EFightType.Practice == mBattleType))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.FightFailReward);
            }
            else if ((EFightType.Other == mBattleType) && Singleton<RoleBaseData>.Instance.NewbieGuideFinish())
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.FightFail);
            }
        }

        /// <summary>
        /// Returns to the battle report UI in the world scene if the player came from there, and
        /// otherwise in the base scene.
        /// </summary>
        private void HandleMailPlayback()
        {
            if (SceneType.World == Singleton<SceneManager>.Instance.PreviousSceneType)
            {
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.World,
                                                                             UIType.BattleReport);
            }
            else
            {
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base,
                                                                             UIType.BattleReport);
            }
        }

        /// <summary>
        /// The audio is stopped and the Lua EndBattle hook is called for every play type. Between
        /// those two steps, an unlisted play type does nothing else.
        /// </summary>
        public void EndBattle()
        {
            Singleton<SoundManager>.Instance.StopFightingRandomVoice();
            Singleton<SoundManager>.Instance.StopBKMusic();
            switch (mPlayType)
            {
                case EPlayType.RealTimePlay:
                    HandleRealTimePlay();
                    break;

                case EPlayType.MailPlayback:
                    HandleMailPlayback();
                    break;

                case EPlayType.PracticePlayback:
					Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base,
                                                                                 UIType.PracticeRecord);
                    break;

                case EPlayType.ChatPracticePlayback:
					Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base,
                                                                                 UIType.Chat);
                    break;
                case EPlayType.BossWar:
                    HandleBossWarPlayback();
                    break;
                case EPlayType.ArmyWarPlayback:
                    HandleArmyWarPlayback();
                    break;
                case EPlayType.ChatArmyWarPlayback:
                    HandleChatArmyWarPlayback();
                    break;
                default:
                    break;
            }

            Singleton<LuaScript.CallLuaMethod>.Instance.EndBattle();
        }

        /// <summary>
        /// The skip button appears only after the newbie guide is finished.
        /// </summary>
        public void ShowSkipButton()
        {
            if (Singleton<RoleBaseData>.Instance.NewbieGuideFinish())
            {
                BitUnity.SetActiveSelf(mSkipGO, true);
            }
        }

        /// <summary>
        /// Returns to the boss war UI in the world or base scene, whichever the player came from.
        /// </summary>
        void HandleBossWarPlayback()
        {
            if (SceneType.World == Singleton<SceneManager>.Instance.PreviousSceneType)
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.World, UIType.BossWar);
            else
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base, UIType.BossWar);
        }

        /// <summary>
        /// Hands ChangeScenePopup a delegate bound to ArmyWarUI.ShowBattleReportTab instead of a
        /// UIType, with the scene chosen the same way as for other playbacks.
        /// </summary>
        void HandleArmyWarPlayback()
        {
            UILogic.UserVoidDelegate showUIDelefate = Singleton<UIManager>.Instance.ArmyWarUI.ShowBattleReportTab;
            
            if (SceneType.World == Singleton<SceneManager>.Instance.PreviousSceneType)
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.World, showUIDelefate);
             else
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base, showUIDelefate); 
        }

        /// <summary>
        /// Returns to chat in the world or base scene, matching the previous scene.
        /// </summary>
        void HandleChatArmyWarPlayback()
        {
            if (SceneType.World == Singleton<SceneManager>.Instance.PreviousSceneType)
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.World, UIType.Chat);
            else
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base, UIType.Chat);
        }
    }
}
