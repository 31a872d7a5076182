/*
 * Holds the game's data tables in one singleton, each loaded from a resource path and read by the
 * rest of the client through a matching property. Every table except the server list is a field
 * created along with the manager, so its property returns an object before any load, and the
 * method that fills it decides when its data is present. Init loads the bulk of the tables from
 * configs/ paths. LoadBasicsConfig and LoadUpdateUIConfig fill the update, asset bundle, channel
 * and update UI tables, LoadWorldMapData fills the map table, and FillServerList builds the server
 * list from JSON text. Within Init, the voice-choice table has to be loaded before the closing
 * step that picks a voice, because the chosen entry's paths feed the voice and fight-voice tables;
 * ReloadVoiceConfig repeats that step for another choice.
 */
using Common;
using UnityEngine;
using Logic;
using DataProperty;

namespace Config
{
	/// <summary>
	/// Derives from Singleton&lt;ConfigManager&gt;. FillServerList uses transform, so the base is a
	/// Unity component and the manager sits on a GameObject that can hold child objects. Init
	/// reaches this same instance through Singleton&lt;ConfigManager&gt;.Instance when it reads the
	/// voice-choice table.
	/// </summary>
	public class ConfigManager 
    : Singleton<ConfigManager>
	{	
		/// <summary>
		/// PlayerPrefs key that Init reads to find the player's voice choice. The stored string is
		/// used as a key into the string-keyed voice-choice table, so it takes effect only when it
		/// equals one of that table's keys. Being const, the value is compiled into each caller
		/// that reads it.
		/// </summary>
		public const string cVoiceChoiceID = "voiceID";
		/// <summary>
		/// Fallback voice-choice key, used when the stored choice is empty or has no row. Init
		/// indexes the dictionary with it directly instead of calling TryGetValue, so
		/// configs/voiceChoices needs a row with this key. Without one, Dictionary's indexer throws
		/// KeyNotFoundException and neither voice table is loaded.
		/// </summary>
		public const string cVoiceDefaultID = "1";
		#region Config对象
		#region 创建新的Config
		/// <summary>
		/// The one table not created with the manager. It stays null, and the ServerListConfig
		/// property returns null, until FillServerList first runs and adds it as a component on a
		/// new child GameObject.
		/// </summary>
		private ServerListConfig m_serverListConfig;
		/// <summary>
		/// One of three int-keyed tables, with sign-in and tank ground color; the others use uint,
		/// string or ushort keys, and a lookup must use the declared key type. Like the fields
		/// below, it is constructed here, so its property is non-null before Init loads it.
		/// </summary>
		private DictConfig<int, RoleLevelInfo> m_roleLevelConfig = new DictConfig<int , RoleLevelInfo>();
		private DictConfig<uint, BuildingLandParcelInfo> m_buildingLandParcelConfig = new DictConfig<uint, BuildingLandParcelInfo>();
		private DictConfig<uint, BuildingLvlInfo> m_buildingLvlConfig = new DictConfig<uint, BuildingLvlInfo>();
		private DictConfig<uint, TankProduceInfo> m_tankProduceConfig = new DictConfig<uint, TankProduceInfo>();
		private DictConfig<uint, TankAttrInfo> m_tankAttrConfig = new DictConfig<uint, TankAttrInfo>();
		private DictConfig<uint, AttackTypeInfo> m_attackTypeConfig = new DictConfig<uint, AttackTypeInfo>();
		private DictConfig<uint, ResBuildingSumInfo> m_resBuildingSumConfig = new DictConfig<uint, ResBuildingSumInfo>();
        /// <summary>
        /// Named for resource production but filled from configs/resource in Init, so a search of
        /// the asset paths for the field's name will not find its source.
        /// </summary>
        private DictConfig<uint, ResourceInfo> m_resProduceConfig = new DictConfig<uint, ResourceInfo>();
        /// <summary>
        /// Filled from configs/cmdGrade and exposed as CmdLvlConfig, so the field name, the
        /// property name and the path all differ.
        /// </summary>
        private DictConfig<uint, CmdLvlInfo> m_cmdLvlCofig = new DictConfig<uint, CmdLvlInfo>();
        /// <summary>
        /// The formula and settings tables use ObjectConfig, which takes only an info type.
        /// DictConfig also takes a key type and exposes its rows through GetInfoDict, and
        /// ListConfig exposes its rows through GetInfoList; Init and ReloadVoiceConfig use those
        /// two calls.
        /// </summary>
        private ObjectConfig<BaseFormulaInfo> m_baseFormulaConfig = new ObjectConfig<BaseFormulaInfo>();

		private ObjectConfig<FailTipsInfo> m_failTipsConfig = new ObjectConfig<FailTipsInfo>();
		private DictConfig<uint, PointsInfo> m_pointsConfig = new DictConfig<uint, PointsInfo>();
		private DictConfig<uint, MinPointsInfo> m_minPointsConfig = new DictConfig<uint, MinPointsInfo>();
		private DictConfig<uint, EffectInfo> m_effectConfig = new DictConfig<uint, EffectInfo>();
		/// <summary>
		/// Model and sprite twinkle share ModelTwinkleInfo, so only the Init paths
		/// configs/modelTwinkle and configs/spriteTwinkle tell them apart. Swapping the two Load
		/// calls would still compile and would quietly swap their contents.
		/// </summary>
		private ObjectConfig<ModelTwinkleInfo> m_modelTwinkleConfig = new ObjectConfig<ModelTwinkleInfo>();
		private ObjectConfig<ModelTwinkleInfo> m_spriteTwinkleConfig = new ObjectConfig<ModelTwinkleInfo>();
		private ObjectConfig<ModelAlphaTwinkleInfo> m_modelAlphaTwinkleConfig = new ObjectConfig<ModelAlphaTwinkleInfo>();
		private DictConfig<uint, TankModelInfo> m_tankModelConfig = new DictConfig<uint, TankModelInfo>();
		private DictConfig<uint, TankEffectInfo> m_tankEffectConfig = new DictConfig<uint, TankEffectInfo>();
		private DictConfig<uint, TankFightInfo> m_tankFightConfig = new DictConfig<uint, TankFightInfo>();
		/// <summary>
		/// Filled from configs/tankModelShowSequence and exposed as TankModelShowSequence, one of
		/// the properties without the Config suffix.
		/// </summary>
		private DictConfig<uint, TankShowSequenceInfo> m_TankModelShowSequence = new DictConfig<uint, TankShowSequenceInfo>();
		/// <summary>
		/// Held in a ListConfig, so unlike the keyed tables around it there is no key type to look
		/// a formation up by.
		/// </summary>
		private ListConfig<FightFormationInfo> m_fightFormationConfig = new ListConfig<FightFormationInfo>();
		private ObjectConfig<FightSystemInfo> m_fightSystemConfig = new ObjectConfig<FightSystemInfo>();
		private ObjectConfig<PrefabInfo> m_prefabConfig = new ObjectConfig<PrefabInfo>();
        private DictConfig<uint, DefenseFormationInfo> m_defenseFormationConfig = new DictConfig<uint, DefenseFormationInfo>();
        private DictConfig<uint, WarehouseTankFormationInfo> m_warehouseTankFormationConfig = new DictConfig<uint, WarehouseTankFormationInfo>();
        
        /// <summary>
        /// General error codes are keyed by uint. Activity errors live in a separate table with its
        /// own row type, ActivityErrorCodeInfo, and Init loads it right after this one.
        /// </summary>
        private DictConfig<uint, ErrorCodeInfo> m_errorCodeConfig = new DictConfig<uint, ErrorCodeInfo>();
        private DictConfig<uint, ActivityErrorCodeInfo> m_activityErrorCodeConfig = new DictConfig<uint, ActivityErrorCodeInfo>();
        private ObjectConfig<UIItemPrefabInfo> m_uiItemPrefabConfig = new ObjectConfig<UIItemPrefabInfo>();
		private DictConfig<uint, BuildingSumInfo> m_buildingSumConfig = new DictConfig<uint, BuildingSumInfo>();
		private ObjectConfig<ScreenShakeInfo> m_screenShakeConfig = new ObjectConfig<ScreenShakeInfo>();
		private DictConfig<uint, RankInfo> m_rankConfig = new DictConfig<uint, RankInfo>();
		private DictConfig<uint, PrestigeInfo> m_prestigeConfig = new DictConfig<uint, PrestigeInfo>();
		/// <summary>
		/// Exposed as SingleConfig but filled from configs/singleInfo.
		/// </summary>
		private ObjectConfig<SingleInfo> m_singleConfig = new ObjectConfig<SingleInfo>();
		private DictConfig<uint, ItemInfo> m_itemConfig = new DictConfig<uint, ItemInfo>();
		private ListConfig<DecorateInfo> m_decorateConfig = new ListConfig<DecorateInfo>();
		private DictConfig<uint, SkillInfo> m_skillConfig = new DictConfig<uint, SkillInfo>();
		private DictConfig<uint, SkillUpReqInfo> m_skillUpReqConfig = new DictConfig<uint, SkillUpReqInfo>();
		private DictConfig<uint, ScienceInfo> m_scienceConfig = new DictConfig<uint, ScienceInfo>();
		private DictConfig<uint, ScienceUpReqInfo> m_scienceUpReqConfig = new DictConfig<uint, ScienceUpReqInfo>();
		private ObjectConfig<ScienceReqNameInfo> m_scienceReqNameConfig = new ObjectConfig<ScienceReqNameInfo>();
		/// <summary>
		/// Each scene camera has its own settings type. The base scene camera uses
		/// AutoCameraControllerInfo, the warehouse scene uses CameraControllerInfo, and the world
		/// scene camera further down uses WorldSceneCameraInfo, so a settings object from one scene
		/// cannot be handed to another.
		/// </summary>
		private ObjectConfig<AutoCameraControllerInfo> m_baseSceneCameraConfig = new ObjectConfig<AutoCameraControllerInfo>();
        private ObjectConfig<CameraControllerInfo> m_warehouseSceneCameraConfig = new ObjectConfig<CameraControllerInfo>();
		private ObjectConfig<PointsAnimationInfo> m_pointsAnimationConfig = new ObjectConfig<PointsAnimationInfo>();
		private ListConfig<PartPosInfo> m_partPosConfig = new ListConfig<PartPosInfo>();
		private DictConfig<uint, PartInfo> m_partConfig = new DictConfig<uint, PartInfo>();
		private DictConfig<uint, PartTankNameInfo> m_partTankNameConfig = new DictConfig<uint, PartTankNameInfo>();
		private DictConfig<uint, PartClassInfo> m_partClassConfig = new DictConfig<uint, PartClassInfo>();
		/// <summary>
		/// MapConfig is its own class rather than one of the generic wrappers, and Init does not
		/// load it. LoadWorldMapData fills it from sceneResWorld/mapData/mapData, a path outside
		/// the configs/ folder.
		/// </summary>
		private MapConfig m_mapConfig = new MapConfig();
		private ObjectConfig<PartFormulaInfo> m_partFormulaConfig = new ObjectConfig<PartFormulaInfo>();
		private DictConfig<uint, PartStrengthInfo> m_partStrengthConfig = new DictConfig<uint, PartStrengthInfo>();
		private DictConfig<uint, VIPInfo> m_vipConfig = new DictConfig<uint, VIPInfo>();
		private DictConfig<uint, PartNameInfo> m_partNameConfig = new DictConfig<uint, PartNameInfo>();
		private DictConfig<uint, PartReformInfo> m_partReformConfig = new DictConfig<uint, PartReformInfo>();
        private DictConfig<uint, SupplyLineInfo> m_supplyLineConfig = new DictConfig<uint, SupplyLineInfo>();
        private DictConfig<uint, SupplyResetCostInfo> m_supplyResetCostConfig = new DictConfig<uint, SupplyResetCostInfo>();
        private DictConfig<uint, OtherGoodsInfo> m_otherGoodsConfig = new DictConfig<uint, OtherGoodsInfo>();
        private DictConfig<uint, CellTerrainInfo> m_cellTerrainConfig = new DictConfig<uint, CellTerrainInfo>();
        private DictConfig<uint, DepotMaterialInfo> m_depotMaterialConfig = new DictConfig<uint, DepotMaterialInfo>();
        private DictConfig<uint, SpySpendInfo> m_spySpendConfig = new DictConfig<uint, SpySpendInfo>();
        private DictConfig<uint, PerformTaskInfo> m_performTaskConfig = new DictConfig<uint, PerformTaskInfo>();
        private DictConfig<uint, BuildPosInfo> m_buildPosConfig = new DictConfig<uint, BuildPosInfo>();
		private DictConfig<uint, MallGoodsInfo> m_mallGoodsConfig = new DictConfig<uint, MallGoodsInfo>();
		private ObjectConfig<IconInfo> m_iconConfig = new ObjectConfig<IconInfo>();
		private DictConfig<uint, TaskInfo> m_taskConfig = new DictConfig<uint, TaskInfo>();
		private ObjectConfig<ColorInfo> m_colorConfig = new ObjectConfig<ColorInfo>();
		private ListConfig<MaskStrInfo> m_maskStrConfig = new ListConfig<MaskStrInfo>();
		private DictConfig<uint, PowerLeadInfo> m_powerLeadConfig = new DictConfig<uint, PowerLeadInfo>();
		private DictConfig<uint, EnergyBuyInfo> m_energyBuyConfig = new DictConfig<uint, EnergyBuyInfo>();
		private ListConfig<ChineseSurnameInfo> m_chineseSurnameConfig = new ListConfig<ChineseSurnameInfo>();
		private ListConfig<ChineseGirlNameInfo> m_chineseGirlNameConfig = new ListConfig<ChineseGirlNameInfo>();
		private ListConfig<ChineseBoyNameInfo> m_chineseBoyNameConfig = new ListConfig<ChineseBoyNameInfo>();
		private ListConfig<ForeignSurnameInfo> m_foreignSurnameConfig = new ListConfig<ForeignSurnameInfo>();
		private ListConfig<ForeignGirlNameInfo> m_foreignGirlNameConfig = new ListConfig<ForeignGirlNameInfo>();
		private ListConfig<ForeignBoyNameInfo> m_foreignBoyNameConfig = new ListConfig<ForeignBoyNameInfo>();
		private ListConfig<SymbolInfo> m_symbolConfig = new ListConfig<SymbolInfo>();
		/// <summary>
		/// Keyed by int, like the role level table, so sign-in lookups take an int key.
		/// </summary>
		private DictConfig<int, SignInInfo> m_signInConfig = new DictConfig<int, SignInInfo>();
		private ObjectConfig<SoundInfo> m_soundConfig = new ObjectConfig<SoundInfo>();
		private DictConfig<uint, LvlRewardInfo> m_lvlRewardConfig = new DictConfig<uint, LvlRewardInfo>();
		/// <summary>
		/// Exposed as MarchRouteConfig and filled in Init from configs/worldMarchRouteConfig.
		/// </summary>
		private ObjectConfig<WorldMarchRouteInfo> m_MarchRouteConfig = new ObjectConfig<WorldMarchRouteInfo>();
		private ObjectConfig<WorldMapInfo> m_worldMapConfig = new ObjectConfig<WorldMapInfo>();
		private ObjectConfig<WorldSceneCameraInfo> m_worldSceneCameraConfig = new ObjectConfig<WorldSceneCameraInfo>();
		private DictConfig<uint, WorldBuildingInfo> m_worldBuildingConfig = new DictConfig<uint, WorldBuildingInfo>();
		/// <summary>
		/// Exposed through a property named BaseLvlSpriteInfo, the same as its row type, and filled
		/// from configs/baseLvlSpriteInfo.
		/// </summary>
		private ListConfig<BaseLvlSpriteInfo> m_baseLvlSpriteInfo = new ListConfig<BaseLvlSpriteInfo>();
		private DictConfig<uint, RechargeInfo> m_rechargeConfig = new DictConfig<uint, RechargeInfo>();
		private DictConfig<uint, AnimateSpriteInfo> m_animateSpriteConfig = new DictConfig<uint, AnimateSpriteInfo>();
        /// <summary>
        /// Battle fail and battle victory data share BattleCampInfo, BattleTroopInfo and
        /// BattleActionInfo. Each outcome has one keyed camp table and two lists, and only the
        /// battleFail and battleVictory load paths in Init keep the two sets apart.
        /// </summary>
        private DictConfig<uint, BattleCampInfo> m_battleFailCampConfig = new DictConfig<uint, BattleCampInfo>();
        private ListConfig<BattleTroopInfo> m_battleFailTroopConfig = new ListConfig<BattleTroopInfo>();
        private ListConfig<BattleActionInfo> m_battleFailActionConfig = new ListConfig<BattleActionInfo>();
        private DictConfig<uint, BattleCampInfo> m_battleVictoryCampConfig = new DictConfig<uint, BattleCampInfo>();
        private ListConfig<BattleTroopInfo> m_battleVictoryTroopConfig = new ListConfig<BattleTroopInfo>();
        private ListConfig<BattleActionInfo> m_battleVictoryActionConfig = new ListConfig<BattleActionInfo>();
		private DictConfig<uint, LegionLevelInfo> m_legionLevelConfig = new DictConfig<uint, LegionLevelInfo>();
        private ObjectConfig<LegionFormulaInfo> m_legionFormulaConfig = new ObjectConfig<LegionFormulaInfo>();
		private DictConfig<uint, MiniActivityInfo> m_miniActivityConfig = new DictConfig<uint, MiniActivityInfo>();
		private DictConfig<uint, LegionResDonateInfo> m_legionResDonateConfig = new DictConfig<uint,LegionResDonateInfo>();
		private DictConfig<uint, LegionGoldDonateInfo> m_legionGoldDonateConfig = new DictConfig<uint,LegionGoldDonateInfo>();
		private DictConfig<uint, LegionScienceInfo> m_legionScienceConfig = new DictConfig<uint, LegionScienceInfo>();
		private DictConfig<uint, LegionScienceLevelInfo> m_legionScienceLvlConfig = new DictConfig<uint, LegionScienceLevelInfo>();
		private DictConfig<uint, InstanceInfo> m_instanceConfig = new DictConfig<uint, InstanceInfo>();
		private DictConfig<uint, LegionCopyInfo> m_legionCopyConfig = new DictConfig<uint, LegionCopyInfo>();
		private DictConfig<uint, LegionShopPropInfo> m_legionShopPropConfig = new DictConfig<uint, LegionShopPropInfo>();
		private DictConfig<uint, LegionShopGemInfo> m_legionShopGemConfig = new DictConfig<uint, LegionShopGemInfo>();
		private DictConfig<uint, LegionEventInfo> m_legionEventConfig = new DictConfig<uint, LegionEventInfo>();
		private DictConfig<uint, TankRefitInfo> m_tankRefitConfig = new DictConfig<uint, TankRefitInfo>();
        private DictConfig<uint, StationTroopsStateInfo> m_stationTroopsStateConfig = new DictConfig<uint, StationTroopsStateInfo>();
		private DictConfig<uint , ProducePropInfo> m_producePropConfig = new DictConfig<uint, ProducePropInfo>();
		private ObjectConfig<ClientFormulaInfo> m_clientFormulaConfig = new ObjectConfig<ClientFormulaInfo>();
		private ListConfig<BuffGoodsInfo> m_buffGoodsConfig = new ListConfig<BuffGoodsInfo>();
		private DictConfig<uint, BuffTypeInfo> m_buffTypeConfig = new DictConfig<uint, BuffTypeInfo>();
		private ListConfig<StoreGoodsInfo> m_storeGoodsConfig = new ListConfig<StoreGoodsInfo>();
		private DictConfig<uint, StoreTypeInfo> m_storeTypeConfig = new DictConfig<uint, StoreTypeInfo>();
		private ObjectConfig<Tank3DShowInfo> m_tank3DShowConfig = new ObjectConfig<Tank3DShowInfo>();
		/// <summary>
		/// The UI and popup prefab tables share UIPrefabInfo and uint keys. They differ only in
		/// their Init paths, configs/uiPrefab and configs/popupPrefab.
		/// </summary>
		private DictConfig<uint, UIPrefabInfo> m_uiPrefabConfig = new DictConfig<uint, UIPrefabInfo>();
		private DictConfig<uint, UIPrefabInfo> m_popupPrefabConfig = new DictConfig<uint, UIPrefabInfo>();
		private ObjectConfig<CalculateInfo> m_calculateInfoConfig = new ObjectConfig<CalculateInfo>();
		private ListConfig<HelpLeadInfo> m_helpLeadConfig = new ListConfig<HelpLeadInfo>();
		private ListConfig<HelpInfo> m_helpConfig = new ListConfig<HelpInfo>();
		private DictConfig<uint, ActivityInfo> m_activityConfig = new DictConfig<uint, ActivityInfo>();
		/// <summary>
		/// The update, update UI and asset bundle tables are not loaded by Init. LoadBasicsConfig
		/// fills update and asset bundle from the download path, and LoadUpdateUIConfig fills
		/// update UI, so callers load them separately from the game tables.
		/// </summary>
		private ObjectConfig<UpdateInfo> m_updateConfig = new ObjectConfig<UpdateInfo>();
		private ObjectConfig<UpdateUIInfo> m_updateUIConfig = new ObjectConfig<UpdateUIInfo>();
		private ListConfig<AssetBundleInfo> m_assetBundleConfig = new ListConfig<AssetBundleInfo>();
		private DictConfig<uint, RoleLvlGuideStepInfo> m_roleLvlGuideStepConfig = new DictConfig<uint, RoleLvlGuideStepInfo>();
		private DictConfig<uint, NormalGuideStepInfo> m_normalGuideStepConfig = new DictConfig<uint, NormalGuideStepInfo>();
		private DictConfig<uint, SceneInfo> m_sceneConfig = new DictConfig<uint, SceneInfo>();
        private DictConfig<uint, FightSceneInfo> m_fightSceneConfig = new DictConfig<uint, FightSceneInfo>();
		/// <summary>
		/// Keyed by string, so dialog lookups use a string key rather than a numeric ID.
		/// </summary>
		private DictConfig<string, NewbieDlgInfo> m_newbieDlgConfig = new DictConfig<string, NewbieDlgInfo>();
		private ListConfig<NewbiePointInfo> m_newbiePointConfig = new ListConfig<NewbiePointInfo>();
		/// <summary>
		/// Filled from the chosen VoiceChoice's VoicePath, either at the end of Init or in
		/// ReloadVoiceConfig, instead of from a fixed configs/ path.
		/// </summary>
		private ObjectConfig<VoiceInfo> m_voiceConfig = new ObjectConfig<VoiceInfo>();
        /// <summary>
        /// String-keyed, so the value stored under cVoiceChoiceID can index it directly. Init loads
        /// it from configs/voiceChoices before choosing a voice.
        /// </summary>
        private DictConfig<string, VoiceChoice> m_voiceChoiceConfig = new DictConfig<string, VoiceChoice>(); 
        /// <summary>
        /// Filled from the chosen VoiceChoice's FightVoicePath. ReloadVoiceConfig clears its list
        /// before loading a new choice.
        /// </summary>
        private ListConfig<FightVoiceInfo> m_fightVoiceConfig = new ListConfig<FightVoiceInfo>();
		private ListConfig<GrowthPlanInfo> m_growthPlanConfig = new ListConfig<GrowthPlanInfo>();
		private ObjectConfig<GrowthPlanFormulaInfo> m_growthPlanFormulaConfig = new ObjectConfig<GrowthPlanFormulaInfo>();
		private ListConfig<SlotExchangeInfo> m_slotExchangeConfig = new ListConfig<SlotExchangeInfo>();
		private DictConfig<uint, SlotIconInfo> m_slotIconConfig = new DictConfig<uint, SlotIconInfo>();
		private ObjectConfig<SlotFormulaInfo> m_slotFormulaConfig = new ObjectConfig<SlotFormulaInfo>();
		private ObjectConfig<KafkaFormulaInfo> m_kafkaFormulaConfig = new ObjectConfig<KafkaFormulaInfo>();
		private ObjectConfig<LotteryFormulaInfo> m_lotteryFormulaConfig = new ObjectConfig<LotteryFormulaInfo>();
		private DictConfig<uint, KafkaPartInfo> m_kafkaPartConfig = new DictConfig<uint, KafkaPartInfo>();
		private DictConfig<uint, LimitBuyInfo> m_limitBuyConfig = new DictConfig<uint, LimitBuyInfo>();
		private DictConfig<uint, ResAreaBuildingInfo> m_resAreaBuildingConfig = new DictConfig<uint, ResAreaBuildingInfo>();
		private DictConfig<uint, ResAreaBuildingModelInfo> m_resAreaBuildingModelConfig = new DictConfig<uint, ResAreaBuildingModelInfo>();
		private DictConfig<uint, RechargeCardInfo> m_rechargeCardConfig = new DictConfig<uint, RechargeCardInfo>();
		private DictConfig<uint, TankAnimationInfo> m_tankAnimationConfig = new DictConfig<uint, TankAnimationInfo>();
		private DictConfig<uint, BallisticInfo> m_ballisticConfig = new DictConfig<uint, BallisticInfo>();
        private ListConfig<PracticeRewardInfo> m_practiceRewardConfig = new ListConfig<PracticeRewardInfo>();
        private ObjectConfig<PracticeFormulaInfo> m_practiceFormulaConfig = new ObjectConfig<PracticeFormulaInfo>();
		private ListConfig<HelpTipsInfo> m_helpTipsConfig = new ListConfig<HelpTipsInfo>();
		private ListConfig<NormalGuidePointInfo> m_normalGuidePointConfig = new ListConfig<NormalGuidePointInfo>();
        private ListConfig<WorldBuildingDescInfo> m_worldBuildingDescConfig = new ListConfig<WorldBuildingDescInfo>();
		private DictConfig<uint, LegionDepotLogInfo> m_legionDepotLogConfig = new DictConfig<uint, LegionDepotLogInfo>();
		private DictConfig<uint, BossWarStateInfo> m_bossWarStateConfig = new DictConfig<uint, BossWarStateInfo>();
		private DictConfig<uint, BossHPInfo> m_bossHPConfig = new DictConfig<uint, BossHPInfo>();
		private ListConfig<BossWarBuffInfo> m_bossWarBuffConfig = new ListConfig<BossWarBuffInfo>();
		private DictConfig<uint, BossLvlInfo> m_bossLvlConfig = new DictConfig<uint, BossLvlInfo>();
		/// <summary>
		/// Exposed as BossBuffLvlConfig and filled from configs/gaincost, while its rows are
		/// BossBuffCostInfo. The three names differ, so the Init path is the only link to its
		/// source.
		/// </summary>
		private DictConfig<uint, BossBuffCostInfo> m_bossBuffLvlConfig = new DictConfig<uint, BossBuffCostInfo>();
		private ListConfig<BossRewardInfo> m_bossRewardConfig = new ListConfig<BossRewardInfo>();
		private ObjectConfig<KKConfig> m_kkConfig = new ObjectConfig<KKConfig>();
		/// <summary>
		/// Keyed by ushort, so lookups need a ushort key. Init fills it from
		/// configs/WorldDecorateConfig, which is a different path from the map decorates that
		/// LoadWorldMapData hands to MapDataManager.
		/// </summary>
		private DictConfig<ushort, DecorateConfig> m_mapDecorateConfig = new DictConfig<ushort, DecorateConfig>();
		private ListConfig<MovePathInfo> m_movePathConfig = new ListConfig<MovePathInfo>();
		private ListConfig<LoadingTipInfo> m_loadingTipsConfig = new ListConfig<LoadingTipInfo>();
		private ListConfig<ArmyWarBuffInfo> m_armyWarBuffConfig = new ListConfig<ArmyWarBuffInfo>();
		private ListConfig<ArmyWarResultInfo> m_armyWarResultConfig = new ListConfig<ArmyWarResultInfo>();
		private ObjectConfig<ArmyWarFormulaInfo> m_armyWarFormulaConfig = new ObjectConfig<ArmyWarFormulaInfo>();
		private DictConfig<uint, ArmyWarRewardRuleInfo> m_armyWarRewardRuleConfig = new DictConfig<uint, ArmyWarRewardRuleInfo>();
		private DictConfig<uint, ArmyWarRewardInfo> m_armyWarRewardConfig = new DictConfig<uint, ArmyWarRewardInfo>();
		private DictConfig<uint, ArmyWarPointInfo> m_armyWarPointConfig = new DictConfig<uint, ArmyWarPointInfo>();
		private ListConfig<ArmyWarRewardBuffInfo> m_armyWarRewardBuffConfig = new ListConfig<ArmyWarRewardBuffInfo>();
		private DictConfig<uint, ArmyWarStateInfo> m_armyWarStateConfig = new DictConfig<uint, ArmyWarStateInfo>();
        private ListConfig<MinPointsRewardInfo> m_minPointsRewardConfig = new ListConfig<MinPointsRewardInfo>();
		private ListConfig<ItemSpeedInfo> m_itemSpeedConfig = new ListConfig<ItemSpeedInfo>();
		/// <summary>
		/// Filled by LoadBasicsConfig from the download path, not by Init.
		/// </summary>
		private ObjectConfig<ChannelInfo> m_channelConfig = new ObjectConfig<ChannelInfo>();
		private ObjectConfig<MainUIIconPosInfo> m_mainUIIconPosConfig = new ObjectConfig<MainUIIconPosInfo>();
		/// <summary>
		/// Keyed by int, like the role level and sign-in tables.
		/// </summary>
		private DictConfig<int, TankGroundColorInfo> m_tankGroundColorConfig = new DictConfig<int, TankGroundColorInfo>();
		private DictConfig<uint, BuffInfo> m_buffConfig = new DictConfig<uint, BuffInfo>();
		private DictConfig<uint, BuffEffectInfo> m_buffEffectConfig = new DictConfig<uint, BuffEffectInfo>();
		private DictConfig<uint, RedBagRewardInfo> m_redBagRewardConfig = new DictConfig<uint, RedBagRewardInfo>();
		private ListConfig<RedBagItemInfo> m_redBagItemConfig = new ListConfig<RedBagItemInfo>();
        private ListConfig<UILogicPrefabInfo> m_uiLogicPrefabConfig = new ListConfig<UILogicPrefabInfo>();
        private ListConfig<EmojiInfo> m_emojiConfig = new ListConfig<EmojiInfo>();
		#endregion
		
		#region 获得Config的公共接口 
		/// <summary>
		/// Returns the int-keyed role level table. Like each property in this region it has only a
		/// getter, so callers cannot replace the table object, though they can still act on it
		/// through its own methods.
		/// </summary>
		public DictConfig<int , RoleLevelInfo> RoleLevelConfig
		{ 
			get { return m_roleLevelConfig;} 
		}
		public DictConfig<uint, BuildingLandParcelInfo> BuildingLandParcelConfig
		{ 
			get { return m_buildingLandParcelConfig; }
		}
		public DictConfig<uint, BuildingLvlInfo> BuildingLvlConfig
		{ 
			get { return m_buildingLvlConfig; }
		}
		public DictConfig<uint, TankProduceInfo> TankProduceConfig
		{ 
			get { return m_tankProduceConfig; }
		}
		public DictConfig<uint, TankAttrInfo> TankAttrConfig
		{ 
			get { return m_tankAttrConfig; }
		}
		public DictConfig<uint, AttackTypeInfo> AttackTypeConfig
		{ 
			get { return m_attackTypeConfig; }
		}
		public DictConfig<uint, ResBuildingSumInfo> ResBuildingSumConfig
		{ 
			get { return m_resBuildingSumConfig; }
		}
        /// <summary>
        /// Named ResProduceConfig, while its rows are ResourceInfo loaded from configs/resource.
        /// </summary>
        public DictConfig<uint, ResourceInfo> ResProduceConfig
        { 
            get { return m_resProduceConfig; }
        }
        public DictConfig<uint, CmdLvlInfo> CmdLvlConfig
        {
            get { return m_cmdLvlCofig; }
        }
        public ObjectConfig<BaseFormulaInfo> BaseFormulaConfig
		{ 
			get { return m_baseFormulaConfig; }
		}	
		public ObjectConfig<FailTipsInfo> FailTipsConfig
		{
			get { return m_failTipsConfig; }
		}
		public DictConfig<uint, PointsInfo> PointsConfig
		{
			get { return m_pointsConfig; }
		}
		public DictConfig<uint, MinPointsInfo> MinPointsConfig
		{
			get { return m_minPointsConfig; }
		}
		public DictConfig<uint, EffectInfo> EffectConfig
		{ 
			get { return m_effectConfig; }
		}
		public ObjectConfig<ModelTwinkleInfo> ModelTwinkleConfig
        {
            get { return m_modelTwinkleConfig; }
        }
		/// <summary>
		/// Returns the second ModelTwinkleInfo table, the one loaded from configs/spriteTwinkle
		/// rather than configs/modelTwinkle.
		/// </summary>
		public ObjectConfig<ModelTwinkleInfo> SpriteTwinkleConfig
		{
			get { return m_spriteTwinkleConfig; }
		}
		public ObjectConfig<ModelAlphaTwinkleInfo> ModelAlphaTwinkleConfig
		{ 
			get { return m_modelAlphaTwinkleConfig; }
		}
		public DictConfig<uint, TankModelInfo> TankModelConfig
		{
			get { return m_tankModelConfig; }
		}
        public DictConfig<uint, TankEffectInfo> TankEffectConfig
		{
			get { return m_tankEffectConfig; }
		}
        public DictConfig<uint, TankFightInfo> TankFightConfig
        {
            get { return m_tankFightConfig;}
        }
		public DictConfig<uint, TankShowSequenceInfo> TankModelShowSequence
		{
			get { return m_TankModelShowSequence; }
		}
		public ListConfig<FightFormationInfo> FightFormationConfig
		{
			get { return m_fightFormationConfig; }
		}
		public ObjectConfig<FightSystemInfo> FightSystemConfig
		{
			get { return m_fightSystemConfig; }
		}
		public ObjectConfig<PrefabInfo> PrefabConfig
		{
			get { return m_prefabConfig; }
		}
        public DictConfig<uint, DefenseFormationInfo> DefenseFormationConfig
		{ 
			get { return m_defenseFormationConfig; }
		}
        public DictConfig<uint, WarehouseTankFormationInfo> WarehouseTankFormationConfig
		{
            get { return m_warehouseTankFormationConfig; }
		}
		
        public DictConfig<uint, ErrorCodeInfo> ErrorCodeConfig
        { 
            get { return m_errorCodeConfig;}
        }
        public DictConfig<uint, ActivityErrorCodeInfo> ActivityErrorCodeConfig
        {
            get { return m_activityErrorCodeConfig; }
        }
        public ObjectConfig<UIItemPrefabInfo> UIItemPrefabConfig
        { 
            get { return m_uiItemPrefabConfig;}
        }
		public DictConfig<uint, BuildingSumInfo> BuildingSumConfig
		{
			get{ return m_buildingSumConfig; }
		}
		public ObjectConfig<ScreenShakeInfo> ScreenShakeConfig
		{
			get{ return m_screenShakeConfig; }	
		}
		public DictConfig<uint, RankInfo> RankConfig
		{
			get { return m_rankConfig; }
		}
		public DictConfig<uint, PrestigeInfo> PrestigeConfig
		{
			get { return m_prestigeConfig; }
		}
		public ObjectConfig<SingleInfo> SingleConfig
		{
			get { return m_singleConfig; }
		}
		public DictConfig<uint, ItemInfo> ItemConfig
		{
			get { return m_itemConfig; }
		}
		public ListConfig<DecorateInfo> DecorateConfig
		{
			get { return m_decorateConfig; }
		}
		public DictConfig<uint, SkillInfo> SkillConfig
		{
			get { return m_skillConfig; }
		}
		public DictConfig<uint, SkillUpReqInfo> SkillUpReqConfig
		{
			get { return m_skillUpReqConfig; }
		}
		public DictConfig<uint, ScienceInfo> ScienceConfig
		{
			get { return m_scienceConfig; }	
		}
		public DictConfig<uint, ScienceUpReqInfo> ScienceUpReqConfig
		{
			get { return m_scienceUpReqConfig; }
		}
		public ObjectConfig<ScienceReqNameInfo> ScienceReqNameConfig
		{
			get { return m_scienceReqNameConfig; }
		}
		public ObjectConfig<AutoCameraControllerInfo> BaseSceneCameraConfig
		{
			get { return m_baseSceneCameraConfig; }
		}
        public ObjectConfig<CameraControllerInfo> WarehouseSceneCameraConfig
		{
            get { return m_warehouseSceneCameraConfig; }
		}
		public ObjectConfig<PointsAnimationInfo> PointsAnimationConfig
		{
			get { return m_pointsAnimationConfig; }
		}
		public ListConfig<PartPosInfo> PartPosConfig
		{
			get { return m_partPosConfig; }
		}
		public DictConfig<uint, PartInfo> PartConfig
		{
			get { return m_partConfig; }
		}
		public DictConfig<uint, PartTankNameInfo> PartTankNameConfig
		{
			get { return m_partTankNameConfig; }
		}
		public DictConfig<uint, PartClassInfo> PartClassConfig
		{
			get { return m_partClassConfig; }
		}
		/// <summary>
		/// The property has the same name as its MapConfig type, which C# allows and resolves by
		/// context. It returns the table filled by LoadWorldMapData, not by Init.
		/// </summary>
		public MapConfig MapConfig
		{
			get { return m_mapConfig; }
		}
		public ObjectConfig <PartFormulaInfo> PartFormulaConfig
		{
			get { return m_partFormulaConfig; }
		}
		public DictConfig<uint, PartStrengthInfo> PartStrengthConfig
		{
			get { return m_partStrengthConfig; }
		}
		public DictConfig<uint, VIPInfo> VIPConfig
		{
			get { return m_vipConfig; }
		}
		public DictConfig<uint, PartNameInfo> PartNameConfig
		{
			get { return m_partNameConfig; }
		}
		public DictConfig<uint, PartReformInfo> PartReformConfig
		{
			get { return m_partReformConfig; }
		}
        public DictConfig<uint, SupplyLineInfo> SupplyLineConfig
        {
            get { return m_supplyLineConfig; }
        }
        public DictConfig<uint, SupplyResetCostInfo> SupplyResetCostConfig
        {
            get { return m_supplyResetCostConfig; }
        }
        public DictConfig<uint, OtherGoodsInfo> OtherGoodsConfig
        {
            get{ return m_otherGoodsConfig; }
        }
        public DictConfig<uint, CellTerrainInfo>CellTerrainConfig
        {
            get { return m_cellTerrainConfig; }
        }
        public DictConfig<uint, DepotMaterialInfo>DepotMaterialConfig
        {
            get { return m_depotMaterialConfig; }
        }
        public DictConfig<uint, SpySpendInfo> SpySpendConfig
        {
            get { return m_spySpendConfig; }
        }
        
        public DictConfig<uint, PerformTaskInfo> PerformTaskConfig
        {
            get { return m_performTaskConfig; }
        }
        public DictConfig<uint, BuildPosInfo> BuildPosConfig
        { 
            get { return m_buildPosConfig; }
        }
		public DictConfig<uint, MallGoodsInfo> MallGoodsConfig
		{
			get { return m_mallGoodsConfig; }
		}
		public ObjectConfig<IconInfo> IconConfig
		{
			get { return m_iconConfig; }
		}
		public DictConfig<uint, TaskInfo> TaskConfig
		{
			get { return m_taskConfig; }
		}
		public ObjectConfig<ColorInfo> ColorConfig
		{
			get { return m_colorConfig; }
		}
		public ListConfig<MaskStrInfo> MaskStrConfig
		{
			get { return m_maskStrConfig; }
		}
		public DictConfig<uint, PowerLeadInfo> PowerLeadConfig
		{
			get { return m_powerLeadConfig; }
		}
		public DictConfig<uint, EnergyBuyInfo> EnergyBuyConfig
		{
			get { return m_energyBuyConfig; }
		}
		public ListConfig<ChineseSurnameInfo> ChineseSurnameConfig
		{
			get { return m_chineseSurnameConfig; }
		}
		public ListConfig<ChineseGirlNameInfo> ChineseGirlNameConfig
		{
			get { return m_chineseGirlNameConfig; }
		}
		public ListConfig<ChineseBoyNameInfo> ChineseBoyNameConfig
		{
			get { return m_chineseBoyNameConfig; }
		}
		public ListConfig<ForeignSurnameInfo> ForeignSurnameConfig
		{
			get { return m_foreignSurnameConfig; }
		}
		public ListConfig<ForeignGirlNameInfo> ForeignGirlNameConfig
		{
			get { return m_foreignGirlNameConfig; }
		}
		public ListConfig<ForeignBoyNameInfo> ForeignBoyNameConfig
		{
			get { return m_foreignBoyNameConfig; }
		}
		public ListConfig<SymbolInfo> SymbolConfig
		{
			get { return m_symbolConfig; }
		}
		public DictConfig<int, SignInInfo> SignInConfig
		{
			get{ return m_signInConfig; }
		}
		public ObjectConfig<SoundInfo> SoundConfig
		{
			get{ return m_soundConfig; }
		}
		public DictConfig<uint, LvlRewardInfo> LvlRewardConfig
		{
			get{ return m_lvlRewardConfig; }
		}
		public ObjectConfig<WorldMarchRouteInfo> MarchRouteConfig
		{
			get { return m_MarchRouteConfig; }
		}
		public ObjectConfig <WorldMapInfo> WorldMapConfig
		{
			get { return m_worldMapConfig;}
		}
		public ObjectConfig<WorldSceneCameraInfo> WorldSceneCameraConfig
		{
			get { return m_worldSceneCameraConfig;}
		}
		public DictConfig<uint, WorldBuildingInfo> WorldBuildingConfig
		{
			get { return m_worldBuildingConfig; }
		}
		/// <summary>
		/// Here BaseLvlSpriteInfo names the property, while inside the ListConfig type argument it
		/// names the row type. C# tells the two apart by context.
		/// </summary>
		public ListConfig <BaseLvlSpriteInfo> BaseLvlSpriteInfo
		{
			get { return m_baseLvlSpriteInfo; }
		}
		public DictConfig<uint, RechargeInfo> RechargeConfig
		{
			get{ return m_rechargeConfig; }
		}
		public DictConfig<uint, AnimateSpriteInfo> AnimateSpriteConfig
		{
			get{ return m_animateSpriteConfig; }
		}
        public DictConfig<uint, BattleCampInfo> BattleFailCampConfig
		{
            get { return m_battleFailCampConfig; }
		}
        public ListConfig<BattleTroopInfo> BattleFailTroopConfig
		{
            get { return m_battleFailTroopConfig; }
		}
        public ListConfig<BattleActionInfo> BattleFailActionConfig
		{
            get { return m_battleFailActionConfig; }
		}
        public DictConfig<uint, BattleCampInfo> BattleVictoryCampConfig
		{
            get { return m_battleVictoryCampConfig; }
		}
        public ListConfig<BattleTroopInfo> BattleVictoryTroopConfig
		{
            get { return m_battleVictoryTroopConfig; }
		}
        public ListConfig<BattleActionInfo> BattleVictoryActionConfig
		{
            get { return m_battleVictoryActionConfig; }
		}
		public DictConfig<uint, LegionLevelInfo> LegionLevelConfig
		{
			get{ return m_legionLevelConfig; }
		}
        public ObjectConfig<LegionFormulaInfo> LegionFormulaConfig
		{
            get { return m_legionFormulaConfig; }
		}
		public DictConfig<uint, MiniActivityInfo> MiniActivityConfig
		{
			get{ return m_miniActivityConfig; }
		}
		public DictConfig<uint, LegionResDonateInfo> LegionResDonateConfig
		{
			get{ return m_legionResDonateConfig; }
		}
		public DictConfig<uint, LegionGoldDonateInfo> LegionGoldDonateConfig
		{
			get{ return m_legionGoldDonateConfig; }
		}
		public DictConfig<uint, LegionScienceInfo> LegionScienceConfig
		{
			get{ return m_legionScienceConfig; }
		}
		public DictConfig<uint, LegionScienceLevelInfo> LegionScienceLvlConfig
		{
			get{ return m_legionScienceLvlConfig; }
		}
		public DictConfig<uint, InstanceInfo> InstanceConfig
		{
			get{ return m_instanceConfig; }
		}
		public DictConfig<uint ,LegionCopyInfo> LegionCopyConfig
		{
			get{ return m_legionCopyConfig; }
		}
		public DictConfig<uint, LegionShopPropInfo> LegionShopPropConfig
		{
			get{ return m_legionShopPropConfig; }
		}
		public DictConfig<uint, LegionShopGemInfo> LegionShopGemConfig
		{
			get{ return m_legionShopGemConfig; }
		}
		public DictConfig<uint, LegionEventInfo> LegionEventConfig
		{
			get{ return m_legionEventConfig; }
		}
		public DictConfig<uint, TankRefitInfo> TankRefitConfig
		{
			get{ return m_tankRefitConfig; }
		}
        public DictConfig<uint, StationTroopsStateInfo> StationTroopsStateConfig
		{
            get{ return m_stationTroopsStateConfig; }
		}
		public DictConfig<uint ,ProducePropInfo> ProducePropConfig
		{
			get{ return m_producePropConfig; }
		}
		public ObjectConfig<ClientFormulaInfo> ClientFormulaConfig
		{
			get{ return m_clientFormulaConfig; }
		}
		public ListConfig<BuffGoodsInfo> BuffGoodsConfig
		{
			get{ return m_buffGoodsConfig; }
		}
		public DictConfig<uint, BuffTypeInfo> BuffTypeConfig
		{
			get{ return m_buffTypeConfig; }
		}
		public ListConfig<StoreGoodsInfo> StoreGoodsConfig
		{
			get{ return m_storeGoodsConfig; }
		}
		public DictConfig<uint, StoreTypeInfo> StoreTypeConfig
		{
			get{ return m_storeTypeConfig; }
		}
		public ObjectConfig<Tank3DShowInfo> Tank3DShowConfig
		{
			get{ return m_tank3DShowConfig; }
		}
		public DictConfig<uint, UIPrefabInfo> UIPrefabConfig
		{
			get { return m_uiPrefabConfig; }
		}
		/// <summary>
		/// Shares its row type with UIPrefabConfig above, so which table a caller reads depends on
		/// the property it picks, not on the type.
		/// </summary>
		public DictConfig<uint, UIPrefabInfo> PopupPrefabConfig
		{
			get { return m_popupPrefabConfig; }
		}
		public ObjectConfig<CalculateInfo> CalculateInfoConfig
		{
			get { return m_calculateInfoConfig; }
		}
		public ListConfig<HelpLeadInfo> HelpLeadConfig
		{
			get { return m_helpLeadConfig; }
		}
		public ListConfig<HelpInfo> HelpConfig
		{
			get { return m_helpConfig; }
		}
		public DictConfig<uint, ActivityInfo> ActivityConfig
		{
			get { return m_activityConfig; }
		}
		public ObjectConfig<UpdateInfo> UpdateConfig
		{
			get { return m_updateConfig; }
		}
		public ObjectConfig<UpdateUIInfo> UpdateUIConfig
		{
			get { return m_updateUIConfig; }
		}
		public ListConfig<AssetBundleInfo> AssetBundleConfig
		{
			get { return m_assetBundleConfig; }
		}
		public DictConfig<uint, RoleLvlGuideStepInfo> RoleLvlGuideStepConfig
		{
			get { return m_roleLvlGuideStepConfig; }
		}
		public DictConfig<uint, NormalGuideStepInfo> NormalGuideStepConfig
		{
			get { return m_normalGuideStepConfig; }
		}
		public DictConfig<uint, SceneInfo> SceneConfig
		{
			get { return m_sceneConfig; }
		}
		public DictConfig<uint, FightSceneInfo> FightSceneConfig
		{
			get { return m_fightSceneConfig; }
		}
		public DictConfig<string, NewbieDlgInfo> NewbieDlgConfig
		{
			get { return m_newbieDlgConfig; }
		}
		public ListConfig<NewbiePointInfo> NewbiePointConfig
		{
			get { return m_newbiePointConfig; }
		}
		/// <summary>
		/// Holds the last voice loaded, either at the end of Init or by ReloadVoiceConfig, so its
		/// contents follow the current voice choice.
		/// </summary>
		public ObjectConfig<VoiceInfo> VoiceConfig
		{
			get{ return m_voiceConfig; }
		}
        /// <summary>
        /// The returned table's string keys are what Init compares with the PlayerPrefs value
        /// stored under cVoiceChoiceID.
        /// </summary>
        public DictConfig<string, VoiceChoice> VoiceChoiceConfig
        {
            get { return m_voiceChoiceConfig; }
        }
		/// <summary>
		/// Holds the rows from the last chosen voice's FightVoicePath.
		/// </summary>
		public ListConfig<FightVoiceInfo> FightVoiceConfig
		{
			get{ return m_fightVoiceConfig; }
		}
		public ListConfig<GrowthPlanInfo> GrowthPlanConfig
		{
			get { return m_growthPlanConfig; }
		}
		public ObjectConfig<GrowthPlanFormulaInfo> GrowthPlanFormulaConfig
		{
			get { return m_growthPlanFormulaConfig;}
		}
		public ListConfig<SlotExchangeInfo> SlotExchangeConfig
		{
			get { return m_slotExchangeConfig;}
		}
		public DictConfig<uint, SlotIconInfo> SlotIconConfig
		{
			get { return m_slotIconConfig; }
		}
		public ObjectConfig<SlotFormulaInfo> SlotFormulaConfig
		{
			get { return m_slotFormulaConfig;}
		}
		public ObjectConfig<KafkaFormulaInfo> KafkaFormulaConfig
		{
			get { return m_kafkaFormulaConfig;}
		}
		public ObjectConfig<LotteryFormulaInfo> LotteryFormulaConfig
		{
			get{return m_lotteryFormulaConfig;}
		}
		public DictConfig<uint, KafkaPartInfo> KafkaPartConfig
		{
			get { return m_kafkaPartConfig;}
		}
		public DictConfig<uint, LimitBuyInfo> LimitBuyConfig
		{
			get { return m_limitBuyConfig;}
		}
		public DictConfig<uint, ResAreaBuildingInfo> ResAreaBuildingConfig
		{
			get { return m_resAreaBuildingConfig;}
		}
		public DictConfig<uint, ResAreaBuildingModelInfo> ResAreaBuildingModelConfig
		{
			get { return m_resAreaBuildingModelConfig;}
		}
		public DictConfig<uint, RechargeCardInfo> RechargeCardConfig
		{
			get { return m_rechargeCardConfig;}
		}
		public DictConfig<uint, TankAnimationInfo> TankAnimationConfig
		{
			get { return m_tankAnimationConfig;}
		}
		public DictConfig<uint, BallisticInfo> BallisticConfig
		{
			get { return m_ballisticConfig;}
		}
        public ListConfig<PracticeRewardInfo> PracticeRewardConfig
		{
            get { return m_practiceRewardConfig; }
		}
        public ObjectConfig<PracticeFormulaInfo> PracticeFormulaConfig
		{
            get { return m_practiceFormulaConfig; }
		}	
		public ListConfig<HelpTipsInfo> HelpTipsConfig
		{
			get { return m_helpTipsConfig; }
		}
		public ListConfig<NormalGuidePointInfo> NormalGuidePointConfig
		{
			get { return m_normalGuidePointConfig; }
		}
        public ListConfig<WorldBuildingDescInfo> WorldBuildingDescConfig
		{
            get { return m_worldBuildingDescConfig; }
		}	
		public DictConfig<uint, LegionDepotLogInfo> LegionDepotLogConfig
		{
			get { return m_legionDepotLogConfig; }
		}
		public DictConfig<uint, BossWarStateInfo> BossWarStateConfig
		{
			get { return m_bossWarStateConfig; }
		}
		public DictConfig<uint, BossHPInfo> BossHPConfig
		{
			get { return m_bossHPConfig; }
		}
		public ListConfig<BossWarBuffInfo> BossWarBuffConfig
		{
			get { return m_bossWarBuffConfig; }
		}	
		public DictConfig<uint, BossLvlInfo> BossLvlConfig
		{
			get { return m_bossLvlConfig; }
		}
		public DictConfig<uint, BossBuffCostInfo> BossBuffLvlConfig
		{
			get { return m_bossBuffLvlConfig; }
		}
		public ListConfig<BossRewardInfo> BossRewardConfig
		{
			get { return m_bossRewardConfig; }
		}
		public ObjectConfig<KKConfig> KKConfig
		{
			get {  return m_kkConfig; }
		}
		public DictConfig<ushort,DecorateConfig> MapDecorateConfig{
			get { return m_mapDecorateConfig; }
		}
		public ListConfig<MovePathInfo> MovePathConfig
		{
			get { return m_movePathConfig; }
		}
		public ListConfig <LoadingTipInfo> LoadingTipsConfig
		{
			get { return m_loadingTipsConfig; }
        }
		public ListConfig<ArmyWarBuffInfo> ArmyWarBuffConfig
		{
			get { return m_armyWarBuffConfig;}
		}
		public ListConfig<ArmyWarResultInfo> ArmyWarResultConfig
		{
			get{ return m_armyWarResultConfig;}
		}
		public ObjectConfig<ArmyWarFormulaInfo> ArmyWarFormulaConfig
		{
			get{ return m_armyWarFormulaConfig;}
		}
		public DictConfig<uint, ArmyWarRewardRuleInfo> ArmyWarRewardRuleConfig
		{
			get{ return m_armyWarRewardRuleConfig;}
		}
		public DictConfig<uint ,ArmyWarRewardInfo> ArmyWarRewardConfig
		{
			get{ return m_armyWarRewardConfig;}
		}
		public DictConfig<uint ,ArmyWarPointInfo> ArmyWarPointConfig
		{
			get{ return m_armyWarPointConfig;}
		}
		public ListConfig<ArmyWarRewardBuffInfo> ArmyWarRewardBuffConfig
		{
			get{ return m_armyWarRewardBuffConfig;}
		}
		public DictConfig<uint, ArmyWarStateInfo> ArmyWarStateConfig
		{
			get{ return m_armyWarStateConfig;}
		}
        public ListConfig<MinPointsRewardInfo> MinPointsRewardConfig
        {
            get { return m_minPointsRewardConfig; }
        }
		public ListConfig<ItemSpeedInfo> ItemSpeedConfig
		{
			get{ return m_itemSpeedConfig;}
		}
		public ObjectConfig<ChannelInfo> ChannelConfig
        {
            get { return m_channelConfig; }
        }
		public ObjectConfig<MainUIIconPosInfo> MainUIIconPosConfig
		{
			get{ return m_mainUIIconPosConfig;}
		}
		public DictConfig<int , TankGroundColorInfo> TankGroundColorConfig
		{
			get { return m_tankGroundColorConfig;}
		}
		public DictConfig<uint, BuffInfo> BuffConfig
		{
			get { return m_buffConfig;}
		}
		public DictConfig<uint, BuffEffectInfo> BuffEffectConfig
		{
			get { return m_buffEffectConfig;}
		}
		public DictConfig<uint, RedBagRewardInfo> RedBagRewardConfig
		{
			get { return m_redBagRewardConfig;}
		}
		public ListConfig<RedBagItemInfo> RedBagItemConfig
		{
			get { return m_redBagItemConfig;}
		}
        public ListConfig<UILogicPrefabInfo> UILogicPrefabConfig
		{
            get { return m_uiLogicPrefabConfig; }
		}
        public ListConfig<EmojiInfo> EmojiConfig
		{
            get { return m_emojiConfig; }
		}
        /// <summary>
        /// Returns null until FillServerList has run once, so callers that read the server list
        /// earlier need a null check.
        /// </summary>
        public ServerListConfig ServerListConfig
        {
            get { return m_serverListConfig; } 
        }
		
		#endregion
		
		/// <summary>
		/// Loads the update UI table from basics/configs/updateUI, outside the configs/ folder that
		/// Init uses, so it can be filled without running Init.
		/// </summary>
		public void LoadUpdateUIConfig()
		{
			m_updateUIConfig.Load("basics/configs/updateUI");
		}
		/// <summary>
		/// Fills the update, asset bundle and channel tables with LoadFromDownLoadPath, passing a
		/// bare name and a .json extension instead of the single path that Load takes. Init loads
		/// none of these three, so among the loaders here this method is the one that fills them.
		/// </summary>
		public void LoadBasicsConfig()
		{
			m_updateConfig.LoadFromDownLoadPath("update", ".json");
			m_assetBundleConfig.LoadFromDownLoadPath("assetBundle", ".json");
			m_channelConfig.LoadFromDownLoadPath("channel",".json");
		}
        /// <summary>
        /// Fills the map table first and then asks MapDataManager to load the map decorates. The
        /// decorate data goes to that manager, not to a field of this class.
        /// </summary>
        public void LoadWorldMapData()
        {
            m_mapConfig.Load("sceneResWorld/mapData/mapData");
            MapDataManager.Instance.LoadData("sceneResWorld/mapData/mapDecorates");
        }

        /// <summary>
        /// Reloads both voice tables for a new choice, and a null voice returns without touching
        /// either table. The choice is not written to PlayerPrefs here, so a later Init still picks
        /// its voice from the key stored under cVoiceChoiceID.
        /// </summary>
        public void ReloadVoiceConfig(VoiceChoice voice)
        {
            if (null != voice)
            {
                m_voiceConfig.Load(voice.VoicePath);
                // Clears the list that GetInfoList returns before the new FightVoicePath is
                // loaded. The voice table above is loaded with no matching clear step, and Init's
                // first load of the fight-voice list has none either.
                m_fightVoiceConfig.GetInfoList().Clear();
                m_fightVoiceConfig.Load(voice.FightVoicePath);
            }
        }

        /// <summary>
        /// Fills the server list from JSON text and creates the list's holder on first use.
        /// </summary>
        public void FillServerList(string jsonText)
        {
            // On the first call the field is null, so a GameObject named ServerListConfig is
            // created, parented under this manager and given the ServerListConfig component. Later
            // calls skip this block and reuse that same component.
            if(null == m_serverListConfig)
            {
                GameObject serverListConfigObj = new GameObject("ServerListConfig");
                // Because the new object is parented under the manager, destroying the manager's
                // GameObject also destroys this child, under Unity's standard hierarchy rule.
                serverListConfigObj.transform.parent = transform;
                m_serverListConfig = serverListConfigObj.AddComponent<ServerListConfig>();
            }

            // Each call hands the new text to FillData on the same component, so repeated calls
            // update one object rather than creating new ones.
            m_serverListConfig.FillData(jsonText);
        }
        #region 开局初始化时调用此函数(供Logic初始化使用)
        /// <summary>
        /// Inits the Config.
        /// </summary>
        public void Init()
		{                  
			// Loads the game tables one after another, each from a configs/ path, with no
			// try/catch or checks between calls. An exception from any Load therefore ends Init
			// before the later tables and the voice selection run. Apart from the voice-choice
			// load, which must come before the selection block at the end, none of these calls
			// reads another table within this method.
			m_roleLevelConfig.Load("configs/roleLevel");
			m_buildingLandParcelConfig.Load ("configs/buildingLandParcel");
			m_buildingLvlConfig.Load("configs/buildingLvl");
            m_tankProduceConfig.Load("configs/tankProduce");
			m_tankAttrConfig.Load("configs/tankAttr");
			m_attackTypeConfig.Load ("configs/attackType");
			m_resBuildingSumConfig.Load("configs/resBuildingSum");
            m_resProduceConfig.Load("configs/resource");
            m_cmdLvlCofig.Load("configs/cmdGrade");
            m_baseFormulaConfig.Load("configs/baseFormula");

            m_failTipsConfig.Load("configs/failTips");
			m_pointsConfig.Load("configs/points");
			m_minPointsConfig.Load("configs/minPoints");
			m_effectConfig.Load("configs/effect");
   
            m_modelTwinkleConfig.Load("configs/modelTwinkle");
			m_spriteTwinkleConfig.Load("configs/spriteTwinkle");
			m_modelAlphaTwinkleConfig.Load("configs/modelAlphaTwinkle");

			m_tankModelConfig.Load("configs/tankModel");
			m_tankEffectConfig.Load("configs/tankEffect");
            m_tankFightConfig.Load("configs/tankFight");
			m_TankModelShowSequence.Load("configs/tankModelShowSequence");

            m_fightFormationConfig.Load("configs/fightFormation");
            m_fightSystemConfig.Load("configs/fightSystem");

            m_prefabConfig.Load("configs/prefab");
			m_defenseFormationConfig.Load ("configs/defenseFormation");
            m_warehouseTankFormationConfig.Load("configs/warehouseTankFormation");
            m_errorCodeConfig.Load("configs/errorCode");
            m_activityErrorCodeConfig.Load("configs/activityErrorCdoe");
            m_uiItemPrefabConfig.Load("configs/uiItemPrefab");
            m_buildingSumConfig.Load("configs/buildingSum");
			m_screenShakeConfig.Load("configs/screenShake");
			m_rankConfig.Load("configs/rank");
			m_prestigeConfig.Load("configs/prestige");
			m_singleConfig.Load("configs/singleInfo");
			m_itemConfig.Load("configs/item");
			m_decorateConfig.Load("configs/decorate");
			m_skillConfig.Load("configs/skill");
			m_skillUpReqConfig.Load("configs/skillUpReq");
			m_scienceConfig.Load("configs/science");
			m_scienceUpReqConfig.Load("configs/scienceUpReq");
			m_scienceReqNameConfig.Load("configs/scienceReqName");

			m_baseSceneCameraConfig.Load("configs/baseSceneCamera");
			m_warehouseSceneCameraConfig.Load("configs/warehouseSceneCamera");
			
			m_pointsAnimationConfig.Load("configs/pointsAnimation");
			m_partPosConfig.Load("configs/partPos");
			m_partConfig.Load("configs/part");
			m_partTankNameConfig.Load("configs/partTankName");
			m_partClassConfig.Load("configs/partClass");
			m_partFormulaConfig.Load("configs/partFormula");
			m_partStrengthConfig.Load("configs/partStrength");
			m_vipConfig.Load("configs/vip");
			m_partNameConfig.Load("configs/partName");
			m_partReformConfig.Load("configs/partReform");
			m_supplyLineConfig.Load("configs/supplyLine");
            m_supplyResetCostConfig.Load("configs/supplyResetCost");
            m_otherGoodsConfig.Load("configs/otherGoods");
            m_cellTerrainConfig.Load("configs/cellTerrain");
            m_depotMaterialConfig.Load("configs/depotMaterial");
            
            m_spySpendConfig.Load("configs/spySpend");
						
            m_performTaskConfig.Load("configs/performTask");
            m_buildPosConfig.Load("configs/buildPos");
			m_mallGoodsConfig.Load("configs/mallGoods");
			m_iconConfig.Load("configs/icon");
			m_taskConfig.Load("configs/task");
			m_colorConfig.Load("configs/color");
			m_maskStrConfig.Load("configs/maskStr");
			m_powerLeadConfig.Load("configs/powerLead");
			m_energyBuyConfig.Load("configs/energyBuy");
			m_chineseSurnameConfig.Load("configs/chineseSurname");
			m_chineseGirlNameConfig.Load("configs/chineseGirlName");
			m_chineseBoyNameConfig.Load("configs/chineseBoyName");
			m_foreignSurnameConfig.Load("configs/foreignSurname");
			m_foreignGirlNameConfig.Load("configs/foreignGirlName");
			m_foreignBoyNameConfig.Load("configs/foreignBoyName");
			m_symbolConfig.Load("configs/symbol");
			m_signInConfig.Load ("configs/signIn");
			m_soundConfig.Load ("configs/sound");
			m_lvlRewardConfig.Load("configs/lvlReward");
			m_worldMapConfig.Load("configs/worldMap");
			m_MarchRouteConfig.Load("configs/worldMarchRouteConfig");
			m_worldSceneCameraConfig.Load("configs/worldSceneCamera");
			m_worldBuildingConfig.Load("configs/worldBuilding");
			m_baseLvlSpriteInfo.Load("configs/baseLvlSpriteInfo");
			m_rechargeConfig.Load("configs/recharge");
			m_animateSpriteConfig.Load("configs/animateSprite");
            // The fail and victory troop and action lists load here, while their camp tables load
            // much later, after the ballistic table. Nothing in Init reads either set, so their
            // order here does not matter to this method.
            m_battleFailTroopConfig.Load("configs/battleFailTroop");
            m_battleFailActionConfig.Load("configs/battleFailAction");
            m_battleVictoryTroopConfig.Load("configs/battleVictoryTroop");
            m_battleVictoryActionConfig.Load("configs/battleVictoryAction");
			m_legionLevelConfig.Load("configs/legionLevel");
            m_legionFormulaConfig.Load("configs/legionFormula");
			m_miniActivityConfig.Load("configs/miniActivity");
			m_legionResDonateConfig.Load("configs/legionResDonate");
			m_legionGoldDonateConfig.Load("configs/legionGoldDonate");
			m_legionScienceConfig.Load("configs/legionScience");
			m_legionScienceLvlConfig.Load("configs/legionScienceLevel");
			m_instanceConfig.Load("configs/instance");
			m_legionCopyConfig.Load("configs/legionCopy");
			m_legionShopPropConfig.Load("configs/legionShopProp");
			m_legionShopGemConfig.Load("configs/legionShopGem");
			m_legionEventConfig.Load("configs/legionEvent");
			m_tankRefitConfig.Load("configs/tankRefit");
            m_stationTroopsStateConfig.Load("configs/stationTroopsState");
			m_producePropConfig.Load("configs/produceProp");
			m_clientFormulaConfig.Load("configs/clientFormula");
			m_buffGoodsConfig.Load("configs/buffGoods");
			m_buffTypeConfig.Load("configs/buffType");
			m_storeGoodsConfig.Load("configs/storeGoods");
			m_storeTypeConfig.Load("configs/storeType");
			m_tank3DShowConfig.Load("configs/tank3DShow");
			m_uiPrefabConfig.Load("configs/uiPrefab");
			m_popupPrefabConfig.Load("configs/popupPrefab");
			m_calculateInfoConfig.Load("configs/calculate");
			m_helpLeadConfig.Load("configs/helpLead");
			m_helpConfig.Load("configs/help");
			m_activityConfig.Load("configs/activity");
			m_roleLvlGuideStepConfig.Load("configs/roleLvlGuideStep");
			m_normalGuideStepConfig.Load("configs/normalGuideStep");
			m_sceneConfig.Load("configs/scene");
            m_fightSceneConfig.Load("configs/fightScene");
			m_newbieDlgConfig.Load("configs/newbieDlg");
			m_newbiePointConfig.Load("configs/newbiePoint");
            // Must run before the selection block below reads this table through
            // VoiceChoiceConfig.GetInfoDict. Moving it after that block would make the lookup read
            // the table before its data is loaded.
            m_voiceChoiceConfig.Load("configs/voiceChoices");
			m_growthPlanConfig.Load("configs/growthPlan");
			m_growthPlanFormulaConfig.Load("configs/growthPlanFormula");
			m_slotExchangeConfig.Load("configs/slotExchange");
			m_slotIconConfig.Load("configs/slotIcon");
			m_slotFormulaConfig.Load("configs/slotFormula");
			m_kafkaFormulaConfig.Load("configs/kafkaFormula");
			m_lotteryFormulaConfig.Load("configs/lotteryFormula");
			m_kafkaPartConfig.Load("configs/kafkaPart");
			m_limitBuyConfig.Load("configs/limitBuy");
			m_resAreaBuildingConfig.Load("configs/resAreaBuilding");
			m_resAreaBuildingModelConfig.Load("configs/resAreaBuildingModel");
			m_rechargeCardConfig.Load("configs/rechargeCard");
			m_tankAnimationConfig.Load("configs/tankAnimation");
			m_ballisticConfig.Load("configs/ballistic");
			// The camp tables for both battle outcomes load here, apart from the troop and action
			// lists loaded earlier.
			m_battleFailCampConfig.Load("configs/battleFailCamp");
			m_battleVictoryCampConfig.Load("configs/battleVictoryCamp");
            m_practiceRewardConfig.Load("configs/practiceReward");
            m_practiceFormulaConfig.Load("configs/practiceFormula");
			m_helpTipsConfig.Load("configs/helpTips");
			m_normalGuidePointConfig.Load("configs/normalGuidePoint");
            m_worldBuildingDescConfig.Load("configs/worldBuildingDesc");
			m_legionDepotLogConfig.Load ("configs/legionDepotLog");
			m_bossWarStateConfig.Load("configs/bossWarState");
			m_bossHPConfig.Load("configs/bossHP");
			m_bossWarBuffConfig.Load("configs/bossWarBuff");
			m_bossLvlConfig.Load("configs/bossLvl");
			m_bossBuffLvlConfig.Load("configs/gaincost");
			m_bossRewardConfig.Load("configs/bossReward");
			m_mapDecorateConfig.Load ("configs/WorldDecorateConfig");
			m_movePathConfig.Load("configs/movePath");
            m_loadingTipsConfig.Load("configs/loadingTips");
			m_armyWarBuffConfig.Load("configs/armyWarBuff");
			m_armyWarResultConfig.Load("configs/armyWarResult");
			m_armyWarFormulaConfig.Load("configs/armyWarFormula");
			m_armyWarRewardRuleConfig.Load("configs/armyWarRewardRule");
			m_armyWarRewardConfig.Load("configs/armyWarReward");
			m_armyWarPointConfig.Load("configs/armyWarPoint");
			m_armyWarRewardBuffConfig.Load("configs/armyWarRewardBuff");
			m_armyWarStateConfig.Load("configs/armyWarState");
			m_minPointsRewardConfig.Load("configs/minPointsReward");
			// Filled from configs/ItemSpeed, a path with a capital I, unlike the lowercase start
			// of most configs/ paths here.
			m_itemSpeedConfig.Load("configs/ItemSpeed");
			m_mainUIIconPosConfig.Load("configs/mainUIIconPos");
			m_tankGroundColorConfig.Load("configs/tankGroundColor");
			m_buffConfig.Load("configs/buff");
			m_buffEffectConfig.Load("configs/buffEffect");
			m_redBagRewardConfig.Load("configs/redBagReward");
			m_redBagItemConfig.Load("configs/redBagItem");
            m_uiLogicPrefabConfig.Load("configs/uiLogicPrefab");
            m_emojiConfig.Load("configs/emoji");


            // 加载语音选择
            System.Collections.Generic.Dictionary<string, VoiceChoice> voiceChoiceInfoDict = Singleton<ConfigManager>.Instance.VoiceChoiceConfig.GetInfoDict();
            // Reads the stored voice key. PlayerPrefs.GetString returns an empty string when the
            // key has never been set, and an empty value skips the lookup below.
            string choice = PlayerPrefs.GetString(cVoiceChoiceID);
            VoiceChoice voice = null;
            if (!string.IsNullOrEmpty(choice))
            {
                // TryGetValue leaves voice null when the stored key has no row, which sends
                // control to the fallback. For example, a stored "2" that has a row loads that
                // entry's paths, while a stored key with no row, or no stored key at all, falls
                // through to cVoiceDefaultID.
                voiceChoiceInfoDict.TryGetValue(choice, out voice);
            }
            // Reached with voice null in both failure cases above: an empty stored key, or a key
            // with no row.
            if(null == voice)
            {
                string voiceID = cVoiceDefaultID;
                // Uses the indexer rather than TryGetValue, so if the table lacks the default key
                // this line throws KeyNotFoundException and the two voice loads below do not run.
                voice = voiceChoiceInfoDict[voiceID];
            }
            // Loads the same two paths that ReloadVoiceConfig loads, but without clearing the
            // fight-voice list first.
            m_voiceConfig.Load(voice.VoicePath);
            m_fightVoiceConfig.Load(voice.FightVoicePath);
        }
		#endregion
        #endregion
    }
}
