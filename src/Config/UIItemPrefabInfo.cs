/*
 * One string per reusable UI element, covering guild, chat, mail, mall, tasks, activities, boss
 * war, army war and other panels. When LitJson maps this type, each public field is filled from
 * the JSON key with the same name. Renaming a field therefore also needs the key renamed in the
 * data, and a field whose key is missing stays null.
 */
using Common;

namespace Config
{
    public class UIItemPrefabInfo
    {
        public string GuildMemberGridItem;
        public string GuildMemberInfoItem;
        public string DefenceMemberItem;
        public string FlyTipsItem;
        public string SelectTankItem;
        public string GoldItem;
        public string ResStoreItem;
        public string ResItem;
        public string RepairTankItem;
        public string TankProduceInfoItem;
        public string ProductionTankItem;
        public string BuildItem;
        public string SkillItem;
        public string DecorateItem;
        public string RankItem;
        public string ResearchItem;
        public string PartItem;
        public string ResolveItem;
        public string SupplyItem;
        public string DepotPartItem;
        public string DepotChipItem;
        public string CollectItem;
        public string DepotMaterialItem;
        public string BagItem;
        public string MallItem;
        public string PerformTaskItem;
        public string MailItem;
        public string ContactsItem;
        public string BattleInfoItem;
        public string TrophyInfoItem;
        public string TrophyItem;
        public string ResInfoItem;
        public string PartCompInfoItem;
        public string LoseInfoItem;
        public string ServerItem;
        public string ChatItem;
        public string MaskItem;
        public string PowerItem;
        public string TaskFlyTipsItem;
        public string CoordTipsItem;
        public string SevenDaysAwardItem;
        public string ActivityItem;
        public string RechargeItem;
        public string VIPItem;
        /// <summary>
        /// The only entry not ending in Item; its JSON key must still read GetGoodsText exactly.
        /// </summary>
        public string GetGoodsText;
        public string BuildResItem;
        public string WarningItem;
        public string RankingItem;
        public string GuildListItem;
        public string GuildApplierItem;
        public string GuildScienceItem;
        public string GuildShopItem;
        public string GuildDonationItem;
        public string GuildEventItem;
        public string StationTroopsItem;
        public string ProductionPropItem;
        public string PropCreateInfoItem;
        public string BuffGoodsItem;
        public string LeadItem;
        public string HelpItem;
        public string SingleChatItem;
        public string SingleChatVIPItem;
        public string UpFlyTipsItem;
        public string NoticeItem;
        public string GrowthPlanItem;
        public string TankSlotItem;
        public string KeepPossyItem;
        public string ExchangeItem;
        public string KafkaExploreItem;
        public string KafkaRankingItem;
        public string GuildPowerRaceItem;
        public string VIPWelfareItem;
        public string KafkaPartItem;
        public string LimitBuyItem;
        public string CommonGoodsItem;
        public string RechargeRewardItem;
        public string OnlineGoodsItem;
        public string PracticeRecordItem;
        public string PracticeRankingItem;
        public string PracticeChallengeItem;
        public string NumChangeItem;
        public string GuildDepotGoodsItem;
        public string GuildDepotApplyingItem;
        public string GuildDepotLogItem;
        public string BossWarRecordItem;
        public string BossWarRankingItem;
        public string BossWarRewardItem;
        public string BossWarBuffItem;
        public string GatherResItem;
        public string TaskItem;
        public string EmbattleItem;
        public string EmbattleDragDropItem;
        public string ArmyWarResultItem;
        public string ArmyWarRewardItem;
        public string ArmyWarBuffItem;
        public string ArmyWarSelfInfoItem;
        public string ItemSpeedItem;
        public string ArmyWarDefenceItem;
    }
}
