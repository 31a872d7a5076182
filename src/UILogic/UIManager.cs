/*
 * Creates every UI screen from the prefab config in two batches, keeps each one in a dictionary
 * keyed by UIType, and switches which screen is visible. FirstBatchCreate builds the LoadBatch 1
 * screens, shown before login, and SecondBatchCreateUI builds the LoadBatch 2 screens. Each batch
 * then stores typed references in fields that the read-only properties return, and runs
 * CheckWidgets, Init, BindingEvent, Reset and RegisterEvent on every new screen. ShowUI shows one
 * screen, hides the others and tracks the current and previous UIType, calling into Lua for the
 * newbie guide on some switches. Reset destroys all screens and rebuilds both batches.
 */
using UnityEngine;
using Common;
using Config;
using System.Collections.Generic;
using LuaScript;

namespace UILogic
{
    /// <summary>
    /// Other code reaches it through UIManager.Instance; every screen it creates is placed as a
    /// child of this manager's own GameObject and takes that GameObject's layer.
    /// </summary>
    public class UIManager : Singleton<UIManager>
    {        
        /// <summary>
        /// UI对象表
        /// </summary>
        private Dictionary<UIType, UIBase> m_uiDict = new Dictionary<UIType, UIBase>();
        /// <summary>
        /// 登录
        /// </summary>
        private UILogin m_loginUI;
        /// <summary>
        /// 服务器列表
        /// </summary>
        private UIServerList m_serverListUI;
        /// <summary>
        /// 创建角色
        /// </summary>
        private UICreateRole m_createRoleUI;
        /// <summary>
        /// 主界面
        /// </summary>
        private UIMain m_mainUI;
        /// <summary>
        /// 角色状态信息界面
        /// </summary>
        private UIRoleInfo m_roleInfoUI;
        /// <summary>
        /// 指挥中心界面
        /// </summary>
        private UICmdCenter m_cmdCenterUI;
        /// <summary>
        /// 通用建筑界面
        /// </summary>
        private UICommonBuild m_commonBuildUI;
        /// <summary>
        /// 设置界面
        /// </summary>
        private UISet m_setUI;
        /// <summary>
        /// 资源建筑界面
        /// </summary>
        private UIResBuilding m_resBuildingUI;
        /// <summary>
        /// 生产坦克界面
        /// </summary>
        private UIProduceTanks m_produceTanksUI;
        /// <summary>
        /// 仓库库存界面
        /// </summary>
        private UIDepotStore m_depotStoreUI;
        /// <summary>
        /// 坦克布阵界面
        /// </summary>
        private UIEmbattle m_embattleUI;
        /// <summary>
        /// 战斗情况界面
        /// </summary>
        private UIFight m_fightUI;
        /// <summary>
        /// 扩建界面
        /// </summary>
        private UIMinPoints m_minPointsUI;
        /// <summary>
        /// 基地界面
        /// </summary>
        private UIPoints m_pointsUI;
        /// <summary>
        /// 基地装饰界面
        /// </summary>
        private UIDecorate m_decorateUI;
        /// <summary>
        /// 排行榜界面
        /// </summary>
        private UIRank m_rankUI;
        /// <summary>
        /// 科技中心界面
        /// </summary>
        private UIScienceCenter m_scienceCenterUI;
        /// <summary>
        /// 配件库界面
        /// </summary>
        private UIPart m_partUI;
        /// <summary>
        /// 配件强化重生界面
        /// </summary>
        private UIPartStrengthen m_partStrengthenUI;
        /// <summary>
        /// 侦查报告界面
        /// </summary>
        private UISpyReport m_spyReportUI;
        /// <summary>
        /// 集合界面
        /// </summary>
        private UICollectList m_collectListUI;
        /// <summary>
        /// 资源包裹界面
        /// </summary>
        private UIGoods m_goodsUI;
        /// <summary>
        /// 单体部队详细界面
        /// </summary>
        private UITroopDetaile m_troopDetaileUI;
        /// <summary>
        /// 邮件界面
        /// </summary>
        private UIMail m_mailUI;
        /// <summary>
        /// 读写邮件界面
        /// </summary>
        private UIReadWriteMail m_readWriteMailUI;
        /// <summary>
        /// 回访报告界面
        /// </summary>
        private UIReturnReport m_returnReportUI;
        /// <summary>
        /// 战斗报告界面
        /// </summary>
        private UIBattleReport m_battleReportUI;
        /// <summary>
        /// 任务界面
        /// </summary>
        private UITask m_taskUI;
        /// <summary>
        /// 聊天界面
        /// </summary>
        private UIChat m_chatUI;
        /// <summary>
        /// 战力情况界面
        /// </summary>
        private UIPowerLead m_powerLeadUI;
        /// <summary>
        /// 坦克选择界面
        /// </summary>
        private UITankDepot m_tankDepotUI;
        /// <summary>
        /// 活动界面
        /// </summary>
        private UIActivityNotice m_activityNoticeUI;
        /// <summary>
        /// 七日礼界面
        /// </summary>
        private UI7DaysAward m_sevenDaysAwardUI;
        /// <summary>
        /// 签到界面
        /// </summary>
        private UISignIn m_signInUI;
        /// <summary>
        /// 充值界面
        /// </summary>
        private UIRecharge m_rechargeUI;
        /// <summary>
        /// VIP特权界面
        /// </summary>
        private UIVIP m_vipUI;
        /// <summary>
        /// 其他设置界面
        /// </summary>
        private UIOtherSet m_otherSetUI;
        /// <summary>
        /// 建筑快捷选择界面
        /// </summary>
        private UIResBuildArea m_resBuildAreaUI;
        /// <summary>
        /// 建造资源界面
        /// </summary>
        private UIBuildRes m_buildResUI;
        /// <summary>
        /// 排行榜界面
        /// </summary>
        private UIRankingList m_rankingListUI;
        /// <summary>
        /// 创建工会界面
        /// </summary>
        private UICreateGuild m_createGuildUI;
        /// <summary>
        /// 工会界面
        /// </summary>
        private UIGuild m_guildUI;
        /// <summary>
        /// 工会科技界面
        /// </summary>
        private UIGuildScience m_guildScienceUI;
        /// <summary>
        /// 副本列表
        /// </summary>
        private UIInstanceList m_instanceListUI;
        /// <summary>
        /// 副本据点界面
        /// </summary>
        private UIInstancePoints m_instancePointsUI;
        /// <summary>
        /// 副本据点详细
        /// </summary>
        private UIInstancePointsDetaile m_instancePointsDetaileUI;
        /// <summary>
        /// 工会商店
        /// </summary>
        private UIGuildShop m_guildShopUI;
        /// <summary>
        /// 工会事件
        /// </summary>
        private UIGuildEvent m_guildEventUI;
        /// <summary>
        /// 驻扎部队详细
        /// </summary>
        private UIStationTroopsDetaile m_stationTroopsDetaileUI;
        /// <summary>
        /// 工坊页面
        /// </summary>
        private UIDeviceWorkshop m_deviceWorkshopUI;
        /// <summary>
        /// Buff细节
        /// </summary>
        private UIBuffInfo m_buffInfoUI;
        /// <summary>
        /// 坦克信息
        /// </summary>
        private UITankInfo m_tankInfoUI;
        /// <summary>
        /// 帮助界面
        /// </summary>
        private UIHelp m_helpUI;
        /// <summary>
        /// 首冲双倍
        /// </summary>
        private UIFirstRechargeDouble m_firstRechargeDoubleUI;
        /// <summary>
        /// 首冲送钻
        /// </summary>
        private UIFirstRechargeGift m_firstRechargeGiftUI;
        /// <summary>
        /// 前端发送通知界面
        /// </summary>
        private UINotice m_noticeUI;
        /// <summary>
        /// 坦克详情界面
        /// </summary>
        private UITankSlot m_tankSlotUI;
        /// <summary>
        /// 成长计划界面
        /// </summary>
        private UIGrowthPlan m_growthPlanUI;
        /// <summary>
        /// 基地守护界面
        /// </summary>
        private UIKeepPossy m_keepPossyUI;
        /// <summary>
        /// 卡夫卡宝箱界面
        /// </summary>
        private UIKafkaTreasure m_kafkaTreasureUI;
        /// <summary>
        /// 工会势力争夺界面
        /// </summary>
        private UIGuildPowerRace m_guildPowerRaceUI;
        /// <summary>
        /// VIP周福利界面
        /// </summary>
        private UIVIPWelfare m_vipWelfareUI;
        /// <summary>
        /// 大转盘界面
        /// </summary>
        private UILottery m_lotteryUI;
        /// <summary>
        /// 限时购买
        /// </summary>
        private UILimitBuy m_limitBuyUI;
        /// <summary>
        /// 充值大酬 
        /// </summary>
        private UIRechargeReward m_rechargeRewardUI;
        /// <summary>
        /// 战斗过场
        /// </summary>
        private UIFightCurtain m_fightCurtainUI;
        /// <summary>
        /// 军事演习
        /// </summary>
        private UIMilitaryExercise m_militaryExerciseUI;
        /// <summary>
        /// 军事演习成绩界面
        /// </summary>
        private UIPracticeRecord m_practiceRecordUI;
        /// <summary>
        /// 工会仓库界面
        /// </summary>
        private UIGuildDepot m_guildDepotUI;
        /// <summary>
        /// 移动BOSS
        /// </summary>
        private UIBossWar m_bossWarUI;
        /// <summary>
        /// 移动Boss设置部队
        /// </summary>
        private UIBossWarSetTroop m_bossWarSetTroopUI;
        /// <summary>
        /// 联系客服界面
        /// </summary>
        private UIContactCS m_contactCSUI;
        /// <summary>
        /// 新布阵界面
        /// </summary>
        private UINewEmbattle m_newEmbattleUI;
        /// <summary>
        /// 军团战据点详情界面
        /// </summary>
        private UIArmyWarPointDetail m_armyWarPointDetailUI;
        /// <summary>
        /// 笼城战界面
        /// </summary>
        private UIArmyWar m_armyWarUI;
        /// <summary>
        /// 红包界面
        /// </summary>
        private UIRedBag m_redBagUI;
        /// <summary>
        /// 坐标传送界面
        /// </summary>
        private UIPositionReport m_positionReportUI;
        
        /// <summary>
        /// 当前界面类型
        /// </summary>
        private UIType m_currentUIType;
        /// <summary>
        /// 前一个界面类型
        /// </summary>
        private UIType m_preUIType;
        /// <summary>
        /// Assigned when SecondBatchCreateUI adds a UIManagerScript component to the manager's
        /// GameObject; Reset does not add another one.
        /// </summary>
        private UIManagerScript m_managerScript;
        
        /// <summary>
        /// Each screen property returns a field filled by SetFirstBatchMember or
        /// SetSecondBatchMember, so it returns null until its batch has been created, or if the
        /// config has no entry for that screen.
        /// </summary>
        public UILogin LoginUI
        {
            get { return m_loginUI; }
        }

        public UIServerList ServerListUI
        {
            get { return m_serverListUI; }
        }
        /// <summary>
        /// 创建角色界面
        /// </summary>
        public UICreateRole CreateRoleUI
        {
            get { return m_createRoleUI; }
        }

        /// <summary>
        /// 主界面
        /// </summary>
        public UIMain MainUI
        {
            get { return m_mainUI; }
        }

        /// <summary>
        /// 角色状态信息界面
        /// </summary>
        public UIRoleInfo RoleInfoUI
        {
            get { return m_roleInfoUI; }
        }

        /// <summary>
        /// 指挥中心界面
        /// </summary>
        public UICmdCenter CmdCenterUI
        {
            get { return m_cmdCenterUI; }
        }

        /// <summary>
        /// 通用建筑界面
        /// </summary>
        public UICommonBuild CommonBuildUI
        {
            get { return m_commonBuildUI; }
        }

        /// <summary>
        /// 设置界面
        /// </summary>
        public UISet SetUI
        {
            get { return m_setUI; }
        }

        /// <summary>
        /// 资源建筑界面
        /// </summary>
        public UIResBuilding ResBuildingUI
        {
            get { return m_resBuildingUI; }
        }

        /// <summary>
        /// 生产坦克界面
        /// </summary>
        public UIProduceTanks ProduceTanksUI
        {
            get { return m_produceTanksUI; }
        }

        /// <summary>
        /// 仓库库存界面
        /// </summary>
        public UIDepotStore DepotStoreUI
        {
            get { return m_depotStoreUI; }
        }

        /// <summary>
        /// 坦克布阵界面
        /// </summary>
        public UIEmbattle EmbattleUI
        {
            get { return m_embattleUI; }
        }

        /// <summary>
        /// 战斗情况界面
        /// </summary>
        public UIFight FightUI
        {
            get { return m_fightUI; }
        }

        /// <summary>
        /// 扩建界面
        /// </summary>
        public UIMinPoints MinPointsUI
        {
            get { return m_minPointsUI; }
        }

        /// <summary>
        /// 基地界面
        /// </summary>
        public UIPoints PointsUI
        {
            get { return m_pointsUI; }
        }

        /// <summary>
        /// 基地装饰界面
        /// </summary>
        public UIDecorate DecorateUI
        {
            get { return m_decorateUI; }
        }
        /// <summary>
        /// 排行榜界面
        /// </summary>
        public UIRank RankUI
        {
            get { return m_rankUI; }
        }

        /// <summary>
        /// 科技中心界面
        /// </summary>
        public UIScienceCenter ScienceCenterUI
        {
            get { return m_scienceCenterUI; }
        }
        /// <summary>
        /// 配件库界面
        /// </summary>
        public UIPart PartUI
        {
            get { return m_partUI; }
        }

        /// <summary>
        /// 配件强化重生界面
        /// </summary>
        public UIPartStrengthen PartStrengthenUI
        {
            get { return m_partStrengthenUI; }
        }

        /// <summary>
        /// 侦查报告界面
        /// </summary>
        public UISpyReport SpyReportUI
        {
            get { return m_spyReportUI; }
        }
        /// <summary>
        /// 集合界面
        /// </summary>
        public UICollectList CollectListUI
        {
            get { return m_collectListUI; }
        }

        /// <summary>
        /// 资源包裹界面
        /// </summary>
        public UIGoods GoodsUI
        {
            get { return m_goodsUI; }
        }

        /// <summary>
        /// 单体部队详细界面
        /// </summary>
        public UITroopDetaile TroopDetaileUI
        {
            get { return m_troopDetaileUI; }
        }
        /// <summary>
        /// 邮件界面
        /// </summary>
        public UIMail MailUI
        {
            get { return m_mailUI; }
        }

        /// <summary>
        /// 读写邮件界面
        /// </summary>
        public UIReadWriteMail ReadWriteMailUI
        {
            get { return m_readWriteMailUI; }
        }

        /// <summary>
        /// 回访报告界面
        /// </summary>
        public UIReturnReport ReturnReportUI
        {
            get { return m_returnReportUI; }
        }

        /// <summary>
        /// 战斗报告界面
        /// </summary>
        public UIBattleReport BattleReportUI
        {
            get { return m_battleReportUI; }
        }
        /// <summary>
        /// 任务界面
        /// </summary>
        public UITask TaskUI
        {
            get { return m_taskUI; }
        }

        /// <summary>
        /// 聊天界面
        /// </summary>
        public UIChat ChatUI
        {
            get { return m_chatUI; }
        }
        /// <summary>
        /// 战力情况界面
        /// </summary>
        public UIPowerLead PowerLeadUI
        {
            get { return m_powerLeadUI; }
        }
        /// <summary>
        /// 坦克选择
        /// </summary>
        public UITankDepot TankDepotUI
        {
            get { return m_tankDepotUI; }
        }

        /// <summary>
        /// 活动界面
        /// </summary>
        public UIActivityNotice ActivityNoticeUI
        {
            get { return m_activityNoticeUI; }
        }

        /// <summary>
        /// 七日礼界面
        /// </summary>
        public UI7DaysAward SevenDaysAwardUI
        {
            get { return m_sevenDaysAwardUI; }
        }
        /// <summary>
        /// 签到界面
        /// </summary>
        public UISignIn SignInUI
        {
            get { return m_signInUI; }
        }
        /// <summary>
        /// 充值界面
        /// </summary>
        public UIRecharge RechargeUI
        {
            get { return m_rechargeUI; }
        }

        /// <summary>
        /// VIP特权界面
        /// </summary>
        public UIVIP VIPUI
        {
            get { return m_vipUI; }
        }

        /// <summary>
        /// 其他设置界面
        /// </summary>
        public UIOtherSet OtherSetUI
        {
            get { return m_otherSetUI; }
        }

        /// <summary>
        /// 建筑快捷选择界面
        /// </summary>
        public UIResBuildArea ResBuildAreaUI
        {
            get { return m_resBuildAreaUI; }
        }

        /// <summary>
        /// 建造资源界面
        /// </summary>
        public UIBuildRes BuildResUI
        {
            get { return m_buildResUI; }
        }

        /// <summary>
        /// 排行榜界面
        /// </summary>
        public UIRankingList RankingListUI
        {
            get { return m_rankingListUI; }
        }

        /// <summary>
        /// 创建公会界面
        /// </summary>
        public UICreateGuild CreateGuildUI
        {
            get { return m_createGuildUI; }
        }

        /// <summary>
        /// 公会界面
        /// </summary>
        public UIGuild GuildUI
        {
            get { return m_guildUI; }
        }


        /// <summary>
        /// 公会科技界面
        /// </summary>
        public UIGuildScience GuildScienceUI
        {
            get { return m_guildScienceUI; }
        }

        /// <summary>
        /// 副本列表界面
        /// </summary>
        public UIInstanceList InstanceListUI
        {
            get { return m_instanceListUI; }
        }

        /// <summary>
        /// 副本据点界面
        /// </summary>
        public UIInstancePoints InstancePointsUI
        {
            get { return m_instancePointsUI; }
        }

        /// <summary>
        /// 副本据点详细界面
        /// </summary>
        public UIInstancePointsDetaile InstancePointsDetaileUI
        {
            get { return m_instancePointsDetaileUI; }
        }
        /// <summary>
        /// 工会商店界面
        /// </summary>
        public UIGuildShop GuildShopUI
        {
            get { return m_guildShopUI; }
        }

        /// <summary>
        /// 工会事件界面
        /// </summary>
        public UIGuildEvent GuildEventUI
        {
            get { return m_guildEventUI; }
        }
        /// <summary>
        /// 驻扎部队详细
        /// </summary>
        public UIStationTroopsDetaile StationTroopsDetaileUI
        {
            get { return m_stationTroopsDetaileUI; }
        }

        /// <summary>
        /// 工坊界面
        /// </summary>
        public UIDeviceWorkshop DeviceWorkshopUI
        {
            get { return m_deviceWorkshopUI; }
        }

        /// <summary>
        /// Buff详情
        /// </summary>
        public UIBuffInfo BuffInfoUI
        {
            get { return m_buffInfoUI; }
        }

        /// <summary>
        /// 坦克信息
        /// </summary>
        public UITankInfo TankInfoUI
        {
            get { return m_tankInfoUI; }
        }

        /// <summary>
        /// 帮助界面
        /// </summary>
        public UIHelp HelpUI
        {
            get { return m_helpUI; }
        }

        /// <summary>
        /// 首冲双倍界面
        /// </summary>
        public UIFirstRechargeDouble FirstRechargeDoubleUI
        {
            get { return m_firstRechargeDoubleUI; }
        }

        /// <summary>
        /// 首冲送钻界面
        /// </summary>
        public UIFirstRechargeGift FirstRechargeGiftUI
        {
            get { return m_firstRechargeGiftUI; }
        }

        /// <summary>
        /// 前端发送通知界面
        /// </summary>
        public UINotice NoticeUI
        {
            get { return m_noticeUI; }
        }

        /// <summary>
        /// 坦克详情界面
        /// </summary>
        public UITankSlot TankSlotUI
        {
            get { return m_tankSlotUI; }
        }

        /// <summary>
        /// 成长计划界面
        /// </summary>
        public UIGrowthPlan GrowthPlanUI
        {
            get { return m_growthPlanUI; }
        }
        /// <summary>
        /// 基地守护界面
        /// </summary>
        public UIKeepPossy KeepPossyUI
        {
            get { return m_keepPossyUI; }
        }
        /// <summary>
        /// 卡夫卡宝箱
        /// </summary>
        public UIKafkaTreasure KafkaTreasureUI
        {
            get { return m_kafkaTreasureUI; }
        }
        /// <summary>
        /// 势力争夺界面
        /// </summary>
        public UIGuildPowerRace GuildPowerRaceUI
        {
            get { return m_guildPowerRaceUI; }
        }

        /// <summary>
        /// VIP周福利
        /// </summary>
        public UIVIPWelfare VIPWelfareUI
        {
            get { return m_vipWelfareUI; }
        }
        /// <summary>
        /// 大转盘界面
        /// </summary>
        public UILottery LotteryUI
        {
            get { return m_lotteryUI; }
        }
        /// <summary>
        /// 限时购买界面
        /// </summary>
        public UILimitBuy LimitBuyUI
        {
            get { return m_limitBuyUI; }
        }

        /// <summary>
        /// 充值大酬界面 
        /// </summary>
        public UIRechargeReward RechargeRewardUI
        {
            get { return m_rechargeRewardUI; }
        }
        /// <summary>
        /// 战斗过场
        /// </summary>
        public UIFightCurtain FightCurtainUI
        {
            get { return m_fightCurtainUI; }
        }
        /// <summary>
        /// 军事演习
        /// </summary>
        public UIMilitaryExercise MilitaryExerciseUI
        {
            get { return m_militaryExerciseUI; }
        }

        /// <summary>
        /// 军事演习成绩界面
        /// </summary>
        public UIPracticeRecord PracticeRecordUI
        {
            get { return m_practiceRecordUI; }
        }
        /// <summary>
        /// 工会仓库
        /// </summary>
        public UIGuildDepot GuildDepotUI
        {
            get { return m_guildDepotUI; }
        }

        /// <summary>
        /// Filled by SetSecondBatchMember from the BossWar entry, like the other second-batch
        /// properties.
        /// </summary>
        public UIBossWar BossWarUI
        {
            get { return m_bossWarUI; }
        }

        public UIBossWarSetTroop BossWarSetTroopUI
        {
            get { return m_bossWarSetTroopUI; }
        }
        /// <summary>
        /// 联系客服界面
        /// </summary>
        public UIContactCS ContactCSUI
        {
            get { return m_contactCSUI; }
        }

        /// <summary>
        /// 新布阵
        /// </summary>
        public UINewEmbattle NewEmbattleUI
        {
            get { return m_newEmbattleUI; }
        }

        /// <summary>
        /// 军团战据点详情界面
        /// </summary>
        public UIArmyWarPointDetail ArmyWarPointDetailUI
        {
            get { return m_armyWarPointDetailUI; }
        }

        /// <summary>
        /// 笼城战界面
        /// </summary>
        public UIArmyWar ArmyWarUI
        {
            get { return m_armyWarUI; }
        }

        /// <summary>
        /// 红包界面
        /// </summary>
        public UIRedBag RedBagUI
        {
            get { return m_redBagUI; }
        }

        /// <summary>
        /// 坐标传送界面
        /// </summary>
        public UIPositionReport PositionReportUI
        {
            get { return m_positionReportUI; }
        }

        /// <summary>
        /// 当前界面类型
        /// </summary>
        public UIType CurrentUIType
        {
            // Unknown until the first ShowUI, and again after HideUI or ResetCurrentUI; ShowUI
            // compares the requested type with this value to choose between re-showing and
            // switching.
            get { return m_currentUIType; }
        }
        /// <summary>
        /// 前一个界面类型
        /// </summary>
        public UIType PreUIType
        {
            // Updated only when ShowUI switches to a different type, taking the value current had
            // just before; HideUI resets it to Unknown, while ResetCurrentUI and Reset leave it
            // untouched.
            get { return m_preUIType; }
        }

        /// <summary>
        /// Empty; screens are built only by FirstBatchCreate, SecondBatchCreateUI and Reset.
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// 第一批创建游戏登陆前UI
        /// </summary>
        public void FirstBatchCreate()
        {
            // Collects only the screens created in this call, so the lifecycle loop below never
            // runs again on screens from the other batch that are already in m_uiDict.
            List<UIBase> needCheckUIList = new List<UIBase>();
            Dictionary<uint, UIPrefabInfo> infoDict = ConfigManager.Instance.UIPrefabConfig.GetInfoDict();
            foreach (UIPrefabInfo value in infoDict.Values)
            {
                // Entries whose LoadBatch is neither 1 nor 2, for example 0 or 3, are created by
                // neither batch, so GetUI for their type logs an error and returns null.
                if (value.LoadBatch != 1)
                    continue;
                GameObject uiPrefab = ResourcesManager.LoadPrefab(value.Prefab);
                // AddChild instantiates the prefab under the manager's GameObject, and SetLayer
                // then moves the whole new hierarchy onto the manager's layer.
                GameObject go = NGUITools.AddChild(gameObject, uiPrefab);
                NGUITools.SetLayer(go, gameObject.layer);
                // The prefab root must carry a UIBase component, or the next line dereferences
                // null.
                UIBase uiBase = go.GetComponent<UIBase>();
                // The type comes from the config row, not from the prefab, so the same prefab
                // under two config rows would register as two screens.
                uiBase.CurUIType = (UIType)value.Type;
                // Dictionary.Add throws on a duplicate key, so two config rows with the same Type,
                // or a second FirstBatchCreate without DestroyAllUI first, raises an
                // ArgumentException here; Reset clears the dictionary before rebuilding for that
                // reason.
                m_uiDict.Add(uiBase.CurUIType, uiBase);
                
                needCheckUIList.Add(uiBase);            //因为绑定事件放到了第二批，必须在这里统一checkwidgets，否则回调中找到的widget为空
            }

            // Fields are filled after every screen of the batch is in the dictionary but before
            // any lifecycle call, so lifecycle code that reads these UIManager properties already
            // gets non-null values.
            SetFirstBatchMember();

            foreach (var item in needCheckUIList)
            {
                // Screen adaptation runs before CheckWidgets, so widgets are looked up on the
                // already adjusted layout.
                Adjust.Instance.AdaptiveUI(item.mRoot);
                Adjust.Instance.AdaptiveBackground(item.mBackgroundSprite);
                Adjust.Instance.AdaptiveFullScreenSprite(item.mFullScreenSprite);
                // Each screen goes through all five calls before the next screen starts, so one
                // screen's Init or BindingEvent can run before a later screen in the same batch
                // has had CheckWidgets.
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
                item.RegisterEvent();
            }
        }

        /// <summary>
        /// Only the three pre-login screens are stored here; every other screen field stays null
        /// until SetSecondBatchMember.
        /// </summary>
        private void SetFirstBatchMember()
        {
            m_serverListUI = GetUI<UIServerList>(UIType.ServerList);
            m_loginUI = GetUI<UILogin>(UIType.Login);            
            m_createRoleUI = GetUI<UICreateRole>(UIType.CreateRole);
        }

        /// <summary>
        /// Public entry point for the second batch. It adds UIManagerScript only after all
        /// second-batch screens exist and have run their lifecycle; calling it twice would hit the
        /// duplicate-key throw in SecondBatchCreate.
        /// </summary>
        public void SecondBatchCreateUI()
        {
            SecondBatchCreate();
            m_managerScript = gameObject.AddComponent<UIManagerScript>();
        }
       
        /// <summary>
        /// 重置界面，用于账号切换
        /// </summary>
        public void Reset()
        {            
            // All screens are destroyed and both batches rebuilt in order, but m_currentUIType and
            // m_preUIType keep their old values, so a later ShowUI of the old current type takes
            // the same-type path.
            DestroyAllUI();
            FirstBatchCreate();
            SecondBatchCreate();
        }

        /// <summary>
        /// Same steps as FirstBatchCreate, applied to entries with LoadBatch 2.
        /// </summary>
        private void SecondBatchCreate()
        {
            List<UIBase> needCheckUIList = new List<UIBase>();
            Dictionary<uint, UIPrefabInfo> infoDict = ConfigManager.Instance.UIPrefabConfig.GetInfoDict();
            foreach (UIPrefabInfo value in infoDict.Values)
            {
                if (value.LoadBatch != 2)
                    continue;
                GameObject uiPrefab = ResourcesManager.LoadPrefab(value.Prefab);
                GameObject go = NGUITools.AddChild(gameObject, uiPrefab);
                NGUITools.SetLayer(go, gameObject.layer);
                UIBase uiBase = go.GetComponent<UIBase>();
                uiBase.CurUIType = (UIType)value.Type;
                // Throws on a duplicate key, including a type already registered by the first
                // batch.
                m_uiDict.Add(uiBase.CurUIType, uiBase);

                needCheckUIList.Add(uiBase);            //因为绑定事件放到了第二批，必须在这里统一checkwidgets，否则回调中找到的widget为空
            }

            // As in the first batch, fields are filled before any second-batch lifecycle call, so
            // those calls can read properties such as MainUI.
            SetSecondBatchMember();

            foreach (var item in needCheckUIList)
            {
                Adjust.Instance.AdaptiveUI(item.mRoot);
                Adjust.Instance.AdaptiveBackground(item.mBackgroundSprite);
                Adjust.Instance.AdaptiveFullScreenSprite(item.mFullScreenSprite);
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
                item.RegisterEvent();
            }
        }
        
        /// <summary>
        /// Each GetUI logs an error and leaves the field null when the type is missing from the
        /// dictionary, and the as-cast in GetUI also yields null when the registered component is
        /// not of the requested class.
        /// </summary>
        private void SetSecondBatchMember()
        {
            m_mainUI = GetUI<UIMain>(UIType.Main);
            m_roleInfoUI = GetUI<UIRoleInfo>(UIType.RoleInfo);            
            m_cmdCenterUI = GetUI<UICmdCenter>(UIType.CmdCenter);            
            m_commonBuildUI = GetUI<UICommonBuild>(UIType.CommonBuild);            
            m_setUI = GetUI<UISet>(UIType.Set);            
            m_resBuildingUI = GetUI<UIResBuilding>(UIType.ResBuilding);
            m_produceTanksUI = GetUI<UIProduceTanks>(UIType.ProduceTanks);
            m_depotStoreUI = GetUI<UIDepotStore>(UIType.DepotStore);
            m_embattleUI = GetUI<UIEmbattle>(UIType.Embattle);
            m_fightUI = GetUI<UIFight>(UIType.Fight);
            m_minPointsUI = GetUI<UIMinPoints>(UIType.MinPoints);
            m_pointsUI = GetUI<UIPoints>(UIType.Points);
            m_decorateUI = GetUI<UIDecorate>(UIType.Decorate);
            m_rankUI = GetUI<UIRank>(UIType.Rank);
            m_scienceCenterUI = GetUI<UIScienceCenter>(UIType.ScienceCenter);
            m_partUI = GetUI<UIPart>(UIType.Part);
            m_partStrengthenUI = GetUI<UIPartStrengthen>(UIType.PartStrengthen);
            m_spyReportUI = GetUI<UISpyReport>(UIType.SpyReport);
            m_collectListUI = GetUI<UICollectList>(UIType.CollectList);
            m_goodsUI = GetUI<UIGoods>(UIType.Goods);
            m_troopDetaileUI = GetUI<UITroopDetaile>(UIType.TroopDetaile);
            m_mailUI = GetUI<UIMail>(UIType.Mail);
            m_readWriteMailUI=GetUI<UIReadWriteMail>(UIType.ReadWriteMail);
            m_returnReportUI = GetUI<UIReturnReport>(UIType.ReturnReport);
            m_battleReportUI = GetUI<UIBattleReport>(UIType.BattleReport);
            m_taskUI = GetUI<UITask>(UIType.Task);            
            m_chatUI = GetUI<UIChat>(UIType.Chat);
            m_powerLeadUI = GetUI<UIPowerLead>(UIType.PowerLead);
            m_tankDepotUI = GetUI<UITankDepot>(UIType.TankDepot);
            m_activityNoticeUI = GetUI<UIActivityNotice>(UIType.ActivityNotice);
            m_sevenDaysAwardUI = GetUI<UI7DaysAward>(UIType.SevenDaysAward);
            m_signInUI = GetUI<UISignIn>(UIType.SignIn);
            m_rechargeUI = GetUI<UIRecharge>(UIType.Recharge);
            m_vipUI = GetUI<UIVIP>(UIType.VIP);
            m_otherSetUI = GetUI<UIOtherSet>(UIType.OtherSet);
            m_resBuildAreaUI = GetUI<UIResBuildArea>(UIType.ResBuildArea);
            m_buildResUI = GetUI<UIBuildRes>(UIType.BuildRes);
            m_rankingListUI = GetUI<UIRankingList>(UIType.RankingList);
            m_createGuildUI = GetUI<UICreateGuild>(UIType.CreateGuild);
            m_guildUI = GetUI<UIGuild>(UIType.Guild);
            m_guildScienceUI = GetUI<UIGuildScience>(UIType.GuildScience);
            m_instanceListUI = GetUI<UIInstanceList>(UIType.InstanceList);
            m_instancePointsUI = GetUI<UIInstancePoints>(UIType.InstancePoints);
            m_instancePointsDetaileUI = GetUI<UIInstancePointsDetaile>(UIType.InstancePointsDetaile);
            m_guildShopUI = GetUI<UIGuildShop>(UIType.GuildShop);
            m_guildEventUI = GetUI<UIGuildEvent>(UIType.GuildEvent);
            m_stationTroopsDetaileUI = GetUI<UIStationTroopsDetaile>(UIType.StationTroopsDetaile);
            m_deviceWorkshopUI = GetUI<UIDeviceWorkshop>(UIType.DeviceWorkshop);
            m_buffInfoUI = GetUI<UIBuffInfo>(UIType.BuffInfo);
            m_tankInfoUI = GetUI<UITankInfo>(UIType.TankInfo);
            m_helpUI = GetUI<UIHelp>(UIType.Help);
            m_firstRechargeDoubleUI = GetUI<UIFirstRechargeDouble>(UIType.FirstRechargeDouble);
            m_firstRechargeGiftUI = GetUI<UIFirstRechargeGift>(UIType.FirstRechargeGift);
            m_noticeUI = GetUI<UINotice>(UIType.Notce);
            m_tankSlotUI = GetUI<UITankSlot>(UIType.TankSlot);
            m_growthPlanUI = GetUI<UIGrowthPlan>(UIType.GrowthPlan);
            m_keepPossyUI = GetUI<UIKeepPossy>(UIType.KeepPossy);
            m_kafkaTreasureUI = GetUI<UIKafkaTreasure>(UIType.KafkaTreasure);
            m_guildPowerRaceUI = GetUI<UIGuildPowerRace>(UIType.GuildPowerRace);
            m_vipWelfareUI = GetUI<UIVIPWelfare>(UIType.VIPWelfare);
            m_lotteryUI = GetUI<UILottery>(UIType.Lottery);
            m_limitBuyUI = GetUI<UILimitBuy>(UIType.LimitBuy);
            m_rechargeRewardUI = GetUI<UIRechargeReward>(UIType.RechargeReward);
            m_fightCurtainUI = GetUI<UIFightCurtain>(UIType.FightCurtain);
            m_militaryExerciseUI = GetUI<UIMilitaryExercise>(UIType.MilitaryExercise);
            m_practiceRecordUI = GetUI<UIPracticeRecord>(UIType.PracticeRecord);
            m_guildDepotUI = GetUI<UIGuildDepot>(UIType.GuildDepot);
            m_bossWarUI = GetUI<UIBossWar>(UIType.BossWar);
            m_bossWarSetTroopUI = GetUI<UIBossWarSetTroop>(UIType.BossWarSetTroop);
            m_contactCSUI = GetUI<UIContactCS>(UIType.ContactCS);
            m_newEmbattleUI = GetUI<UINewEmbattle>(UIType.NewEmbattle);
            m_armyWarPointDetailUI = GetUI<UIArmyWarPointDetail>(UIType.ArmyWarPointDetail);
            m_armyWarUI = GetUI<UIArmyWar>(UIType.ArmyWar);
            m_redBagUI = GetUI<UIRedBag>(UIType.RedBag);
            m_positionReportUI = GetUI<UIPositionReport>(UIType.PositionReport);
        }

        /// <summary>
        /// Unity's Destroy removes the objects only at the end of the current frame, while the
        /// dictionary is emptied at once, so during a Reset the old and new screens coexist under
        /// the manager until that frame ends.
        /// </summary>
        private void DestroyAllUI()
        {
            foreach (KeyValuePair<UIType, UIBase> kv in m_uiDict)
            {
                Destroy(kv.Value.gameObject);
            }
            // The cached screen fields are not cleared here and keep pointing at the destroyed
            // objects until the batch setters assign them again.
            m_uiDict.Clear();     
        }
      
        /// <summary>
        /// 显示界面,如果界面已经显示则刷新显示，关闭其他界面
        /// </summary>
        /// <param name="showUIType">显示的界面类型</param>
        public void ShowUI(UIType showUIType)
        {
            // 显示界面类型相同，则刷新显示
            bool isSameCurUIType = (showUIType == m_currentUIType);
            // On the same type, the screen is shown only if it is hidden, other screens are left
            // as they are, and m_preUIType does not change.
            if (isSameCurUIType)
            {
                if (!IsShow(m_currentUIType))
                { 
                    m_uiDict[m_currentUIType].Show();
                }
            }
            else
            {
                // Switching walks every registered screen: it shows the requested one if it is
                // hidden and hides every other one that is visible. A type missing from the
                // dictionary still hides all visible screens.
                foreach (KeyValuePair<UIType, UIBase> kv in m_uiDict)
                {
                    if (showUIType == kv.Key)
                    {
                        if (!IsShow(showUIType))
                        {
                            kv.Value.Show();
                        }
                    }
                    else
                    {
                        if (IsShow(kv.Key))
                        {
                            kv.Value.Hide();
                        }
                    }
                }

                // The old current type becomes the previous type, then the new type becomes
                // current.
                m_preUIType = m_currentUIType;

                // Example: with current Main, ShowUI(Mail) shows Mail, hides Main, and leaves pre
                // as Main and current as Mail; calling ShowUI(Mail) again takes the same-type path
                // and changes neither value.
                m_currentUIType = showUIType;
            }

            // 显示主界面时启动帮助提示计时
            if(showUIType == UIType.Main)
            {
                // Runs on every ShowUI(Main), both when re-showing and when switching, and needs
                // the second batch to have filled MainUI.
                UIManager.Instance.MainUI.StartHelpTipsClock();
            }

            // 如果显示界面类型相同且是主界面，或者不同时Game状态，说发生了界面更换
            if ((isSameCurUIType && showUIType == UIType.Main) || (!isSameCurUIType && GameState.GameStateManager.Instance.CurrState == GameState.StateType.Game))
            {


                // Reached when Main is shown again as the current screen, or on any switch while
                // the game state is Game. Switching from Main to Mail during Game calls both Lua
                // methods, but a second ShowUI(Mail) does not.
                CallLuaMethod.Instance.NewbieGuideShowUI((int)showUIType);

                //根据配置，界面显示的时候清除其他界面（因为之前的界面影响了新手引导的界面）
                LuaScript.CallLuaMethod.Instance.HideAllUI();
            }
        }

        /// <summary>
        /// 显示界面满标签类型
        /// </summary>
        /// <param name="uiType">界面类型:Main:主界面 ScienceCenter:科技中心界面 Part:配件库界面 PartStrengthen:配件强化重生界面</param>
        /// <param name="uiTabType">界面标签类型</param>
        public void ShowUITab(UIType uiType , uint uiTabType)
        {
            // uiTabType is unsigned, so this check passes only for 0, which shows the screen
            // through ShowUI without choosing a tab.
            if (uiTabType <= 0)
            {
                ShowUI(uiType);
                return;
            }
            // A nonzero tab is handed to the screen's own tab method and ShowUI is not called
            // here. Types without a case, and the three empty cases below, do nothing for a
            // nonzero tab.
            switch (uiType)
            {
                case UIType.ScienceCenter:
                    UIManager.Instance.ScienceCenterUI.ShowTab((EScienceCenterTab)uiTabType);
                    break;
                case UIType.Part:
                    UIManager.Instance.PartUI.ShowTab((EPartTab)uiTabType);
                    break;
                case UIType.PartStrengthen:
                    break;
                case UIType.SpyReport:
                    break;
                case UIType.CollectList:
                    break;
                case UIType.Goods:
                    // The tab number selects the Goods main tab, and the sub tab is always Res.
                    UIManager.Instance.GoodsUI.ShowTab((EGoodsTab)uiTabType , EGoodsSubTab.Res);
                    break;
                case UIType.RoleInfo:
                    UIManager.Instance.RoleInfoUI.ShowTab((ERoleInfoTab)uiTabType);
                    break;
                case UIType.ProduceTanks:
                    // ProduceTanks is the one case that calls ShowFact1Tab instead of ShowTab.
                    UIManager.Instance.ProduceTanksUI.ShowFact1Tab((ETankFactTab)uiTabType);
                    break;
                case UIType.Task:
                    UIManager.Instance.TaskUI.ShowTab((ETaskTabType)uiTabType);
                    break;
            }
        }

        /// <summary>
        /// 隐藏界面
        /// </summary>
        /// <param name="uiType"></param>
        public void HideUI(UIType uiType)
        {
            // Nothing changes when the screen is already hidden or is not registered; IsShow logs
            // an error in the second case.
            if (IsShow(uiType))
            {
                m_uiDict[uiType].Hide();

                // Both tracked types are cleared even when uiType is not the current screen. For
                // example, with current Mail and pre Main, hiding a visible Chat sets both to
                // Unknown while Mail stays visible.
                m_currentUIType = UIType.Unknown;

                m_preUIType = UIType.Unknown;
            }            
        }

        /// <summary>
        /// 是否正在显示界面
        /// </summary>
        /// <param name="uiType"></param>
        /// <returns></returns>
        public bool IsShow(UIType uiType)
        {
            // Unknown returns false right away, without a lookup or an error log.
            if (uiType == UIType.Unknown)
            {
                return false;
            }
            UIBase ui;
            if (m_uiDict.TryGetValue(uiType, out ui))
            {
                // Visibility is the active state NGUITools reports for the screen's mPanel, not
                // for the screen's root GameObject.
                return NGUITools.GetActive(ui.mPanel);
            }
            else
            {
                // A registered type that is missing, for example one from a batch not yet created,
                // is logged and treated as hidden.
                Output.Error(string.Format("UIManager.IsShow(), uiType={0} is error", uiType));
                return false;
            }
        }

        /// <summary>
        /// 根据界面类型获得UI对象
        /// </summary>
        /// <param name="uiType"></param>
        /// <returns></returns>
        public T GetUI<T>(UIType uiType) where T : UIBase
        {
            // A missing type is logged and returns null.
            if (m_uiDict.ContainsKey(uiType))
            {
                // If the screen is registered but is not a T, the as-cast returns null without
                // logging.
                return m_uiDict[uiType] as T;
            }
            else
            {
                Output.Error(string.Format("UIManager.GetUI() uiType={0} ui does not exist!", uiType));
                return null;
            }

        }

        /// <summary>
        /// 当前显示的界面清空
        /// </summary>
        public void ResetCurrentUI()
        {
            // Only the current type is cleared. A following ShowUI of the same screen then takes
            // the switching path, which hides every other visible screen and sets m_preUIType to
            // Unknown.
            m_currentUIType = UIType.Unknown;
        }

        /// <summary>
        /// UI是否已经创建
        /// </summary>
        /// <param name="uiType"></param>
        /// <returns></returns>
        public bool IsCreate(UIType uiType)
        {
            // Reports only whether the type is registered, whether or not its screen is visible.
            if (m_uiDict.ContainsKey(uiType))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 通过UIType找到UI对象中的对象
        /// </summary>
        /// <param name="uiType"></param>
        /// <returns></returns>
        public GameObject FindObjInUI(UIType uiType, string objName)
        {
            UIBase uiBase;
            if (m_uiDict.TryGetValue(uiType, out uiBase))
            {
                // Searches for objName under the screen's transform through Global.GetTransform.
                Transform findTrans = Global.GetTransform(uiBase.transform, objName);
                if (findTrans != null)
                {
                    return findTrans.gameObject;
                }
            }
            // Returns null without logging both when the type is not registered and when no
            // matching object is found, unlike GetUI, which logs a missing type.
            return null;
        }
    }
}
