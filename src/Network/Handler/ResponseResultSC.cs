/*
 * Each class turns one server reply or notice into client state and UI updates. Deserialize builds
 * a fresh packet object from the stream through MessageHandler.Deserialize and stores it in
 * m_packet, and Process then reads only that field, so Process must run after Deserialize. Many
 * handlers treat Code 0 as success: they write the packet's data into shared singleton data
 * stores, then notify UI panels. Any other code is passed with the message ID to
 * FlyTips.ShowErrorCode. Several stores have their lists cleared and refilled so each reply
 * replaces the previous snapshot, while the log and mail handlers hand each entry to an Add method
 * without clearing first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Network.Handler
{
    /// <summary>
    /// 获取军团科技信息回复
    /// </summary>
    public class SCGetLegionScieneInfosBackHandler : HandlerBase
    {
        /// <summary>
        /// Holds the packet decoded by Deserialize; Process reads only this field, so calling
        /// Process before Deserialize would dereference null. Every handler below follows the same
        /// pattern with its own packet type.
        /// </summary>
        private packet.SCGetLegionScieneInfosBack m_packet;

        /// <summary>
        /// A new packet object is created on each call, so data from an earlier message cannot
        /// carry over into the next one through reused fields.
        /// </summary>
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetLegionScieneInfosBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Code 0 is the success case; any other value skips all state changes and is shown as
            // an error tied to this message ID.
            if (m_packet.Code == 0)
            {
                // The science list is cleared before refilling, so a repeated reply replaces the
                // entries rather than adding them again with the same IDs.
                List<Data.GuildScienceData> dataList = Common.Singleton<Data.RoleGuildScienceData>.Instance.GetGuildScienceList();
                dataList.Clear();
                foreach (var info in m_packet.ScieneList)
                {
                    Data.GuildScienceData data = new Data.GuildScienceData();
                    data.ID = info.ID;
                    data.Lvl = info.Level;
                    data.Exp = info.Exp;
                    dataList.Add(data);
                }
                // Sorting by ID makes the stored order independent of the server's order; IDs
                // arriving as 5, 2, 9 are stored as 2, 5, 9.
                dataList.Sort((x, y) => x.ID.CompareTo(y.ID));

                Dictionary<uint, uint> countDic = Common.Singleton<Data.RoleGuildScienceData>.Instance.GetDonateCountDic();
                // Clearing first matters because Dictionary.Add throws on an existing key, and
                // keys 2 to 6 are added on every successful reply.
                countDic.Clear();
                // With no donation block the same five keys are still created with count 0, so
                // readers can look up any of them without checking for a missing key.
                if (m_packet.Donation == null)
                {
                    countDic.Add(2, 0);
                    countDic.Add(3, 0);
                    countDic.Add(4, 0);
                    countDic.Add(5, 0);
                    countDic.Add(6, 0);
                }
                else
                {
                    // Each donation counter goes under a fixed key from 2 to 6; code reading the
                    // dictionary must use the same key-to-counter pairing.
                    countDic.Add(2, m_packet.Donation.AmethystCnt);
                    countDic.Add(3, m_packet.Donation.IronCnt);
                    countDic.Add(4, m_packet.Donation.HeavyOilCnt);
                    countDic.Add(5, m_packet.Donation.NickelCnt);
                    countDic.Add(6, m_packet.Donation.DUCnt);
                }

                // The UI is told only after both the science list and the donation counts are
                // rebuilt, so it reads a complete snapshot.
                Common.Singleton<UILogic.UIManager>.Instance.GuildUI.AskScienceSuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionScieneInfosBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 获取我的军团商店信息回复
    /// </summary>
    public class SCGetLegionShopMemInfoBackHandler : HandlerBase
    {
        private packet.SCGetLegionShopMemInfoBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetLegionShopMemInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // JoinTime is stored before the shop panel is filled, so anything the panel
                // derives from the join time sees the new value.
                Common.Singleton<Data.RoleGuildData>.Instance.JoinTime = m_packet.JoinTime;
                Common.Singleton<UILogic.UIManager>.Instance.GuildShopUI.FillPropData(m_packet.Donation, m_packet.Buys);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionShopMemInfoBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 获取军团仓库数据回复
    /// </summary>
    public class SCGetLegionStoreInfoBackHandler : HandlerBase
    {
        private packet.SCGetLegionStoreInfoBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetLegionStoreInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                List<Data.DepotGoodsData> goodsList = Common.Singleton<Data.RoleGuildDepotData>.Instance.GetGoodsList();
                // Both depot lists are cleared and rebuilt from this reply, so goods or
                // applications missing from it disappear locally.
                goodsList.Clear();
                foreach (var item in m_packet.Items)
                {
                    Data.DepotGoodsData data = new Data.DepotGoodsData();
                    // The raw type number is cast straight to the enum; a value with no named
                    // member is kept as an unnamed enum value rather than rejected.
                    data.GoodsType = (Data.EGuildGoodsType)item.Type;
                    data.ID = item.ID;
                    data.Count = item.Count;
                    goodsList.Add(data);
                }

                List<Data.DepotApplyingData> applyingList = Common.Singleton<Data.RoleGuildDepotData>.Instance.GetApplyingList();
                applyingList.Clear();
                foreach (var item in m_packet.Apply)
                {
                    Data.DepotApplyingData data = new Data.DepotApplyingData();
                    data.Order = item.Order;
                    data.RoleID = item.RoleID;
                    // Names arrive as UTF-8 data and are turned into strings with
                    // ConvertEx.UTF8ToStr, as in the other handlers here.
                    data.RoleName = Common.ConvertEx.UTF8ToStr(item.Name);
                    data.Date = item.Date;
                    data.GoodsType = (Data.EGuildGoodsType)item.ItemType;
                    data.GoodsID = item.ItemID;
                    data.GoodsCount = item.ItemCnt;
                    applyingList.Add(data);
                }

                // FillData is called after both lists are rebuilt, so the panel draws goods and
                // applications from the same reply.
                Common.Singleton<UILogic.UIManager>.Instance.GuildDepotUI.FillData();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionStoreInfoBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 获取军团仓库日志回复
    /// </summary>
    public class SCGetLegionStoreLogsBackHandler : HandlerBase
    {
        private packet.SCGetLegionStoreLogsBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetLegionStoreLogsBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // Unlike the depot info handler, nothing is cleared here: each log is passed to
                // AddLogData in the order received, so repeated requests add to what the store
                // already holds.
                foreach (var item in m_packet.Logs)
                {
                    Data.DepotLogData data = new Data.DepotLogData();
                    data.Date = item.Date;
                    data.LogType = (EDepotLogType)item.Typ;
                    // The parameter strings are filled into the list returned by GetParamList
                    // before the entry is handed to AddLogData.
                    List<string> strList = data.GetParamList();
                    foreach (var param in item.Param)
                    {
                        string p = Common.ConvertEx.UTF8ToStr(param);
                        strList.Add(p);
                    }
                    Common.Singleton<Data.RoleGuildDepotData>.Instance.AddLogData(data);
                }
                // AskLogSuccess is called even when the reply carries no logs.
                Common.Singleton<UILogic.UIManager>.Instance.GuildDepotUI.AskLogSuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionStoreLogsBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 请求等级排行榜数据回复
    /// </summary>
    public class SCGetLevelListBackHandler : HandlerBase
    {
        private packet.SCGetLevelListBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetLevelListBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The tip item is removed on every reply, and item slots are pre-created only when
            // this page has entries.
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.LevelTab.RemoveTipsItem();
            if (m_packet.List.Count > 0)
            {
                Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.LevelTab.PreCreateItem();
            }
            foreach (var item in m_packet.List)
            {
                string roleName = Common.ConvertEx.UTF8ToStr(item.Name);
                string armyName = Common.ConvertEx.UTF8ToStr(item.LegionName);
                uint level = item.Lvl;
                Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.LevelTab.AddRankingData(roleName, level, armyName);
            }

            // An empty page marks the end of the ranking: a page of three entries gives isLast
            // false, a page of zero gives true.
            bool isLast = (m_packet.List.Count <= 0);
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.LevelTab.AskLastRankingBack(isLast);
        }
    }

    /// <summary>
    /// 请求军团战结果数据回复
    /// </summary>
    public class SCGetLgeionFightResultBackHandler : HandlerBase
    {
        private packet.SCGetLgeionFightResultBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetLgeionFightResultBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The result list is built fresh for each reply and handed only to the army war UI; no
            // shared store keeps it.
            List<Data.ArmyWarResultData> dataList = new List<Data.ArmyWarResultData>();
            foreach (var item in m_packet.Result)
            {
                Data.ArmyWarResultData data = new Data.ArmyWarResultData();
                data.ArmyID = item.LegionID;
                data.ArmyName = Common.ConvertEx.UTF8ToStr(item.LegionName);
                data.PointIsConnectLine = item.IsLine;
                // PointID values are copied one by one into the list the new data object already
                // owns.
                foreach (var id in item.PointID) { data.PointIDList.Add(id); }
                dataList.Add(data);
            }
            Common.Singleton<UILogic.UIManager>.Instance.ArmyWarUI.AskArmyWarResultSuccess(dataList);
        }
    }

    /// <summary>
    /// 获取军演基础信息回复
    /// </summary>
    public class SCGetMEBaseInfoBackHandler : HandlerBase
    {
        private packet.SCGetMEBaseInfoBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetMEBaseInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // BaseData is the store's own object, so these assignments change the shared
                // practice state in place instead of replacing it.
                Data.PracticeBaseData basicData = Common.Singleton<Data.RolePracticeData>.Instance.BaseData;
                basicData.DoCount = m_packet.DoCnt;
                basicData.SurplusCount = m_packet.SurplusCnt;
                basicData.LastRank = m_packet.LastRank;
                basicData.WinCount = m_packet.WinCnt;
                basicData.WaitTime = m_packet.WaitTime;
                basicData.RewardTime = m_packet.RewardTime;
                basicData.BuyPracticeCount = m_packet.BuyCnt;
                // BeginCountdown runs only after every base field, including WaitTime and
                // RewardTime, has been written from this reply.
                Common.Singleton<Data.RolePracticeData>.Instance.BeginCountdown();

                List<Data.PracticeRecordData> recordList = Common.Singleton<Data.RolePracticeData>.Instance.GetRecordList();
                // The record list is cleared before AddRecordData refills it, so records from an
                // older reply do not remain.
                recordList.Clear();
                foreach (var item in m_packet.Reports)
                {
                    Common.Singleton<Data.RolePracticeData>.Instance.AddRecordData(item);
                }

                List<Data.TroopData> troopList = Common.Singleton<Data.RolePracticeData>.Instance.GetSavedTroopList();
                // Saved troops are likewise replaced entirely; an empty Troops list leaves no
                // saved troops.
                troopList.Clear();
                foreach (var item in m_packet.Troops)
                {
                    Data.TroopData data = new Data.TroopData();
                    data.Pos = item.Pos;
                    data.ID = item.ID;
                    data.Count = item.Count;
                    troopList.Add(data);
                }

                // The panels are updated only after all three parts of the practice data are
                // stored, with the record count set after the record panel is filled.
                Common.Singleton<UILogic.UIManager>.Instance.MilitaryExerciseUI.AskBaseInfoSuccess();
                Common.Singleton<UILogic.UIManager>.Instance.PracticeRecordUI.FillRecordData();
                Common.Singleton<UILogic.UIManager>.Instance.MilitaryExerciseUI.SetBattleRecordCount();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetMEBaseInfoBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 获取排行榜数据回复
    /// </summary>
    public class SCGetMERankListBackHandler : HandlerBase
    {
        private packet.SCGetMERankListBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetMERankListBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        /// <summary>
        /// No Code check is made here; whatever list arrives replaces the stored ranking.
        /// </summary>
        public override void Process()
        {
            List<Data.PracticeRankingData> rankingList = Common.Singleton<Data.RolePracticeData>.Instance.GetRankingList();
            // Clearing first means the ranking reflects only this reply; ranks are stored as sent,
            // not recomputed.
            rankingList.Clear();
            foreach (var item in m_packet.List)
            {
                Data.PracticeRankingData data = new Data.PracticeRankingData();
                data.Rank = item.Rank;
                data.RoleName = Common.ConvertEx.UTF8ToStr(item.Name);
                data.Lvl = item.Level;
                data.Power = item.Fight;
                rankingList.Add(data);
            }
            Common.Singleton<UILogic.UIManager>.Instance.MilitaryExerciseUI.FillRankingData();
            // The notice tip is refreshed only while the Base scene is current; in any other scene
            // only the exercise panel is filled.
            if (Common.Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
            {
                //更新军演排名
                SingleInstance<UILogic.NoticeTipsManager>.GetInstance().RefreshWarCenterFirstName();
            }
        }
    }

    /// <summary>
    /// 军演获取回放信息回复
    /// </summary>
    public class SCGetMEReportFightBackHandler : HandlerBase
    {
        private packet.SCGetMEReportFightBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetMEReportFightBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // The playback object is built by BattleReportData from the packet's report, then
                // tagged with the reply's index before it is stored.
                Data.PracticePlaybackData data = Common.Singleton<Data.BattleReportData>.Instance.NewPracticePlaybackData(m_packet.Report);
                data.Index = m_packet.Index;
                Common.Singleton<Data.RolePracticeData>.Instance.AddPlaybackData(data);
                // Playback starts from the stored object, and the wait popup is hidden only on
                // this success path.
                Common.Singleton<Data.RolePracticeData>.Instance.PlaybackPractice(UILogic.EPlayType.PracticePlayback, data);
                Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetMEReportFightBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 军演获取战报信息回复
    /// </summary>
    public class SCGetMEReportInfoBackHandler : HandlerBase
    {
        private packet.SCGetMEReportInfoBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetMEReportInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // The record is marked read and the record count refreshed before the report is
                // built, so the count changes before the report panel opens.
                Common.Singleton<Data.RolePracticeData>.Instance.SetRecordReaded(m_packet.Index);
                Common.Singleton<UILogic.UIManager>.Instance.MilitaryExerciseUI.SetBattleRecordCount();
                Common.Singleton<UILogic.UIManager>.Instance.PracticeRecordUI.CheckPracticeSuccess(m_packet.Index);
                // AddReportData takes the whole packet and returns the stored report, which is
                // what the report panel shows, with PracticeRecord passed as the close target.
                Data.PracticeReportData data = Common.Singleton<Data.RolePracticeData>.Instance.AddReportData(m_packet);
                Common.Singleton<UILogic.UIManager>.Instance.BattleReportUI.ShowPractice(UILogic.ECloseReportGoto.PracticeRecord, data);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetMEReportInfoBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 请求公告数据回复
    /// </summary>
    public class SCGetNoticeInfoBackHandler : HandlerBase
    {
        private packet.SCGetNoticeInfoBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetNoticeInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Data.NoticeData data = new Data.NoticeData();
                // The notice is rebuilt from the reply each time; its reward lists start from
                // whatever the new NoticeData object holds.
                data.Index = m_packet.Info.Idx;
                data.Content = Common.ConvertEx.UTF8ToStr(m_packet.Info.Content);
                data.AlreadyAward = m_packet.Info.Rewarded;
                data.Gold = m_packet.Info.Gold;

                List<Data.BaseGoods> goodsList = data.GetGoodsRewardList();
                foreach (var item in m_packet.Info.Items)
                {
                    Data.BaseGoods goods = new Data.BaseGoods();
                    goods.ID = item.ID;
                    goods.Count = item.Cnt;
                    goodsList.Add(goods);
                }

                List<Data.BaseGoods> tankList = data.GetTankRewardList();
                foreach (var item in m_packet.Info.Tanks)
                {
                    Data.BaseGoods tank = new Data.BaseGoods();
                    tank.ID = item.ID;
                    tank.Count = item.Cnt;
                    tankList.Add(tank);
                }

                // A notice with nothing to award is marked awarded locally: Rewarded false, Gold
                // 0, no items and no tanks ends with AlreadyAward true, so it is treated like a
                // claimed notice.
                if (!data.AlreadyAward && data.Gold <= 0 && goodsList.Count <= 0 && tankList.Count <= 0)
                {
                    data.AlreadyAward = true;
                }

                // The notice is marked read by index before its data is added and the panel is
                // told.
                Common.Singleton<Data.RoleNoticeData>.Instance.SetNoticeAlreadyReaded(data.Index);
                Common.Singleton<Data.RoleNoticeData>.Instance.AddNoticeData(data);
                Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.AskNoticeContentSuccess(data);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetNoticeInfoBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 领取公告奖励回复
    /// </summary>
    public class SCGetNoticeRewardBackHandler : HandlerBase
    {
        private packet.SCGetNoticeRewardBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetNoticeRewardBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // The reward is marked claimed in the store and then in the activity panel before
                // the notice panel reports success.
                Common.Singleton<Data.RoleNoticeData>.Instance.SetAlreadyAward(m_packet.Idx);
                Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.SetNoticeAlreadyRead(m_packet.Idx);
                Common.Singleton<UILogic.UIManager>.Instance.NoticeUI.GetNoticeRewardSuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetNoticeRewardBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 获取自己在闯关榜中的排名信息返回
    /// </summary>
    public class SCGetSelfCheckpointRankBackHandler : HandlerBase
    {
        private packet.SCGetSelfCheckpointRankBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetSelfCheckpointRankBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // No Code check; the star total comes from local checkpoint data, and only the rank is
            // taken from the reply.
            ulong sumStar = Common.Singleton<Data.RoleCheckpointData>.Instance.GetSumPointsStar();
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.CheckPointTab.AskOneselfRankingSuccess(m_packet.Rank, sumStar, true);
        }
    }

    /// <summary>
    /// 获取自己在总战力榜中的排名信息返回
    /// </summary>
    public class SCGetSelfFightRankBackHandler : HandlerBase
    {
        private packet.SCGetSelfFightRankBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetSelfFightRankBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Item slots are pre-created on all three ranking tabs before the power tab gets the
            // player's rank and the locally stored fighting capacity.
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.PowerTab.PreCreateItem();
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.CheckPointTab.PreCreateItem();
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.LevelTab.PreCreateItem();
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.PowerTab.AskOneselfRankingSuccess(m_packet.Rank, Common.Singleton<Data.RoleBaseData>.Instance.FightingCapacity, false);
        }
    }

    /// <summary>
    /// 获取自己在等级榜中的排名信息返回
    /// </summary>
    public class SCGetSelfLevelRankBackHandler : HandlerBase
    {
        private packet.SCGetSelfLevelRankBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGetSelfLevelRankBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Only the rank from the reply is passed on; there is no Code check.
            Common.Singleton<UILogic.UIManager>.Instance.RankingListUI.LevelTab.AskOneselfRankingSuccess(m_packet.Rank);
        }
    }

    /// <summary>
    /// 兑换礼包
    /// </summary>
    public class SCGiftsExchangeBackHandler : HandlerBase
    {
        private packet.SCGiftsExchangeBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGiftsExchangeBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint errCode = (uint)m_packet.Code;
            // Codes 0 and 4 both reach the recharge UI along with the begin and end time strings,
            // and the code itself is passed so the UI can tell them apart; every other code is
            // shown as an error.
            if (errCode == 0 ||
                errCode == 4)
            {
                string begin = m_packet.BeginTime;
                string end = m_packet.EndTime;
                Common.Singleton<UILogic.UIManager>.Instance.RechargeUI.ExchangeRewardSuccess(errCode, begin, end);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGiftsExchangeBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 获取月卡信息
    /// </summary>
    public class SCGoldCardStateInfoHandler : HandlerBase
    {
        private packet.SCGoldCardStateInfo m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGoldCardStateInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // No Code check; every reply builds a new card data object and replaces the card state
            // in the recharge UI.
            UILogic.RechargeCardData data = new UILogic.RechargeCardData();
            data.Index = m_packet.Idx;
            data.SurplusDays = m_packet.Days;
            data.CanAward = m_packet.CanReward;
            Common.Singleton<UILogic.UIManager>.Instance.RechargeUI.ChangeCardData(data);
        }
    }

    /// <summary>
    /// 金钻变化通知
    /// </summary>
    public class SCGoldChangeHandler : HandlerBase
    {
        private packet.SCGoldChange m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCGoldChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The old value is read before the store is overwritten so the change can be computed
            // afterwards.
            ulong oldValue = Common.Singleton<Data.RoleBaseData>.Instance.Gold;
            Common.Singleton<Data.RoleBaseData>.Instance.Gold = m_packet.Gold;
            // The three panels that show gold are refreshed on every change, including drops.
            Common.Singleton<UILogic.UIManager>.Instance.MainUI.OwnGoldChange();
            Common.Singleton<UILogic.UIManager>.Instance.RechargeUI.SetOwnGold();
            Common.Singleton<UILogic.UIManager>.Instance.DepotStoreUI.OwnGoldChanged();
            // The ulong difference is cast to int unchecked: going from 70 to 100 gives 30 and
            // shows a popup, while 100 to 70 wraps to -30 and shows none.
            int deltaValue = (int)(m_packet.Gold - oldValue);
            if (deltaValue > 0)
            {
                Common.Singleton<UILogic.PopupManager>.Instance.NumChangePopup.ShowGoldChange(deltaValue);
            }
        }
    }

    /// <summary>
    /// 服务器心跳回复
    /// </summary>
    public class SCHeartbeatBackHandler : HandlerBase
    {
        private packet.SCHeartbeatBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCHeartbeatBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        /// <summary>
        /// Each reply arms one timer for HeartbeatInterval; the next client heartbeat is sent from
        /// Heartbeat when that timer fires.
        /// </summary>
        public override void Process()
        {
            //心跳计时器
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(Heartbeat, Common.AppDefine.HeartbeatInterval, 0f);
        }

        //心跳方法
        private void Heartbeat(int deltaSeconds)
        {
            // The timer is killed before sending, so each reply leads to one outgoing heartbeat
            // and the next one waits for the next reply to arm a new timer.
            Common.Singleton<Common.TimerManager>.Instance.KillTimer(Heartbeat);
            Common.Singleton<NetworkClient>.Instance.SendCSHeartbeat();
        }
    }

    /// <summary>
    /// 服务器主动发起心跳协议
    /// </summary>
    public class SCHeartbeatHandler : HandlerBase
    {
        private packet.SCHeartbeat m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCHeartbeat();
            MessageHandler.Deserialize(stream, m_packet);
        }

        /// <summary>
        /// The server's heartbeat is answered at once, without a timer and without reading the
        /// packet's content.
        /// </summary>
        public override void Process()
        {
            //回应
            Common.Singleton<NetworkClient>.Instance.SendCSHeartbeatBack();
        }
    }

    /// <summary>
    /// 使用物品回复
    /// </summary>
    public class SCItemUseBackHandler : HandlerBase
    {
        private packet.SCItemUseBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCItemUseBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // On success the item ID is passed back to the goods panel.
                Common.Singleton<UILogic.UIManager>.Instance.GoodsUI.UseItemsSuccess(m_packet.ID);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCItemUseBack, (uint)m_packet.Code);
                // On failure the UsePosition popup is closed if it is open, so it does not stay up
                // after a rejected use.
                if (Common.Singleton<UILogic.PopupManager>.Instance.IsShow(UILogic.PopupType.UsePosition))
                {
                    Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.UsePosition);
                }
            }
        }
    }

    /// <summary>
    /// 入团申请返回
    /// </summary>
    public class SCJoinLegionBackHandler : HandlerBase
    {
        private packet.SCJoinLegionBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCJoinLegionBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint errCode = (uint)m_packet.Code;
            // Codes 0 and 1 are both handled as non-errors; only code 1 records an application for
            // the legion ID and marks it in the create-guild panel.
            if (errCode == 0 ||
                errCode == 1)
            {
                if (errCode == 1)
                {
                    Common.Singleton<Data.RoleApplyGuildData>.Instance.AddApplyData(m_packet.ID);
                    Common.Singleton<UILogic.UIManager>.Instance.CreateGuildUI.SetApplyState(m_packet.ID);
                }
                // The check-guild popup gets the code and ID in both cases so it can show which
                // outcome occurred.
                Common.Singleton<UILogic.PopupManager>.Instance.CheckGuildPopup.ApplyBack(errCode, m_packet.ID);

                // The building's legion level is refreshed only while the Base scene is current.
                if (Common.Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
                {
                    Common.Singleton<Logic.BaseBuildingManager>.Instance.RefreshArmyGroupLevel();
                }
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCJoinLegionBack, (uint)m_packet.Code);
            }
        }
    }

    /// <summary>
    /// 拉取最新邮件返回
    /// </summary>
    public class SCLastAcceptMailHandler : HandlerBase
    {
        private packet.SCLastAcceptMail m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLastAcceptMail();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Each mail is stored through AddAcceptData, and the returned data object is what the
            // mail panel adds, so panel items match stored mails.
            foreach (var item in m_packet.MailApt)
            {
                Data.MailData data = Common.Singleton<Data.RoleMailData>.Instance.AddAcceptData(item);
                Common.Singleton<UILogic.UIManager>.Instance.MailUI.AddAcceptItem(data);
            }

            // RenameLastAcceptItem gets the number of mails in this reply, which is 0 when it is
            // empty; AskLastMailSuccess runs afterwards in every case.
            Common.Singleton<UILogic.UIManager>.Instance.MailUI.RenameLastAcceptItem(m_packet.MailApt.Count);
            Common.Singleton<UILogic.UIManager>.Instance.MailUI.AskLastMailSuccess();
        }
    }
}
