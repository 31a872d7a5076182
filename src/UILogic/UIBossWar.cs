/*
 * Drives the boss-war screen: it builds pools of record and ranking rows once, then updates boss
 * HP, hurt stats, killer name, countdowns and lists whenever its public Sync and Refurbish methods
 * are called. Show turns server HP syncing on, requests the role's info and starts a countdown
 * timer created with 1.0f and a ranking timer created with 30f, and Hide and OnDestroy turn all of
 * them off again. A challenge or quicken request sets m_skipSyncData, so the Sync methods drop
 * updates until RecoverySyncData clears it and turns syncing back on. m_state, set by
 * ActivityStateChange, decides the challenge button mode and whether the cooldown counts down.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using packet;
using Network;

namespace UILogic
{
    public class UIBossWar : UIBase
    {
        #region 界面组件定义

        #region 界面组件定义

        public UILabel mBossLvLabel;
        public UIButton m_closeButton;                       // 关闭按钮
        public UILabel m_activityStateLabel;                 // 活动状态

        public UILabel m_attackCountLabel;                   // 攻击次数
        public UILabel m_meanHurtLabel;                      // 平均伤害
        public UILabel m_totalHurtLabel;                     // 总伤害
        public UILabel m_killerNameLabel;                    // 击杀BOSS

        public UIButtonEx m_setTroopButton;                  // 调整兵团
        public UIButtonEx m_setBuffButton;                   // Buff加成
        public UILabel m_countdownTimeLabel;                 // 倒计时
        public UIButton m_tipsButton;                        // 提示

        public UILabel m_bossNameLabel;                      // BOSS名称

        public HUDText m_hurtText;                           // 伤害飘字

        public UILabel m_bossLifeLabel;                      // 血血
        public UILabel m_bossHPLabel;                        // 血条文字
        public UISprite m_bossHPSprite;                      // 血条上的图片
        public UISlider m_bossHPSlider;                      // 血条

        public UILabel m_cdTextLabel;                        // 攻击CD文字
        public UILabel m_cdTimeLabel;                        // 攻击CD时间

        public UIButtonEx m_challengeButton;                 // 挑战或加速按钮
        public UILabel m_challengeLabel;                     // 挑战或加速

        public UILabel m_roleRankingLabel;                   // 个人排名
        public UILabel m_roleTotalHurtLabel;                 // 个人伤害

        public UIButtonEx m_rewardPreviewButton;             // 奖励预览

        public UIScrollView m_recordScrollView;              // 记录滚动视图
        public UIScrollView m_rankingScrollView;             // 排行滚动视图
        public UIGrid m_recordGrid;                          // 记录网格
        public UIGrid m_rankingGrid;                         // 排行网格

        public UISprite m_deadSprite;
        public UILabel m_label;
        
        #endregion
        #endregion

        #region private成员

        private List<UIBossWarRecordItem> m_recordItemList = new List<UIBossWarRecordItem>();              // 记录物品列表
        private List<UIBossWarRankingItem> m_rankingItemList = new List<UIBossWarRankingItem>();           // 记录物品列表

        /// <summary>
        /// Last state passed to ActivityStateChange; SyncHurtResult, SyncKillerName and
        /// CountdownSeconds read it to decide the button and widget states.
        /// </summary>
        private BossWarState m_state;                        // 活动状态
        /// <summary>
        /// Remaining attack cooldown in seconds as last sent to SyncHurtResult; CountdownSeconds
        /// counts it down locally and clamps it at 0.
        /// </summary>
        private long m_cdTime;                               // CD时间
        private ulong m_bossTotalHP;                          // Boss血量
        /// <summary>
        /// Player's total hurt from the last SyncHurtResult; RefurbishRanking shows it as the
        /// personal hurt.
        /// </summary>
        private ulong m_bossTotalHurt;                        // 总伤害
        /// <summary>
        /// Current mode of the challenge button; OnClickChallenge branches on it, and only
        /// SetButtonState writes it.
        /// </summary>
        private ButtonState m_buttonState;                   // 按钮状态
        /// <summary>
        /// True in the window after a fight request; while it is set, both SyncBossHP overloads,
        /// SyncHurtResult and the killer label ignore incoming data. RecoverySyncData and
        /// SetSyncState(false) clear it.
        /// </summary>
        private bool m_skipSyncData;                         // 跳过数据同步

        #endregion

        #region Mono方法

        /// <summary>
        /// Turns syncing off and kills the timers even when the view is destroyed without Hide.
        /// </summary>
        protected void OnDestroy()
        {
            SetSyncState(false);
        }

        #endregion

        #region 基类方法

        public override void CheckWidgets()
        {

        }

        /// <summary>
        /// Builds fixed pools of row items sized by the config maxima, running each one through
        /// CheckWidgets, Init, BindingEvent and Reset before hiding it; RefurbishRecord and
        /// RefurbishRanking only refill and show these rows and never add more.
        /// </summary>
        public override void Init()
        {
            // 记录与排行
			UIItemPrefabInfo itemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            BaseFormulaInfo baseFormulaInfo = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo();

			uint maxRecordCount = baseFormulaInfo.MaxBossWarRecordCount;
			for (uint i = 0; i < maxRecordCount; ++i)
			{
				GameObject go = NGUITools.AddChild(m_recordGrid.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.BossWarRecordItem));
				// Prefixes the index right-aligned to width 3, e.g. 7 gives "  7_" and 12 gives "
				// 12_", so names compare in index order up to 999.
				go.name = string.Format("{0,3}_{1}", i, go.name);
				UIBossWarRecordItem uiItem = go.GetComponent<UIBossWarRecordItem>();
				uiItem.CheckWidgets();
				uiItem.Init();
				uiItem.BindingEvent();
				uiItem.Reset();
				uiItem.SetVisible(false);
				m_recordItemList.Add(uiItem);
			}
			// Asks the grid to lay out the newly added children.
			m_recordGrid.repositionNow = true;

            uint maxRankingCount = baseFormulaInfo.MaxBossWarRankingCount;
			for (uint i = 0; i < maxRankingCount; ++i)
			{
				GameObject go = NGUITools.AddChild(m_rankingGrid.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.BossWarRankingItem));
				go.name = string.Format("{0,3}_{1}", i, go.name);
				UIBossWarRankingItem uiItem = go.GetComponent<UIBossWarRankingItem>();
				uiItem.CheckWidgets();
				uiItem.Init();
				uiItem.BindingEvent();
				uiItem.Reset();
				uiItem.SetVisible(false);
				m_rankingItemList.Add(uiItem);
			}
			m_rankingGrid.repositionNow = true;

            // 将item注册进活动
            UIManager.Instance.ActivityNoticeUI.AddActivityItem(1000u, 35u);
        }

        public override void BindingEvent()
        {
			UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
			UIEventListenerEx.Get(m_setTroopButton.gameObject).onClick = OnClickSetTroop;
			UIEventListenerEx.Get(m_setBuffButton.gameObject).onClick = OnClickSetBuff;
			UIEventListenerEx.Get(m_tipsButton.gameObject).onClick = OnClickTips;
			UIEventListenerEx.Get(m_challengeButton.gameObject).onClick = OnClickChallenge;
			UIEventListenerEx.Get(m_rewardPreviewButton.gameObject).onClick = OnClickRewardPreview;
        }

        public override void Show()
        {
            base.Show();
            // Syncing starts after base.Show; SetSyncState describes what it sends and which
            // timers it creates.
            SetSyncState(true);
        }

        public override void Hide()
        {
            base.Hide();
            SetSyncState(false);
        }
        #endregion


        #region public方法
        public void SetBossLv(uint lv)
        {
            this.mBossLvLabel.text = "Lv." + lv;
        }
        /// <summary>
        /// Sets the state text from this state's config row; Fight shows the CD labels and enables
        /// the challenge button, and every other state hides the labels and disables the button.
        /// </summary>
        public void ActivityStateChange(BossWarState state)
        {
			BossWarStateInfo bossWarStateInfo = Singleton<ConfigManager>.Instance.BossWarStateConfig.GetInfo((uint)state);
			m_activityStateLabel.text = bossWarStateInfo.State;

			if (state == BossWarState.Fight)
            {
				BitUnity.SetActiveSelf(m_cdTextLabel.gameObject, true);
				BitUnity.SetActiveSelf(m_cdTimeLabel.gameObject, true);
                SetButtonState(ButtonState.Challenge);
            }
            else
            {
				BitUnity.SetActiveSelf(m_cdTextLabel.gameObject, false);
				BitUnity.SetActiveSelf(m_cdTimeLabel.gameObject, false);
                SetButtonState(ButtonState.Invalid);
            }

            m_state = state;
        }

		/// <summary>
		/// Fills the countdown label by formatting the state's config template with countdownTime
		/// rendered by Global.ToFormatSeconds.
		/// </summary>
		public void SetBossWartCountdown(BossWarState state, long countdownTime)
		{
            BossWarStateInfo bossWarStateInfo = Singleton<ConfigManager>.Instance.BossWarStateConfig.GetInfo((uint)state);

            string strTime = Global.ToFormatSeconds(countdownTime);
			m_countdownTimeLabel.text = string.Format(bossWarStateInfo.Time, strTime);

		}

        /// <summary>
        /// Splits boss HP into BossMaxLife equal bars: the life label shows how many bars remain,
        /// the sprite comes from BossHPConfig for that count, and the slider shows the fill of the
        /// current bar. Example with total 1000 and 10 bars: segTotalHP is 100; at current 750,
        /// hurt is 250, so 10 - 2 = 8 bars remain, 50 hurt inside the current bar leaves 50, and
        /// the slider reads 0.5 with text 50%.
        /// </summary>
        public void SyncBossHP(ulong bossTotalHP, ulong bossCurHP)
        {
			if (m_skipSyncData)
				return;

			BaseFormulaInfo bfInfo = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo();
            uint maxLife = bfInfo.BossMaxLife;

            ulong hurt = bossTotalHP - bossCurHP;
            ulong segTotalHP = bossTotalHP / maxLife;
            ulong deadLife = 0;
            ulong deadOneLifeHurt = 0;

            if (hurt == 0)
            {
                deadLife = maxLife;
                deadOneLifeHurt = 0;
            }
            else
            {
                deadLife = maxLife - hurt / segTotalHP;
                deadOneLifeHurt = hurt % segTotalHP;
            }

            ulong curLifeHP = 0;
            // With no bar left (current HP 0), curLifeHP stays 0 and the slider empties. At an
            // exact bar boundary, e.g. hurt 200 in the example, deadOneLifeHurt is 0 and the
            // current bar shows full.
            if (deadLife != 0)
            {
                curLifeHP = segTotalHP - deadOneLifeHurt;
            }

			m_bossLifeLabel.text = deadLife.ToString();
			m_bossHPSprite.spriteName = Singleton<ConfigManager>.Instance.BossHPConfig.GetInfo((uint)deadLife).Sprite;

            float dp = Global.ValueToPercent(curLifeHP, segTotalHP);
            // Clamped so the slider and the text never go above 100%.
            if (dp > 1)
                dp = 1;
            
            m_bossHPSlider.value = dp;
            dp = dp * 100;   // 显示百分比需要乘100
            // The cast truncates, so 0.999 shows as 99%.
            m_bossHPLabel.text = string.Format("{0}%", (uint)dp);

			m_bossTotalHP = bossTotalHP;
        }
        
        /// <summary>
        /// 同步Boss血量【发生攻击的时候使用】
        /// </summary>
        /// <param name="bossTotalHP">Boss 总血量</param>
        /// <param name="bossCurHP">Boss 当前血量</param>
        /// <param name="hurt">伤害量</param>
        /// <param name="self">对自己造成伤害</param>
        public void SyncBossHP(ulong bossTotalHP, ulong bossCurHP, ulong hurt, bool self)
        {
			// Checked here as well so the floating number is also suppressed while skipping; e.g.
			// hurt 120 floats "-120" after the bar update.
			if (m_skipSyncData)
				return;

            SyncBossHP(bossTotalHP,bossCurHP);

            // 飘伤害数字
            m_hurtText.Add("-" + hurt, 0f);
        }

        /// <summary>
        /// Updates the attack count, mean hurt and total hurt. During Fight a positive cooldown
        /// switches the button to Quicken, otherwise to Challenge, and m_cdTime and m_bossTotalHurt
        /// are saved for CountdownSeconds and RefurbishRanking.
        /// </summary>
        public void SyncHurtResult(ulong totalHurt, uint attcakCount,long cdTime)
        {
			if (m_skipSyncData)
				return;

            m_attackCountLabel.text = attcakCount.ToString();

            // Avoids dividing by zero attacks; otherwise the mean is integer division, e.g. 1000
            // over 3 attacks gives 333 before formatting.
            if (totalHurt == 0 || attcakCount == 0)
            {
                m_meanHurtLabel.text = "0";
            }
            else
            {
                m_meanHurtLabel.text = Global.PowerToFormatString(totalHurt / attcakCount);
            }

            m_totalHurtLabel.text = Global.PowerToFormatString(totalHurt);

            if (m_state == BossWarState.Fight)
            {
                if (cdTime > 0)
                    SetButtonState(ButtonState.Quicken);
                else
                    SetButtonState(ButtonState.Challenge);
            }

            m_cdTime = cdTime;
            m_bossTotalHurt = totalHurt;
        }

        /// <summary>
        /// The kill overlay is updated before the skip check, so it still toggles while sync data
        /// is skipped and only the name label waits. The overlay shows only in FightEnd with a
        /// non-empty killer.
        /// </summary>
        public void SyncKillerName(string killer)
        {
            if (m_state == BossWarState.FightEnd && !killer.Equals(string.Empty))
            {
                ShowKillBoss(true);
            }
            else
            {
                ShowKillBoss(false);
            }


			if (m_skipSyncData)
				return;

            m_killerNameLabel.text = killer;
        }
        //首杀效果
        private void ShowKillBoss(bool isOpen)
        {
            if (isOpen)
            {
                m_deadSprite.gameObject.SetActive(true);
            }
            else
            {
                m_deadSprite.gameObject.SetActive(false);
            }
            CloseBossHP(!isOpen);
        }

        /// <summary>
        /// Shows or hides the HP bar, life and percent labels, CD labels, challenge button and
        /// m_label together; ShowKillBoss passes the inverse of its overlay flag, so the overlay
        /// and these widgets never show at the same time.
        /// </summary>
        private void CloseBossHP(bool isOpen)
        {
            m_bossLifeLabel.gameObject.SetActive(isOpen);
            m_bossHPLabel.gameObject.SetActive(isOpen);
            m_bossHPSlider.gameObject.SetActive(isOpen);
            //cd
            m_cdTextLabel.gameObject.SetActive(isOpen);
            m_challengeButton.gameObject.SetActive(isOpen);
            m_cdTimeLabel.gameObject.SetActive(isOpen);
            m_label.gameObject.SetActive(isOpen);


        }

        /// <summary>
        /// 刷新伤害记录
        /// </summary>
        public void RefurbishRecord()
        {
            // Hides every row first so rows beyond the current data count stay hidden.
            foreach (UIBossWarRecordItem uiItem in m_recordItemList)
            {
                uiItem.SetVisible(false);
            }
            int index = 0;
            List<FightRecordData> recordDataList = BossWarData.Instance.GetRecordDataList();
            // Walks the data from its last entry backwards, so the first row shows the last
            // element; with 5 records and 3 rows, elements 4, 3 and 2 are shown and the rest are
            // dropped.
            for (int i = recordDataList.Count - 1; i >= 0; i--)
            {
                FightRecordData frd = recordDataList[i];

                if (index >= m_recordItemList.Count)
                    break;
                UIBossWarRecordItem uiItem = m_recordItemList[index];
                uiItem.FillData(frd);
                uiItem.SetVisible(true);
                index++;
            }
            m_recordGrid.repositionNow = true;
        }

        /// <summary>
        /// 刷新排行数据
        /// </summary>
        /// <param name="rank">本人排行</param>
        /// <param name="rankDataList">排行数据列表</param>
        public void RefurbishRanking(uint rank, List<packet.SCGetBossHurtListBack.RankParam> rankDataList)
        {
            // Starts from the rank the caller passes in; if the role's own name appears among the
            // shown entries, that entry's rank replaces it. A final rank of 0 is shown as "100+".
            uint tempRank = rank;
            string roleName = RoleBaseData.Instance.RoleName;
            // Shows the total saved by the last SyncHurtResult, not a value taken from
            // rankDataList.
            m_roleTotalHurtLabel.text = Global.PowerToFormatString(m_bossTotalHurt);

            foreach (UIBossWarRankingItem uiItem in m_rankingItemList)
            {
                uiItem.SetVisible(false);
            }

            // 排行榜数据
            int index = 0;
            foreach (packet.SCGetBossHurtListBack.RankParam param in rankDataList)
            {
                // Entries beyond the pool size are not shown, and their names are not compared
                // with the role name.
                if (index >= m_rankingItemList.Count)
                    break;

                UIBossWarRankingItem uiItem = m_rankingItemList[index];
                uiItem.FillData(param);
                uiItem.SetVisible(true);
                index++;

                if (roleName == ConvertEx.UTF8ToStr(param.Name))
                {
                    tempRank = param.Rank;
                }
            }

            // 个人排行
            if (tempRank == 0)
            {
                m_roleRankingLabel.text = string.Format("{0}:{1}", roleName, "100+");
            }
            else
            {
                m_roleRankingLabel.text = string.Format("{0}:{1}", roleName, tempRank);
            }


            m_rankingGrid.repositionNow = true;
        }
        #endregion

        #region private方法
        /// <summary>
        /// Sends the HP-sync flag only while connected, but the timer and flag changes below run
        /// either way. Opening requests role info and creates the CountdownSeconds and ranking
        /// request timers; closing kills both, plus any pending RecoverySyncData, and clears the
        /// skip flag.
        /// </summary>
        private void SetSyncState(bool open)
        {
            if (NetworkClient.Instance.IsConnected())
            {
                NetworkClient.Instance.SendMsgSetSyncBossHpState(open);
            }

            if (open)
            {
                NetworkClient.Instance.SendMsgGetBossRoleInfo(); // 请求个人信息
                TimerManager.Instance.CreateTimer(CountdownSeconds, 0, 1.0f);
                TimerManager.Instance.CreateTimer(CountdownRefurbishRanking, 0, 30f);
            }
            else
            {
                TimerManager.Instance.KillTimer(CountdownSeconds);
                TimerManager.Instance.KillTimer(CountdownRefurbishRanking);
                TimerManager.Instance.KillTimer(RecoverySyncData);
                m_skipSyncData = false;
            }
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Main);
        }

        private void OnClickSetTroop(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.BossWarSetTroop);
        }

        private void OnClickSetBuff(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.BossWarUpBuff);
        }

        private void OnClickTips(GameObject go)
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            PopupManager.Instance.TipsPopup.ShowTips(singleInfo.BossWarTips);
        }

        /// <summary>
        /// In Challenge mode it sends a common fight at once. In Quicken mode, if there is enough
        /// gold for BossWarQuickenGold, it asks for confirmation first and PopupComfirmQuicken
        /// sends the quick fight. In Invalid mode nothing happens here.
        /// </summary>
        private void OnClickChallenge(GameObject go)
        {
            if (m_buttonState == ButtonState.Challenge)
            {
                NetworkClient.Instance.SendMsgBossFight(BossWarChallengeType.Common);
                // Drops sync updates until RecoverySyncData runs.
                SkipSyncData();
            }
            else if (m_buttonState == ButtonState.Quicken)
            {
                uint goldCount = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().BossWarQuickenGold;
                if (Global.GoldEnough(goldCount))
                {
                    SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                    string tips = string.Format(singleInfo.BossWarQuickenTips,goldCount);
                    PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmQuicken);
                    PopupManager.Instance.TwoButtonPopup.ShowTips(tips, string.Empty);
                }
            }
        }

        private void PopupComfirmQuicken(GameObject go)
        {
            // Swaps the confirm popup for the wait popup before sending the quick fight request.
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgBossFight(BossWarChallengeType.Quick);
            SkipSyncData();
        }

        private void OnClickRewardPreview(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.BossWarReward);
        }

        /// <summary>
        /// 定时刷新排行
        /// </summary>
        /// <param name="deltaSeconds"></param>
        private void CountdownRefurbishRanking(int deltaSeconds)
        {
            NetworkClient.Instance.SendMsgGetBossHurtList();
        }

        /// <summary>
        /// Invalid and Challenge share the challenge caption and differ only in whether the button
        /// is enabled; Quicken switches the caption. Any other value only updates m_buttonState.
        /// </summary>
        private void SetButtonState(ButtonState state)
        {
            if (state == ButtonState.Invalid)
            {
                m_challengeLabel.text = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().BossWarChallenge;
                m_challengeButton.isEnabled = false;
            }
            else if (state == ButtonState.Challenge)
            {
                m_challengeLabel.text = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().BossWarChallenge;
                m_challengeButton.isEnabled = true;
            }
            else if (state == ButtonState.Quicken)
            {
                m_challengeLabel.text = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().BossWarQuicken;
                m_challengeButton.isEnabled = true;
            }

            m_buttonState = state;
        }

        /// <summary>
        /// Sets the skip flag and schedules RecoverySyncData through a timer created with 2.0f and
        /// 0f.
        /// </summary>
        private void SkipSyncData()
        {
            m_skipSyncData = true;
            TimerManager.Instance.CreateTimer(RecoverySyncData, 2.0f, 0f);
        }

        /// <summary>
        /// Clears the skip flag and calls SetSyncState(true) again, which resends the sync flag,
        /// requests role info again and creates the two timers.
        /// </summary>
        private void RecoverySyncData(int deltaSeconds)
        {
            m_skipSyncData = false;
			SetSyncState(true);
        }

        /// <summary>
        /// Acts only during Fight: subtracts deltaSeconds from the cooldown, clamps it at 0, shows
        /// the time and keeps Quicken. E.g. at 1 with delta 1 it shows 0 and stays Quicken for that
        /// tick; the next tick takes the else branch, which hides the CD labels and switches to
        /// Challenge.
        /// </summary>
        private void CountdownSeconds(int deltaSeconds)
        {
            if (m_state == BossWarState.Fight)
            {
                if (m_cdTime > 0)
                {
                    m_cdTime -= deltaSeconds;
                    if (m_cdTime < 0)
                        m_cdTime = 0;

                    m_cdTimeLabel.text = Global.ToFormatTime(m_cdTime);

                    BitUnity.SetActiveSelf(m_cdTextLabel.gameObject, true);
                    BitUnity.SetActiveSelf(m_cdTimeLabel.gameObject, true);
                    SetButtonState(ButtonState.Quicken);
                }
                else
                {
                    BitUnity.SetActiveSelf(m_cdTextLabel.gameObject, false);
                    BitUnity.SetActiveSelf(m_cdTimeLabel.gameObject, false);
                    SetButtonState(ButtonState.Challenge);
                }
            }
        }

        #endregion
    }
}
