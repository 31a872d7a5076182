/*
 * Shows the boss war reward table in two tabs: rewards by rank after a victory, and rewards after
 * a defeat. FillRewardData reads the boss level's RewardID and walks the reward config rows that
 * share it. AddRewardStrToList folds consecutive rows with the same reward text into rank ranges,
 * and FillItemData then pushes those ranges into the two grids. Init must run before any filling,
 * because it sets the item prefab that both grids build their rows from. Asking again for the boss
 * level already loaded rebuilds nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    /// <summary>
    /// <Configuration>
    /// <AutoGenerateBindings>True</AutoGenerateBindings>
    /// <GenerateCBinding>False</GenerateCBinding>
    /// <GenerateLuaBinding>True</GenerateLuaBinding>
    /// <GenerateJSBinding>False</GenerateJSBinding>
    /// <GenerateJSBindingD>False</GenerateJSBindingD>
    /// <SaveBindingsPath>GameRes/scripts/Logic/</SaveBindingsPath>
    /// <OverWriteExistingFiles>True</OverWriteExistingFiles>
    /// </Configuration>
    /// </summary>
    public class PopupBossWarReward : PopupBase
    {
        /// <summary>
        /// One row of the table: an inclusive rank range and the reward text shared by every rank
        /// in it.
        /// </summary>
        private class BossRankingReward
        {
            public uint BeginRanking { get; set; }
            public uint EndRanking { get; set; }
            public string RewardStr { get; set; }
        }

        public UIButton m_closeButton;
        public UIGrid m_rankingRewardGrid;
        public UIGrid m_encourageRewardGrid;
        public UIToggleEx m_rankingRewardToggle;
        public UIToggleEx m_encourageRewardToggle;
        public UISprite m_rankingRewardSprite;
        public UISprite m_encourageRewardContentSprite;

        //胜利排名奖励
        public BossWarRewardGrid VictoryRewardGrid;
        //鼓舞奖励
        public BossWarRewardGrid FailRewardGrid;

        /// <summary>
        /// Boss level whose rewards are currently loaded. 0 means none yet, and FillRewardData
        /// compares against it to skip rebuilding.
        /// </summary>
        uint mCurBossLvl                            = 0;
        List<BossRankingReward> mVictoryRewardList  = new List<BossRankingReward>();
        List<BossRankingReward> mFailRewardList     = new List<BossRankingReward>();

        //构造函数
        public PopupBossWarReward()
		{}
        public override void CheckWidgets()
        {}

        /// <summary>
        /// Both grids build their rows from the same item prefab, taken from the UI prefab config.
        /// </summary>
        public override void Init()
        {
            UIItemPrefabInfo uiItemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();

            //init 胜利排名奖励GridList
            VictoryRewardGrid.InitItemPrefabPath(uiItemPrefabInfo.BossWarRewardItem);
            //init 鼓舞奖励GridList
            FailRewardGrid.InitItemPrefabPath(uiItemPrefabInfo.BossWarRewardItem);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(m_rankingRewardToggle.gameObject).onClick = OnClickRankingReward;
            UIEventListenerEx.Get(m_encourageRewardToggle.gameObject).onClick = OnClickInspireReward;
        }

        /// <summary>
        /// Every opening resets to the ranking tab: its toggle and content on, the other tab's off,
        /// and the ranking list scrolled back to the top.
        /// </summary>
        public override void Show()
        {
            base.Show();

            m_rankingRewardToggle.value = true;
            m_rankingRewardSprite.gameObject.SetActive(true);
            m_encourageRewardToggle.value = false;
            m_encourageRewardContentSprite.gameObject.SetActive(false);

            VictoryRewardGrid.ScrollToEdge(EListEdge.Top, 0f);
        }

        void OnClickClose(UnityEngine.GameObject go)
        {
            Hide();   
        }

        /// <summary>
        /// Tab clicks only scroll the chosen list back to the top; nothing here switches which
        /// content is visible.
        /// </summary>
        void OnClickRankingReward(UnityEngine.GameObject go)
        {
            VictoryRewardGrid.ScrollToEdge(EListEdge.Top, 0f);
        }

        void OnClickInspireReward(UnityEngine.GameObject go)
        {
            FailRewardGrid.ScrollToEdge(EListEdge.Top, 0f);
        }

        /// <summary>
        /// Adds a rank to the list, extending the last range when its reward text matches and
        /// starting a new one-rank range otherwise. Only the last entry is compared, and EndRanking
        /// is simply overwritten with the given rank, so ranges stay contiguous only if ranks
        /// arrive in ascending order. Example: ranks 1, 2, 3, 4 with texts A, A, B, A give [1-2 A],
        /// [3-3 B], [4-4 A]; A forms a separate range the second time because B came between.
        /// </summary>
        void AddRewardStrToList(List<BossRankingReward> rewardList, uint ranking, string curRewardStr)
        {
            // An empty list has no previous range to extend, so the first rank always opens a new
            // one.
            if (rewardList.Count > 0)
            {
                BossRankingReward preRankReward = rewardList[rewardList.Count-1];

                //当前的奖励描述字符串和前一个的相同，则需要修改结尾的排名
                if (preRankReward.RewardStr != curRewardStr)
                {
                    BossRankingReward bossRankReward    = new BossRankingReward();
                    bossRankReward.BeginRanking         = ranking;
                    bossRankReward.EndRanking           = ranking;
                    bossRankReward.RewardStr            = curRewardStr;

                    //一个新的
                    rewardList.Add(bossRankReward);
                }
                else
                {
                    preRankReward.EndRanking = ranking;
                }
            }
            else
            {
                BossRankingReward bossRankReward    = new BossRankingReward();
                bossRankReward.BeginRanking         = ranking;
                bossRankReward.EndRanking           = ranking;
                bossRankReward.RewardStr            = curRewardStr;

                //一个新的
                rewardList.Add(bossRankReward);
            }
        }

        /// <summary>
        /// Sizes each grid with ExpandCreateItem for its range count, hides every item, then fills
        /// items index by index. Items past the end of the current list are not touched after
        /// HideAllItem, so a shorter list does not fill leftover rows.
        /// </summary>
        void FillItemData()
        {
            UIItemPrefabInfo uiItemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();

            //胜利排名奖励
            VictoryRewardGrid.ExpandCreateItem(mVictoryRewardList.Count);
            //全部隐藏
            VictoryRewardGrid.HideAllItem();

            //鼓舞奖励
            FailRewardGrid.ExpandCreateItem(mFailRewardList.Count);
            //全部隐藏
            FailRewardGrid.HideAllItem();

            for (int i = 0; i < mVictoryRewardList.Count; ++i)
            {
                BossRankingReward bossRankReward    = mVictoryRewardList[i];

                //胜利排名
                UIBossWarRewardItem item = VictoryRewardGrid.ItemList[i];
                item.FillData(bossRankReward.BeginRanking, bossRankReward.EndRanking, bossRankReward.RewardStr);
            }

            for (int i = 0; i < mFailRewardList.Count; ++i)
            {
                BossRankingReward bossRankReward = mFailRewardList[i];

                //失败鼓舞
                UIBossWarRewardItem item = FailRewardGrid.ItemList[i];
                item.FillData(bossRankReward.BeginRanking, bossRankReward.EndRanking, bossRankReward.RewardStr);
            }
        }

        public void FillRewardData(uint bossLvl)
        {
            // A level of 0, or the level already loaded, returns without touching the lists or the
            // grids.
            if (bossLvl != 0 && mCurBossLvl != bossLvl)
            {
                mCurBossLvl = bossLvl;

                //清除
                mVictoryRewardList.Clear();
                mFailRewardList.Clear();
                
                //读取boss等级表
                BossLvlInfo bossLvlInfo = Singleton<ConfigManager>.Instance.BossLvlConfig.GetInfo(mCurBossLvl);

                //读取boss胜利失败奖励表
                List<BossRewardInfo> bossRewardInfoList = Singleton<ConfigManager>.Instance.BossRewardConfig.GetInfoList();

                // Each reward row carries both outcomes, so one matching row feeds the victory
                // list with Success and the fail list with Fail, both for the same Rank.
                for (int i = 0; i < bossRewardInfoList.Count; ++i)
                {
                    BossRewardInfo bossRewardInfo = bossRewardInfoList[i];

                    //奖励等级相同
                    if (bossLvlInfo.RewardID == bossRewardInfo.RewardID)
                    {
                        //整合数据
                        AddRewardStrToList(mVictoryRewardList, bossRewardInfo.Rank, bossRewardInfo.Success);
                        AddRewardStrToList(mFailRewardList, bossRewardInfo.Rank, bossRewardInfo.Fail);
                    }
                }

                //填充排名奖励数据
                FillItemData();
            }
        }
    }
}
