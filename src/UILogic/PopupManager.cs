/*
 * Loads the popup prefabs named in the popup prefab config in two batches, chosen by each entry's
 * LoadBatch value, and parents every instance under this manager's GameObject on the same layer.
 * Each instance is stored in m_popupDict under the PopupType taken from its config entry, and that
 * dictionary is the single source that every lookup, show, hide and query method reads. After a
 * batch is instantiated, its typed fields are filled from the dictionary and then each popup's
 * setup methods run. FirstBatchCreate must run before SecondBatchCreatePopup. Reset destroys every
 * popup and rebuilds both batches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// Because it reads gameObject and calls AddComponent, the Common.Singleton base must be a
    /// Unity component attached to a GameObject, and all popups are created as children of that
    /// object.
    /// </summary>
    public class PopupManager : Common.Singleton<PopupManager>
    {
        /// <summary>
        /// Base building state passed to BaseBuilding.SetState: 2 upgrading, 3 active.
        /// </summary>
        public enum BaseUIType
        {
            Upgrading = 2,  //升级中
            Idle = 3,       //空闲
        }

        // Popup第一批加载，先加载
        private PopupRegister m_registerPopup;
        private PopupWait m_waitPopup;
        private PopupSimpleFlyTips m_simpleFlyTipsPopup;
        private PopupComfirm m_comfirmPopup;
        private PopupQuitGame m_quitGamePopup;
        private PopupFlyTips m_flyTipsPopup;
        private PopupTwoButton m_twoButtonPopup;
        private PopupSelectArmy m_selectArmyPopup;
        private PopupFightVictory m_fightVictoryPopup;
        private PopupFightFail m_fightFailPopup;
        private PopupNumChange m_numChangePopup;
        private PopupTips m_tipsPopup;
        private PopupBuildTips m_buildTipsPopup;
        private PopupResearchTips m_researchTipsPopup;
        private PopupPartInfo m_partInfoPopup;
        private PopupResolveSingle m_resolveSinglePopup;
        private PopupResolveMulti m_resolveMultiPopup;
        private PopupChipInfo m_chipInfoPopup;
        private PopupTargetInfo m_targetInfoPopup;
        private PopupMyBaseInfo m_myBaseInfoPopup;
        private PopupPlayerInfo m_playerInfoPopup;
        private PopupCollect m_collectPopup;
        private PopupItemsInfo m_itemsInfoPopup;
        private PopupContacts m_contactsPopup;
        private PopupRoleInfo m_roleInfoPopup;
        private PopupSignInInfo m_signInPopup;
        private PopupEditData m_editDataPopup;
        private PopupAwardSelect m_awardSelectPopup;
        private PopupNewbieGuide m_newbieGuidePopup;
        private PopupWarning m_warningPopup;
        private PopupSearchGuild m_searchGuildPopup;
        private PopupCheckGuild m_checkGuildPopup;
        private PopupTwoButtonTips m_twoButtonTipsPopup;
        private PopupEditGuild m_editGuildPopup;
        private PopupMemberSet m_memberSetPopup;
        private PopupRadarScan m_radarScanPopup;
        private PopupSendReport m_sendReportPopup;
        private PopupJoinGuild m_joinGuildPopup;
        private PopupDonate m_donatePopup;
        private PopupFightFailReward m_fightFailRewardPopup;
        private PopupStationTroops m_stationTroopsPopup;
        private PopupChangeScene m_changeScenePopup;
        private PopupNewbieGift m_newbieGiftPopup;
        private PopupExchange m_exchangePopup;
        private PopupKafkaPart m_kafkaPartPopup;
        private PopupCommonGoods m_commonGoodsPopup;
        private PopupRewardGoods m_rewardGoodsPopup;
        private PopupRedWarning m_redWarningPopup;
        private PopupMovingMsg m_movingMsgPopup;
        private PopupWelcome m_welcomePopup;
        private PopupOnlineReward m_onlineRewardPopup;
        private PopupBuyCountComfirm m_buyCountComfirmPopup;
        private PopupBuyRes m_UpdateBuyRes;
        private PopupWorldBuildingDesc m_worldBuildingDescPopup;
        private PopupOpGuildGoods m_opGuildGoodsPopup;
        private PopupBossWarReward m_bossWarRewardPopup;
        private PopupBossWarUpBuff m_bossWarUpBuffPopup;
        private PopupArmyWarRule m_armyWarRulePopup;
        private PopupArmyWarBuff m_armyWarBuffPopup;
        private PopupSpeed m_speedPopup;
        private PopupSendLegionReport m_sendLegionReportPopup;
        private PopupConfirmTips m_confirmTipsPopup;
        private PopupUseCountComfirm m_useCountComfirmPopup;
        private PopupGotoPoint m_gotoPointPopup;
        private PopupUsePosition m_usePositionPopup;
        private PopupRedBag m_redBagPopup;
        private PopupInviteJoinGuild m_inviteJoinGuildPopup;
        private PopupLoading m_loadingPopup;
        private PopupChangeMemberPos m_ChangeMemberPos;
        private PopupGuildMemberDefence m_GuildMemberDefence;
        private PopupChangePosName m_ChangePosName;
        /// <summary>
        /// Attached only by SecondBatchCreatePopup. Reset does not add it again, so the component
        /// added on the first run stays in place across rebuilds.
        /// </summary>
        private LuaScript.UIManagerScript m_managerScript;

        // 所有的Popup都放在该字典里
        private Dictionary<PopupType, PopupBase> m_popupDict = new Dictionary<PopupType, PopupBase>();



        #region 常用Popup接口

        /// <summary>
        /// Every property returns the cached field and stays null until the batch that fills it has
        /// run. Register, Wait, SimpleFlyTips, Comfirm, QuitGame and Loading are filled by the
        /// first batch and the rest by the second. After Reset the fields point to the new
        /// instances.
        /// </summary>
        public PopupRegister RegisterPopup { get { return m_registerPopup; } }
        public PopupWait WaitPopup { get { return m_waitPopup; } }
        public PopupSimpleFlyTips SimpleFlyTipsPopup { get { return m_simpleFlyTipsPopup; } }
        public PopupComfirm ComfirmPopup { get { return m_comfirmPopup; } }
        public PopupQuitGame QuitGamePopup { get { return m_quitGamePopup; } }
        public PopupFlyTips FlyTipsPopup { get { return m_flyTipsPopup; } }
        public PopupTwoButton TwoButtonPopup { get { return m_twoButtonPopup; } }
        public PopupSelectArmy SelectArmyPopup { get { return m_selectArmyPopup; } }
        public PopupFightVictory FightVictoryPopup { get { return m_fightVictoryPopup; } }
        public PopupFightFail FightFailPopup { get { return m_fightFailPopup; } }
        public PopupNumChange NumChangePopup { get { return m_numChangePopup; } }
        public PopupTips TipsPopup { get { return m_tipsPopup; } }
        public PopupBuildTips BuildTipsPopup { get { return m_buildTipsPopup; } }
        public PopupResearchTips ResearchTipsPopup { get { return m_researchTipsPopup; } }
        public PopupPartInfo PartInfoPopup { get { return m_partInfoPopup; } }
        public PopupResolveSingle ResolveSinglePopup { get { return m_resolveSinglePopup; } }
        public PopupResolveMulti ResolveMultiPopup { get { return m_resolveMultiPopup; } }
        public PopupChipInfo ChipInfoPopup { get { return m_chipInfoPopup; } }
        public PopupTargetInfo TargetInfoPopup { get { return m_targetInfoPopup; } }
        public PopupMyBaseInfo MyBaseInfoPopup { get { return m_myBaseInfoPopup; } }
        public PopupPlayerInfo PlayerInfoPopup { get { return m_playerInfoPopup; } }
        public PopupCollect CollectPopup { get { return m_collectPopup; } }
        public PopupItemsInfo ItemsInfoPopup { get { return m_itemsInfoPopup; } }
        public PopupContacts ContactsPopup { get { return m_contactsPopup; } }
        public PopupRoleInfo RoleInfoPopup { get { return m_roleInfoPopup; } }
        public PopupSignInInfo SignInPopup { get { return m_signInPopup; } }
        public PopupEditData EditDataPopup { get { return m_editDataPopup; } }
        public PopupAwardSelect AwardSelectPopup { get { return m_awardSelectPopup; } }
        public PopupNewbieGuide NewbieGuidePopup { get { return m_newbieGuidePopup; } }
        public PopupWarning WarningPopup { get { return m_warningPopup; } }
        public PopupSearchGuild SearchGuildPopup { get { return m_searchGuildPopup; } }
        public PopupCheckGuild CheckGuildPopup { get { return m_checkGuildPopup; } }
        public PopupTwoButtonTips TwoButtonTipsPopup { get { return m_twoButtonTipsPopup; } }
        public PopupEditGuild EditGuildPopup { get { return m_editGuildPopup; } }
        public PopupMemberSet MemberSetPopup { get { return m_memberSetPopup; } }
        public PopupRadarScan RadarScanPopup { get { return m_radarScanPopup; } }
        public PopupSendReport SendReportPopup { get { return m_sendReportPopup; } }
        public PopupJoinGuild JoinGuildPopup { get { return m_joinGuildPopup; } }
        public PopupDonate DonatePopup { get { return m_donatePopup; } }
        public PopupFightFailReward FightFailRewardPopup { get { return m_fightFailRewardPopup; } }
        public PopupStationTroops StationTroopsPopup { get { return m_stationTroopsPopup; } }
        public PopupChangeScene ChangeScenePopup { get { return m_changeScenePopup; } }
        public PopupNewbieGift NewbieGiftPopup { get { return m_newbieGiftPopup; } }
        public PopupExchange ExchangePopup { get { return m_exchangePopup; } }
        public PopupKafkaPart KafkaPartPopup { get { return m_kafkaPartPopup; } }
        public PopupCommonGoods CommonGoodsPopup { get { return m_commonGoodsPopup; } }
        public PopupRewardGoods RewardGoodsPopup { get { return m_rewardGoodsPopup; } }
        public PopupRedWarning RedWarningPopup { get { return m_redWarningPopup; } }
        public PopupMovingMsg MovingMsgPopup { get { return m_movingMsgPopup; } }
        public PopupWelcome WelcomePopup { get { return m_welcomePopup; } }
        public PopupOnlineReward OnlineRewardPopup { get { return m_onlineRewardPopup; } }
        public PopupBuyCountComfirm BuyCountComfirmPopup { get { return m_buyCountComfirmPopup; } }
        public PopupBuyRes UpdateBuyRes { get { return m_UpdateBuyRes; } }
        public PopupWorldBuildingDesc WorldBuildingDescPopup { get { return m_worldBuildingDescPopup; } }
        public PopupOpGuildGoods OpGuildGoodsPopup { get { return m_opGuildGoodsPopup; } }
        public PopupBossWarReward BossWarRewardPopup { get { return m_bossWarRewardPopup; } }
        public PopupBossWarUpBuff BossWarUpBuffPopup { get { return m_bossWarUpBuffPopup; } }
        public PopupArmyWarRule ArmyWarRulePopup { get { return m_armyWarRulePopup; } }
        public PopupArmyWarBuff ArmyWarBuffPopup { get { return m_armyWarBuffPopup; } }
        public PopupSpeed SpeedPopup { get { return m_speedPopup; } }
        public PopupSendLegionReport SendLegionReportPopup { get { return m_sendLegionReportPopup; } }
        public PopupConfirmTips ConfirmTipsPopup { get { return m_confirmTipsPopup; } }
        public PopupUseCountComfirm UseCountComfirmPopup { get { return m_useCountComfirmPopup; } }
        public PopupGotoPoint GotoPointPopup { get { return m_gotoPointPopup; } }
        public PopupUsePosition UsePositionPopup { get { return m_usePositionPopup; } }
        public PopupRedBag RedBagPopup { get { return m_redBagPopup; } }
        public PopupInviteJoinGuild InviteJoinGuildPopup { get { return m_inviteJoinGuildPopup; } }
        public PopupLoading LoadingPopup { get { return m_loadingPopup; } }
        public PopupChangeMemberPos ChangeMemberPosPopup { get { return m_ChangeMemberPos; } }
        public PopupGuildMemberDefence GuildMemberDefencePopup { get { return m_GuildMemberDefence; } }
        public PopupChangePosName ChangePosNamePopup { get { return m_ChangePosName; } }
        #endregion



        #region 创建界面

        /// <summary>
        /// Does nothing. Popups are created only by FirstBatchCreate, SecondBatchCreatePopup and
        /// Reset.
        /// </summary>
        public void Init()
        {
        }

        // 第一批
        public void FirstBatchCreate()
        {
            // Collects this batch's popups so that none is set up until all of them are
            // instantiated and the typed fields are assigned.
            List<PopupBase> listPopup = new List<PopupBase>();

            // The same config dictionary is read by both batches. Each batch keeps only its own
            // entries, so every entry is visited twice over a full build.
            Dictionary<uint, Config.UIPrefabInfo> dict = Common.Singleton<Config.ConfigManager>.Instance.PopupPrefabConfig.GetInfoDict();
            foreach (var info in dict.Values)
            {
                // Only entries with LoadBatch 1 belong here. Entries with any value other than 1
                // or 2 are never loaded by either batch.
                if (info.LoadBatch != 1)
                {
                    continue;
                }

                // The loaded prefab is instantiated as a child of the manager. The layer is then
                // set to match the manager's own object so the popup renders with the rest of this
                // UI.
                GameObject prefab = NGUITools.AddChild(gameObject, Common.ResourcesManager.LoadPrefab(info.Prefab));
                NGUITools.SetLayer(prefab, gameObject.layer);

                // Each prefab must carry a PopupBase component, because the result is used without
                // a null check.
                PopupBase popup = prefab.GetComponent<PopupBase>();
                // The config's numeric Type is cast straight to PopupType with no range check. A
                // value with no named member still becomes a dictionary key, but no typed field
                // will ever read it.
                popup.CurPopupType = (PopupType)info.Type;
                // Dictionary.Add throws on a duplicate key. This happens if two config entries
                // share a Type, or if a batch runs again without DestroyAllPopup, which is why
                // Reset clears first.
                m_popupDict.Add(popup.CurPopupType, popup);

                listPopup.Add(popup);
            }

            // 设置成员变量
            SetFirstBatchMember();

            // Setup runs in the config dictionary's enumeration order. This code sets no other
            // order between popups of the same batch.
            foreach (var popup in listPopup)
            {
                // Passes the popup's root and its background and full-screen sprites to Adjust
                // before any of the popup's own setup runs.
                Adjust.Instance.AdaptiveUI(popup.mRoot);
                Adjust.Instance.AdaptiveFullScreenSprite(popup.mBackgroundSprite);
                Adjust.Instance.AdaptiveFullScreenSprite(popup.mFullScreenSprite);

                // The fixed sequence is widget check, Init, event binding, Reset, then event
                // registration. The fields for this batch are already assigned by this point, so
                // these calls can reach sibling popups through the manager's properties.
                popup.CheckWidgets();
                popup.Init();
                popup.BindingEvent();
                popup.Reset();
                popup.RegisterEvent();
            }
        }

        // 设置成员变量
        private void SetFirstBatchMember()
        {
            // GetPopup logs an error and returns null for a type missing from the dictionary. A
            // first-batch type placed in batch 2 of the config therefore leaves its field null
            // after this call.
            m_registerPopup = GetPopup<PopupRegister>(PopupType.Register);
            m_waitPopup = GetPopup<PopupWait>(PopupType.Wait);
            m_simpleFlyTipsPopup = GetPopup<PopupSimpleFlyTips>(PopupType.SimpleFlyTips);
            m_comfirmPopup = GetPopup<PopupComfirm>(PopupType.Comfirm);
            m_quitGamePopup = GetPopup<PopupQuitGame>(PopupType.QuitGame);
            // Loading is fetched here, so its config entry must be in batch 1 for LoadingPopup to
            // be available early.
            m_loadingPopup = GetPopup<PopupLoading>(PopupType.Loading);
        }

        // 第二批
        public void SecondBatchCreatePopup()
        {
            // Public entry for the second batch. Unlike Reset, it also attaches the Lua-side
            // manager script after the popups exist.
            SecondBatchCreate();

            // AddComponent attaches a new component on every call, so this method is meant to run
            // once.
            m_managerScript = gameObject.AddComponent<LuaScript.UIManagerScript>();
        }

        public void Reset()
        {
            // Destroys every existing popup and empties the dictionary. Without this, re-adding
            // the same PopupType keys in the batch methods would throw.
            DestroyAllPopup();
            
            // Rebuilds both batches in order. It calls the private SecondBatchCreate, so the
            // UIManagerScript is not attached a second time.
            FirstBatchCreate();
            SecondBatchCreate();
        }

        // 第二批
        private void SecondBatchCreate()
        {
            // Same steps as FirstBatchCreate, but for entries with LoadBatch 2, with the typed
            // fields filled by SetSecondBatchMember.
            List<PopupBase> listPopup = new List<PopupBase>();

            Dictionary<uint, Config.UIPrefabInfo> dict = Common.Singleton<Config.ConfigManager>.Instance.PopupPrefabConfig.GetInfoDict();
            foreach (var info in dict.Values)
            {
                if (info.LoadBatch != 2)
                {
                    continue;
                }

                GameObject prefab = NGUITools.AddChild(gameObject, Common.ResourcesManager.LoadPrefab(info.Prefab));
                NGUITools.SetLayer(prefab, gameObject.layer);

                PopupBase popup = prefab.GetComponent<PopupBase>();
                popup.CurPopupType = (PopupType)info.Type;
                // A Type that already appears in batch 1 throws here, because the batch 1 popups
                // are still in the dictionary.
                m_popupDict.Add(popup.CurPopupType, popup);

                listPopup.Add(popup);
            }

            // 设置成员变量
            SetSecondBatchMember();

            // The setup order is the same as in the first batch: Adjust, CheckWidgets, Init,
            // BindingEvent, Reset, RegisterEvent.
            foreach (var popup in listPopup)
            {
                Adjust.Instance.AdaptiveUI(popup.mRoot);
                Adjust.Instance.AdaptiveFullScreenSprite(popup.mBackgroundSprite);
                Adjust.Instance.AdaptiveFullScreenSprite(popup.mFullScreenSprite);

                popup.CheckWidgets();
                popup.Init();
                popup.BindingEvent();
                popup.Reset();
                popup.RegisterEvent();
            }

            // Runs after every second-batch popup is set up. m_newbieGuidePopup is assigned only
            // by SetSecondBatchMember, so the NewbieGuide entry must be in batch 2 for this call
            // to have an object.
            m_newbieGuidePopup.InitNewbieGuidePoint();
        }

        private void SetSecondBatchMember()
        {
            // Each lookup is independent. A type missing from the dictionary logs an error and
            // leaves its field null without stopping the remaining assignments.
            m_flyTipsPopup = GetPopup<PopupFlyTips>(PopupType.FlyTips);
            m_twoButtonPopup = GetPopup<PopupTwoButton>(PopupType.TwoButton);
            m_selectArmyPopup = GetPopup<PopupSelectArmy>(PopupType.SelectArmy);
            m_fightVictoryPopup = GetPopup<PopupFightVictory>(PopupType.FightVictory);
            m_fightFailPopup = GetPopup<PopupFightFail>(PopupType.FightFail);
            m_numChangePopup = GetPopup<PopupNumChange>(PopupType.NumChange);
            m_tipsPopup = GetPopup<PopupTips>(PopupType.Tips);
            m_buildTipsPopup = GetPopup<PopupBuildTips>(PopupType.BuildTips);
            m_researchTipsPopup = GetPopup<PopupResearchTips>(PopupType.ResearchTips);
            m_partInfoPopup = GetPopup<PopupPartInfo>(PopupType.PartInfo);
            m_resolveSinglePopup = GetPopup<PopupResolveSingle>(PopupType.ResolveSingle);
            m_resolveMultiPopup = GetPopup<PopupResolveMulti>(PopupType.ResolveMulti);
            m_chipInfoPopup = GetPopup<PopupChipInfo>(PopupType.ChipInfo);
            m_targetInfoPopup = GetPopup<PopupTargetInfo>(PopupType.TargetInfo);
            m_myBaseInfoPopup = GetPopup<PopupMyBaseInfo>(PopupType.MyBaseInfo);
            m_playerInfoPopup = GetPopup<PopupPlayerInfo>(PopupType.PlayerInfo);
            m_collectPopup = GetPopup<PopupCollect>(PopupType.Collect);
            m_itemsInfoPopup = GetPopup<PopupItemsInfo>(PopupType.ItemsInfo);
            m_contactsPopup = GetPopup<PopupContacts>(PopupType.Contacts);
            m_roleInfoPopup = GetPopup<PopupRoleInfo>(PopupType.RoleInfo);
            m_signInPopup = GetPopup<PopupSignInInfo>(PopupType.SignInInfo);
            m_editDataPopup = GetPopup<PopupEditData>(PopupType.EditData);
            m_awardSelectPopup = GetPopup<PopupAwardSelect>(PopupType.AwardSelect);
            m_newbieGuidePopup = GetPopup<PopupNewbieGuide>(PopupType.NewbieGuide);
            m_warningPopup = GetPopup<PopupWarning>(PopupType.Warning);
            m_searchGuildPopup = GetPopup<PopupSearchGuild>(PopupType.SearchGuild);
            m_checkGuildPopup = GetPopup<PopupCheckGuild>(PopupType.CheckGuild);
            m_twoButtonTipsPopup = GetPopup<PopupTwoButtonTips>(PopupType.TwoButtonTips);
            m_editGuildPopup = GetPopup<PopupEditGuild>(PopupType.EditGuild);
            m_memberSetPopup = GetPopup<PopupMemberSet>(PopupType.MemberSet);
            m_radarScanPopup = GetPopup<PopupRadarScan>(PopupType.RadarScan);
            m_sendReportPopup = GetPopup<PopupSendReport>(PopupType.SendReport);
            m_joinGuildPopup = GetPopup<PopupJoinGuild>(PopupType.JoinGuild);
            m_donatePopup = GetPopup<PopupDonate>(PopupType.Donate);
            m_fightFailRewardPopup = GetPopup<PopupFightFailReward>(PopupType.FightFailReward);
            m_stationTroopsPopup = GetPopup<PopupStationTroops>(PopupType.StationTroops);
            m_changeScenePopup = GetPopup<PopupChangeScene>(PopupType.ChangeScene);
            m_newbieGiftPopup = GetPopup<PopupNewbieGift>(PopupType.NewbieGift);
            m_exchangePopup = GetPopup<PopupExchange>(PopupType.Exchange);
            m_kafkaPartPopup = GetPopup<PopupKafkaPart>(PopupType.KafkaPart);
            m_commonGoodsPopup = GetPopup<PopupCommonGoods>(PopupType.CommonGoods);
            m_redWarningPopup = GetPopup<PopupRedWarning>(PopupType.RedWarning);
            m_movingMsgPopup = GetPopup<PopupMovingMsg>(PopupType.MovingMsg);
            m_welcomePopup = GetPopup<PopupWelcome>(PopupType.Welcome);
            m_onlineRewardPopup = GetPopup<PopupOnlineReward>(PopupType.OnlineReward);
            m_buyCountComfirmPopup = GetPopup<PopupBuyCountComfirm>(PopupType.BuyCountComfirm);
            m_UpdateBuyRes = GetPopup<PopupBuyRes>(PopupType.UpdateBuyRes);
            m_worldBuildingDescPopup = GetPopup<PopupWorldBuildingDesc>(PopupType.WorldBuildingDesc);
            m_opGuildGoodsPopup = GetPopup<PopupOpGuildGoods>(PopupType.OpGuildGoods);
            m_bossWarRewardPopup = GetPopup<PopupBossWarReward>(PopupType.BossWarReward);
            m_bossWarUpBuffPopup = GetPopup<PopupBossWarUpBuff>(PopupType.BossWarUpBuff);
            m_rewardGoodsPopup = GetPopup<PopupRewardGoods>(PopupType.RewardGoods);
            m_armyWarRulePopup = GetPopup<PopupArmyWarRule>(PopupType.ArmyWarRule);
            m_armyWarBuffPopup = GetPopup<PopupArmyWarBuff>(PopupType.ArmyWarBuff);
            m_speedPopup = GetPopup<PopupSpeed>(PopupType.Speed);
            m_sendLegionReportPopup = GetPopup<PopupSendLegionReport>(PopupType.SendLegionReport);
            m_confirmTipsPopup = GetPopup<PopupConfirmTips>(PopupType.ConfirmTips);
            m_useCountComfirmPopup = GetPopup<PopupUseCountComfirm>(PopupType.UseCountComfirm);
            m_gotoPointPopup = GetPopup<PopupGotoPoint>(PopupType.GotoPoint);
            m_usePositionPopup = GetPopup<PopupUsePosition>(PopupType.UsePosition);
            m_redBagPopup = GetPopup<PopupRedBag>(PopupType.RedBag);
            m_inviteJoinGuildPopup = GetPopup<PopupInviteJoinGuild>(PopupType.InviteJoinGuild);
            m_ChangeMemberPos = GetPopup<PopupChangeMemberPos>(PopupType.ChangeMemberPos);
            m_GuildMemberDefence = GetPopup<PopupGuildMemberDefence>(PopupType.GuildMemberDefence);
            m_ChangePosName = GetPopup<PopupChangePosName>(PopupType.GuildChangePosName);
        }
        #endregion

        // 销毁所有界面
        private void DestroyAllPopup()
        {
            // Walks every registered popup from both batches and destroys its whole GameObject,
            // not only the component.
            foreach (var popup in m_popupDict)
            {
                // Unity carries out Object.Destroy at the end of the current frame. During Reset,
                // the old objects can still exist beside the new ones for that frame, but the
                // cleared dictionary already points only to the new instances.
                Object.Destroy(popup.Value.gameObject);
            }

            // Clearing the dictionary leaves the typed fields holding the destroyed instances
            // until the Set*Member methods reassign them.
            m_popupDict.Clear();
        }

        // 显示
        public void ShowPopup(PopupType popupType)
        {
            // Returns silently while nothing has been created yet, without the error logged for an
            // unknown type.
            if (m_popupDict.Count == 0)
            {
                return;
            }

            PopupBase popup;
            if (m_popupDict.TryGetValue(popupType, out popup))
            {
                // A popup whose panel check already reports it shown is left alone, so Show is
                // never called twice in a row.
                if (Common.BitUnity.GetActiveSelf(popup.mPanel.gameObject))
                {
                    return;
                }

                popup.Show();
            }
            else
            {
                // Reached when the popups exist but the requested type was never loaded by either
                // batch.
                Common.Output.Error(string.Format("PopupManager.ShowPopup(), popupType={0} is error", popupType));
            }
        }

        // 隐藏
        public void HidePopup(PopupType popupType)
        {
            // Quietly ignores hide requests made before any batch has been created.
            if (m_popupDict.Count == 0)
            {
                return;
            }

            PopupBase popup;
            if (m_popupDict.TryGetValue(popupType, out popup))
            {
                // Hide is called only when the panel check reports the popup shown, so hiding a
                // hidden popup is a no-op.
                if (Common.BitUnity.GetActiveSelf(popup.mPanel.gameObject))
                {
                    popup.Hide();
                }
            }
            else
            {
                Common.Output.Error(string.Format("PopupManager.HidePopup(), popupType={0} is error", popupType));
            }
        }

        // 是否是需要保留的UI
        private bool IsAlphaPopup(PopupBase popup)
        {
            // Decides which popups HideAllPopup skips. It matches on the object name against the
            // simple fly tips, fly tips and number change popups, so any popup sharing one of
            // those names is kept too.
            if (popup != null)
            {
                // Each field is checked for null first, because before the second batch runs only
                // m_simpleFlyTipsPopup can be set.
                if (m_simpleFlyTipsPopup != null && popup.name == m_simpleFlyTipsPopup.name)
                {
                    return true;
                }

                if (m_flyTipsPopup != null && popup.name == m_flyTipsPopup.name)
                {
                    return true;
                }

                if (m_numChangePopup != null && popup.name == m_numChangePopup.name)
                {
                    return true;
                }
            }

            return false;
        }

        // 将所有UI隐藏
        public void HideAllPopup()
        {
            // Hides every popup whose panel check reports it shown, except the three kept by
            // IsAlphaPopup. For example, with a tips popup and a fly tips popup both open, only
            // the tips popup is hidden.
            foreach (var popup in m_popupDict.Values)
            {
                if (!Common.BitUnity.GetActiveSelf(popup.mPanel.gameObject))
                {
                    continue;
                }

                // The kept popups keep whatever state they are in. Their own logic is left to
                // close them.
                if (IsAlphaPopup(popup))
                {
                    continue;
                }

                popup.Hide();
            }
        }

        // 是否正处于显示状态
        public bool IsShow(PopupType popupType)
        {
            // Returns false without logging before any popup exists. After that, an unknown type
            // logs an error and also returns false.
            if (m_popupDict.Count <= 0)
            {
                return false;
            }

            PopupBase popup;
            if (m_popupDict.TryGetValue(popupType, out popup))
            {
                // Shown state is taken from the panel's GameObject, not from the popup's root
                // object, the same check used by ShowPopup and HidePopup.
                return Common.BitUnity.GetActiveSelf(popup.mPanel.gameObject);
            }

            Common.Output.Error(string.Format("PopupManager.IsShow(), popupType={0} is error", popupType));
            return false;
        }

        // 获得界面
        public T GetPopup<T>(PopupType popupType) where T : PopupBase
        {
            // This is the lookup behind every typed field. Only a missing key is logged, after
            // which null is returned.
            if (m_popupDict.ContainsKey(popupType))
            {
                // The as cast returns null without logging when the stored popup is not a T, for
                // example when a PopupType is paired with the wrong class in the config.
                return m_popupDict[popupType] as T;
            }

            Common.Output.Error(string.Format("PopupManager.GetPopup(), popupType={0} ui does not exist!", popupType));
            return null;
        }

        // 是否已经创建
        public bool IsCreate(PopupType popupType)
        {
            // Reports only whether the type is in the dictionary. It says nothing about whether
            // the popup is shown, and it logs nothing for unknown types.
            if (m_popupDict.ContainsKey(popupType))
            {
                return true;
            }

            return false;
        }

        // 查询popup界面中的对象
        public GameObject FindObjInPopup(PopupType popupType, string objName)
        {
            // Returns null both when the popup type is not loaded and when the named object is not
            // found under it. Neither case logs an error.
            PopupBase popup;
            if (m_popupDict.TryGetValue(popupType, out popup))
            {
                // Searches from the popup's own transform, so only objects under that popup can be
                // returned.
                Transform t = Global.GetTransform(popup.transform, objName);
                if (t != null)
                {
                    return t.gameObject;
                }
            }

            return null;
        }
    }
}
