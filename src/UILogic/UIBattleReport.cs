/*
 * Displays one battle report or one practice record as a scrollable stack of item prefabs, with
 * buttons to close, share, delete, write mail, jump to the map and replay. ShowReport and
 * ShowPractice first destroy the previous rows, store the index, report type, return target and
 * coordinates in fields, ask UIManager to show this UI and set which buttons are enabled. They
 * then append rows through the Add helpers, each of which instantiates a prefab under
 * mReportTable, fills it and tracks it in mItemList for the next Reset. Button callbacks later
 * read those fields and branch on mReportType.
 */
namespace UILogic
{
    using System;
    using System.Collections.Generic;
    using Config;
    using Data;
    using Network;
	using Scene;
    using Common;
    using UnityEngine;

    public class UIBattleReport : UIBase
    {
        #region UI Var

        public UILabel mTitleLabel;
        public UIButton mCloseButton;                            // 关闭按钮
        public UITable mReportTable;                              // 邮件内容Table
        public UIButtonEx mSendChannelButton;                       // 发送到频道
        public UIButtonEx mDeleteButton;                            // 删除
        public UIButtonEx mWriteButton;                             // 撰写
        public UIButtonEx mEmbattleButton;                          // 布防
        public UIButtonEx mPlayButton;                              // 播放
        public UIScrollView mReportScrollView;
        #endregion UI Var

        #region Var

        /// <summary>
        /// Index of the shown report, from report.Base.Index or reportData.Index; share, delete and
        /// practice playback all pass this value on.
        /// </summary>
        private uint mIndex;
        /// <summary>
        /// Where closing returns to; Chat also hides the map position in the summary and disables
        /// the action buttons after rows are built.
        /// </summary>
        private ECloseReportGoto mGotoUI = ECloseReportGoto.Mail;
        /// <summary>
        /// Recipient prefilled when writing a mail: the opponent chosen by battle type in
        /// ShowReport.
        /// </summary>
        private string mRoleName = string.Empty;
        /// <summary>
        /// Set only by ShowReport; PlayBattle reads it, and OnClickPlay calls PlayBattle only for
        /// battle reports.
        /// </summary>
        private PBReport mCurBReport;
        /// <summary>
        /// Every row instance created by the Add helpers; DestroyData destroys them all and empties
        /// the list.
        /// </summary>
        private List<UIItemBase> mItemList = new List<UIItemBase>();
        /// <summary>
        /// Map coordinates of the attacking side, taken from the report and used by the embattle
        /// button to move the world map there. ShowPractice leaves them unchanged, but it also
        /// disables that button.
        /// </summary>
        uint mTargetCoordX;
        uint mTargetCoordY;

        /// <summary>
        /// ReportRecord for battle reports, PracticeRecord for practice records; chooses the branch
        /// in delete, play and the loss text.
        /// </summary>
        private EReportType mReportType = EReportType.ReportRecord;

        #endregion Var

        #region Public Method

        /// <summary>
		/// 检测Widget是否丢失。
		/// </summary>
        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// 初始化所有组件。
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// 绑定UI组件事件。
        /// </summary>
        public override void BindingEvent()
        {
            // Assigning onClick with = replaces any earlier handler on the listener, so binding
            // again doesn't make one click run twice.
            UIEventListenerEx.Get(this.mCloseButton.gameObject).onClick = this.OnClickClose;
            UIEventListenerEx.Get(this.mSendChannelButton.gameObject).onClick = this.OnClickSendChannel;
            UIEventListenerEx.Get(this.mDeleteButton.gameObject).onClick = this.OnClickDelete;
            UIEventListenerEx.Get(this.mWriteButton.gameObject).onClick = this.OnClickWrite;
            UIEventListenerEx.Get(this.mEmbattleButton.gameObject).onClick = this.OnClickEmbattle;
            UIEventListenerEx.Get(this.mPlayButton.gameObject).onClick = this.OnClickPlay;
        }

        /// <summary>
        /// 重置组件数据。
        /// </summary>
        public override void Reset()
        {
            // Both Show methods call this first, so rows from the previous report are destroyed
            // before new ones are added.
            this.DestroyData();
        }

        /// <summary>
        /// 注册Manager Event及UI刷新需要的Event。
        /// UI必须实现此方法。
        /// </summary>
        public override void RegisterEvent()
        {
        }

        #endregion Public Method

        #region Override Method

        public override void Show()
        {
            // Plays the open sound after the base show starts the entry animation; the sound comes
            // from the shared sound config, not from the report.
            base.Show();

            SoundInfo soundInfo = Singleton<ConfigManager>.Instance.SoundConfig.GetInfo();
            Singleton<SoundManager>.Instance.PlayOther(soundInfo.openMail, 0f);
        }

        #endregion Override Method

        #region Callback Method

        /// <summary>
        /// 点击关闭按钮。
        /// </summary>
        private void OnClickClose(GameObject go)
        {
            // Close only asks UIManager for the UI stored in mGotoUI; a value outside the three
            // cases makes no call at all.
            switch (this.mGotoUI)
            {
            case ECloseReportGoto.Mail:
                Singleton<UIManager>.Instance.ShowUI(UIType.Mail);
                break;
            case ECloseReportGoto.Chat:
                Singleton<UIManager>.Instance.ShowUI(UIType.Chat);
                break;
            case ECloseReportGoto.PracticeRecord:
                Singleton<UIManager>.Instance.ShowUI(UIType.PracticeRecord);
                break;
            }
        }

        private void OnClickSendChannel(GameObject go)
        {
            // Guild members get a popup to pick the channel; players outside a guild skip it and
            // the report goes to the world report channel.
            if (Singleton<RoleBaseData>.Instance.AlreadyJoinGuild)
            {
                Singleton<PopupManager>.Instance.SendReportPopup.ShowSendSelect(mReportType, this.mIndex);
            }
            else
            {
                Global.AskSendReportToChat(mReportType, ESendReportChatType.WorldReport, this.mIndex);
            }
        }

        private void OnClickDelete(GameObject go)
        {
            // For battle reports the Mail UI is shown before the delete request is sent, and the
            // item is removed from the mail list at once rather than on a server reply.
            if (this.mReportType == EReportType.ReportRecord)
            {
                // 发送删除请求
                Singleton<UIManager>.Instance.ShowUI(UIType.Mail);
                Singleton<NetworkClient>.Instance.SendMsgReportDel(this.mIndex);
				Singleton<UIManager>.Instance.MailUI.RemoveReportItem(mIndex);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgDelExerciseReport(mIndex);
                Singleton<RolePracticeData>.Instance.RemoveRecordData(mIndex);
                Singleton<UIManager>.Instance.PracticeRecordUI.RemoveRecordItem(mIndex);
            }
        }

        private void OnClickWrite(GameObject go)
        {
            // Opens the mail writer addressed to mRoleName, returning to Mail when it closes.
            Singleton<UIManager>.Instance.ReadWriteMailUI.WriteMail(ECloseRWGoto.Mail, mRoleName, null);
        }

        private void OnClickEmbattle(GameObject go)
        {
            this.TargetPositioning();
        }

        /// <summary>
        /// Already on the world map, it jumps right away. Otherwise the target is stored as the
        /// role's current coordinates and the scene change popup gets OnEnterWorldScene as its
        /// callback, which gives the same jump as the direct case once the world scene is entered.
        /// </summary>
        private void TargetPositioning()
        {
            // 直接定位坐标
            if (Scene.SceneType.World == Singleton<Scene.SceneManager>.Instance.CurrSceneType)
            {
                this.OnEnterWorldScene();
            } 
            else 
            {
                Singleton<Data.RoleBaseData>.Instance.CurrentCoordX = this.mTargetCoordX;
                Singleton<Data.RoleBaseData>.Instance.CurrentCoordY = this.mTargetCoordY;
				Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(Scene.SceneType.World, new UserVoidDelegate(this.OnEnterWorldScene), true);
            }
        }

        private void OnEnterWorldScene()
        {
            // 显示主界面
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);

			// ViewCoord needs int, so the stored uint coordinates are cast here, while Positioning
			// takes them unchanged.
			Singleton<MapAreaManager>.Instance.ViewCoord((int)this.mTargetCoordX, (int)this.mTargetCoordY);

            Singleton<Logic.WorldMap>.Instance.Positioning(this.mTargetCoordX, this.mTargetCoordY);
        }

        private void OnClickPlay(GameObject go)
        {
            // Battle reports are rebuilt from the stored PBReport; practice records are replayed
            // by index through RolePracticeData. For battle reports this button is enabled only
            // when the report carries replay data (HaveBReport).
            if (this.mReportType == EReportType.ReportRecord)
            {
                PlayBattle();
            }
            else
            {
                Singleton<RolePracticeData>.Instance.PlaybackPractice(mIndex);
            }
        }
        #endregion Callback Method

        #region Private Method

        private void DestroyData()
        {
            // Unity's Object.Destroy takes effect at the end of the frame, so the rows may stay
            // under the table until then, while the list is emptied at once.
            foreach (UIItemBase item in this.mItemList)
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }

            this.mItemList.Clear();
        }

        private void AddBattleInfoItem(string info)
        {
            // Every Add helper follows this pattern: read the prefab path from UIItemPrefabConfig,
            // instantiate it as a child of mReportTable with NGUITools.AddChild, run CheckWidgets,
            // Init, BindingEvent and Reset in that order, then call FillData last so Reset can't
            // clear the filled values.
            UIItemPrefabInfo uiItemConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(this.mReportTable.gameObject, ResourcesManager.LoadPrefab(uiItemConfig.BattleInfoItem));
            UIBattleInfoItem itemLogic = item.GetComponent<UIBattleInfoItem>();
            itemLogic.CheckWidgets();
            itemLogic.Init();
            itemLogic.BindingEvent();
            itemLogic.Reset();
            itemLogic.FillData(info);

            this.mItemList.Add(itemLogic);

            // Flags the table to lay out its children again on its next update; several adds in
            // one frame still lead to a single relayout.
            this.mReportTable.repositionNow = true;
        }

        private void AddTrophyInfoItem(SpoilsInfo info)
        {
            UIItemPrefabInfo uiItemConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(this.mReportTable.gameObject, ResourcesManager.LoadPrefab(uiItemConfig.TrophyInfoItem));
            UITrophyInfoItem itemLogic = item.GetComponent<UITrophyInfoItem>();
            itemLogic.CheckWidgets();
            itemLogic.Init();
            itemLogic.BindingEvent();
            itemLogic.Reset();
            itemLogic.FillData(info);

            this.mItemList.Add(itemLogic);

            this.mReportTable.repositionNow = true;
        }

        private void AddResInfoItem(BattleResInfo resInfo)
        {
            UIItemPrefabInfo uiItemConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(this.mReportTable.gameObject, ResourcesManager.LoadPrefab(uiItemConfig.ResInfoItem));
            UIResInfoItem itemLogic = item.GetComponent<UIResInfoItem>();
            itemLogic.CheckWidgets();
            itemLogic.Init();
            itemLogic.BindingEvent();
            itemLogic.Reset();
            itemLogic.FillData(resInfo);

            this.mItemList.Add(itemLogic);

            this.mReportTable.repositionNow = true;
        }

        /// <summary>
        /// Battle reports reach here with EPracticeType.Unknown and practice records with their
        /// real type; the item receives both that and the battle type.
        /// </summary>
        private void AddPartCompInfoItem(EBattleType bType, EPracticeType practiceType, PartCompInfo compInfo)
        {
            UIItemPrefabInfo uiItemConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(this.mReportTable.gameObject, ResourcesManager.LoadPrefab(uiItemConfig.PartCompInfoItem));
            UIPartCompInfoItem itemLogic = item.GetComponent<UIPartCompInfoItem>();
            itemLogic.CheckWidgets();
            itemLogic.Init();
            itemLogic.BindingEvent();
            itemLogic.Reset();
            itemLogic.FillData(bType, practiceType, compInfo);

            this.mItemList.Add(itemLogic);

            this.mReportTable.repositionNow = true;
        }

        private void AddLoseInfoItem(string loseInfo)
        {
            UIItemPrefabInfo uiItemConfig = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(this.mReportTable.gameObject, ResourcesManager.LoadPrefab(uiItemConfig.LoseInfoItem));
            UILoseInfoItem itemLogic = item.GetComponent<UILoseInfoItem>();
            itemLogic.CheckWidgets();
            itemLogic.Init();
            itemLogic.BindingEvent();
            itemLogic.Reset();
            // Passes mReportType along with the text, so the same item class serves both report
            // kinds.
            itemLogic.FillData(this.mReportType, loseInfo);

            this.mItemList.Add(itemLogic);

            this.mReportTable.repositionNow = true;
        }

        /// <summary>
        /// Builds the four-line summary of battle description, place, time and result, each taken
        /// from a SingleConfig template.
        /// </summary>
        private void AddBattleInfo(string time, string attacker, string defender, BattleBaseInfo info)
        {
            SingleInfo singInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            string resName = string.Empty;
            string resNameToWeb = string.Empty;
            string positionStr = string.Empty;

            // Positions are shown 1-based: BattleX 4 and BattleY 9 give "(5, 10)". The position
            // stays empty when the report was opened from chat.
            if (this.mGotoUI != ECloseReportGoto.Chat)
                positionStr = string.Format("({0}, {1})", info.BattleX + 1, info.BattleY + 1);
            // Only battles that aren't against a base or a legion look up a resource building name
            // by ResID; for those three types the place line shows the defending name plus
            // position instead.
            if (info.BType != EBattleType.BTypeAttackBase
                && info.BType != EBattleType.BTypeBaseDef
                && info.BType != EBattleType.BTypeLegionDef)
            {
                resName = Singleton<ConfigManager>.Instance.WorldBuildingConfig.GetInfo(info.ResID).resName;
                resNameToWeb = resName + positionStr;
            }
            string battleTypeInfo = string.Empty;
            // Each case picks a format template and fills its placeholders, e.g. BTypeAttackRes
            // puts the resource name and DefenserLvl into attackRes. A type outside these cases
            // leaves the first line empty.
            switch (info.BType)
            {
                case EBattleType.BTypeAttackBase:
                    battleTypeInfo = String.Format(singInfo.attackBase, defender);
                    resNameToWeb = defender + positionStr;
                    break;
                case EBattleType.BTypeAttackRes:
                    battleTypeInfo = String.Format(singInfo.attackRes, resName, info.DefenserLvl);
                    break;
                case EBattleType.BTypeAttackResPlayer:
                    battleTypeInfo = String.Format(singInfo.attackResPlayer, defender, resName);
                    break;
                case EBattleType.BTypeBaseDef:
                    battleTypeInfo = String.Format(singInfo.defenseBase, attacker);
                    resNameToWeb = defender + positionStr;
                    break;
                case EBattleType.BTypeResDef:
                    battleTypeInfo = String.Format(singInfo.defenseRes, resName, attacker);
                    break;
                case EBattleType.BTypeLegionDef:
                    battleTypeInfo = String.Format(singInfo.defenseLegion, attacker);
                    resNameToWeb = defender + positionStr;
                    break;
            }

            string battlePlace = singInfo.battlePlace + resNameToWeb;
            string battleTime = singInfo.battleTime + time;
            string battleResult;
            // Defense types use the defense wording and all others the attack wording;
            // BattleResult true selects the victory string in both.
            if (info.BType == EBattleType.BTypeBaseDef
                || info.BType == EBattleType.BTypeResDef
                || info.BType == EBattleType.BTypeLegionDef)
            {
                battleResult = info.BattleResult ? singInfo.defenseVictory : singInfo.defenseFail;
            }
            else
            {
                battleResult = info.BattleResult ? singInfo.attackVictory : singInfo.attackFail;
            }

            string result = battleTypeInfo + "\n" + battlePlace + "\n" + battleTime + "\n" + battleResult;
            this.AddBattleInfoItem(result);
        }

        private void AddPracticeBattleInfo(PracticeReportBaseData baseData)
        {
            SingleInfo singInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            string enemyStr, resultStr;

            // SelfPractice uses WeChallengeWhoStr with the attack wording; every other type uses
            // WhoChallengeWeStr with the defense wording.
            if (baseData.PracticeType == EPracticeType.SelfPractice)
            {
                enemyStr = string.Format(singInfo.WeChallengeWhoStr, baseData.EnemyName);
                resultStr = baseData.IsVictory ? singInfo.attackVictory : singInfo.attackFail;
            }
            else
            {
                enemyStr = string.Format(singInfo.WhoChallengeWeStr, baseData.EnemyName);
                resultStr = baseData.IsVictory ? singInfo.defenseVictory : singInfo.defenseFail;
            }
            string battleTime = singInfo.battleTime + baseData.Date;
            string changeRanking;
            // The sign of RankChange selects the text: 3 fills OurRankingUpStr with 3, 0 uses the
            // fixed unchanged string, and -3 fills OurRankingDownStr with -3, sign included.
            if (baseData.RankChange > 0)
            {
                changeRanking = string.Format(singInfo.OurRankingUpStr, baseData.RankChange);
            }
            else if (baseData.RankChange == 0)
            {
                changeRanking = singInfo.OurRankingUnChangeStr;
            }
            else
            {
                changeRanking = string.Format(singInfo.OurRankingDownStr, baseData.RankChange);
            }
            string result = enemyStr + "\n" + resultStr+ "\n" + battleTime + "\n" + changeRanking;
            this.AddBattleInfoItem(result);
        }

        private void AddPartCompInfo(EBattleType bType, PartCompInfo info)
        {
            // Resource-attack reports get no part comparison row; every other battle type does.
            if (bType != EBattleType.BTypeAttackRes)
            {
                this.AddPartCompInfoItem(bType, EPracticeType.Unknown, info);
            }
        }

        private void AddPracticePartCompInfo(EBattleType bType, EPracticeType practiceType, PartCompInfo info)
        {
            AddPartCompInfoItem(bType, practiceType, info);
        }

        private void AddLoseInfo(TroopsLossInfo info, string attacker, string defenser)
        {
            SingleInfo singInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();

            // Text is the attacking side's header line followed by one line per lost troop, then
            // the same for the defending side. Each troop line is indented, names the tank looked
            // up in TankAttrConfig by ID and shows the loss, e.g. Count 12 as "-12", inside an
            // NGUI color tag that [-] closes. Empty loss lists leave only the header lines.
            string loseInfo = singInfo.attackerStr + attacker + "\n";
            List<PBTroopInfo> lossList = info.GetAtkLossList();
            foreach (PBTroopInfo ti in lossList)
            {
                string tankName = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(ti.ID).Name;
                loseInfo += string.Format("    {0}{1} -{2}[-]\n", "[ff0000]", tankName, ti.Count);
            }

            loseInfo += singInfo.defenderStr + defenser + "\n";
            List<PBTroopInfo> defList = info.GetDefLossList();
            foreach (PBTroopInfo ti in defList)
            {
                string tankName = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(ti.ID).Name;
                loseInfo += string.Format("    {0}{1} -{2}[-]\n", "[ff0000]", tankName, ti.Count);
            }

            // Only battle reports end with the repair tip; every earlier line ends in \n, so the
            // tip starts on its own line.
            if (this.mReportType == EReportType.ReportRecord)
            {
                loseInfo += Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().repairTankTips;
            }

            this.AddLoseInfoItem(loseInfo);
        }

        #endregion Private Method

        #region Public Method

        /// <summary>
        /// Show军报战报
        /// </summary>
        public void ShowReport(ECloseReportGoto ui, PBReport report)
        {
            // Clears the rows of any previous report before the fields are overwritten.
            this.Reset();

            mReportType = EReportType.ReportRecord;
            this.mGotoUI = ui;
            this.mIndex = report.Base.Index;
            this.mCurBReport = report;
            // The target is the attacking side's map position; the embattle button, when enabled
            // below, moves the world map there.
            this.mTargetCoordX = report.Battle.BaseInfo.AttackerX;
            this.mTargetCoordY = report.Battle.BaseInfo.AttackerY;

			SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
			this.mTitleLabel.text = info.BattleReportStr;

            // 用于判断是不是可以处理按钮
            Singleton<UIManager>.Instance.ShowUI(UIType.BattleReport);
            // Opened from mail, all four action buttons start enabled before the lines below set
            // write and embattle by battle type.
            if (this.mGotoUI == ECloseReportGoto.Mail)
            {
                this.SetAllFeatureEnabled(true);
            }

            // Defaults suit defense reports: write to the attacking side and keep embattle off.
            // Attack types address the defender instead, with write disabled for plain resource
            // attacks; defense types turn embattle on only when BattleResult is false.
            this.mWriteButton.isEnabled = true;
            this.mEmbattleButton.isEnabled = false;
            this.mRoleName = report.Battle.BaseInfo.AttackerName;
            switch (report.Battle.BaseInfo.BType)
            {
                case EBattleType.BTypeAttackBase:
                case EBattleType.BTypeAttackRes:
                case EBattleType.BTypeAttackResPlayer:
                    this.mRoleName = report.Battle.BaseInfo.DefenserName;
                    if (report.Battle.BaseInfo.BType == EBattleType.BTypeAttackRes)
                    {
                        this.mWriteButton.isEnabled = false;
                    }

                    break;
                case EBattleType.BTypeBaseDef:
                    if (!report.Battle.BaseInfo.BattleResult)
                    {
                        this.mEmbattleButton.isEnabled = true;
                    }

                    break;
                case EBattleType.BTypeResDef:
                    if (!report.Battle.BaseInfo.BattleResult)
                    {
                        this.mEmbattleButton.isEnabled = true;
                    }

                    break;
                case EBattleType.BTypeLegionDef:
                    if (!report.Battle.BaseInfo.BattleResult)
                    {
                        this.mEmbattleButton.isEnabled = true;
                    }

                    break;
            }

            // Replay is possible only when the report carries battle replay data.
            this.mPlayButton.isEnabled = report.HaveBReport;
            string 定军 = report.Battle.BaseInfo.DefenserName;
            string defLoss = report.Battle.Loss.DefenserName;
            // A non-empty army name is appended in parentheses to both the summary name and the
            // loss header name, e.g. name "A" with army "B" becomes "A(B)".
            if (report.Battle.BaseInfo.DefenserArmy != string.Empty)
            {
                定军 += string.Format("({0})", report.Battle.BaseInfo.DefenserArmy);
                defLoss += string.Format("({0})", report.Battle.BaseInfo.DefenserArmy);
            }
            string 攻军 = report.Battle.BaseInfo.AttackerName;
            string atkLoss = report.Battle.Loss.AttackerName;
            if (report.Battle.BaseInfo.AttackerArmy != string.Empty)
            {
                攻军 += string.Format("({0})", report.Battle.BaseInfo.AttackerArmy);
                atkLoss += string.Format("({0})", report.Battle.BaseInfo.AttackerArmy);
            }

            // Rows are added in this order: summary, spoils, resources, part comparison (skipped
            // for resource attacks), losses.
            this.AddBattleInfo(report.Base.Time, 攻军, 定军, report.Battle.BaseInfo);
            this.AddTrophyInfoItem(report.Battle.Spoil);
            this.AddResInfoItem(report.Battle.Res);
            this.AddPartCompInfo(report.Battle.BaseInfo.BType, report.Battle.Part);
            this.AddLoseInfo(report.Battle.Loss, atkLoss, defLoss);

            // Chat views are read-only: the four action buttons are disabled after the rows are
            // built, while play keeps its state.
            if (this.mGotoUI == ECloseReportGoto.Chat)
            {
                this.SetAllFeatureEnabled(false);
            }
            // Resets the scroll position so a new report doesn't open at the previous report's
            // offset.
            mReportScrollView.verticalScrollBar.value = 0;
        }

        /// <summary>
        /// Show演武记录
        /// </summary>
        public void ShowPractice(ECloseReportGoto ui, PracticeReportData reportData)
        {
            Reset();

            this.mReportType = EReportType.PracticeRecord;
            this.mGotoUI = ui;
            this.mIndex = reportData.Index;

            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            this.mTitleLabel.text = info.PracticeRecordStr;

            // Practice records have fixed button states: send and play on, delete, write and
            // embattle off.
            this.mSendChannelButton.isEnabled = true;
            this.mDeleteButton.isEnabled = false;
            this.mWriteButton.isEnabled = false;
            this.mEmbattleButton.isEnabled = false;
            this.mPlayButton.isEnabled = true;

            Singleton<UIManager>.Instance.ShowUI(UIType.BattleReport);
            this.AddPracticeBattleInfo(reportData.BaseData);
            this.AddPracticePartCompInfo(EBattleType.BTypePractice, reportData.BaseData.PracticeType, reportData.Part);
            string defLoss = string.Empty;
            string atkLoss = string.Empty;
            // Loss headers follow who challenged: with SelfPractice the role's name heads the
            // attacking side and the enemy the defending side; otherwise they swap.
            if ( reportData.BaseData.PracticeType == EPracticeType.SelfPractice )
            {
                atkLoss = Singleton<RoleBaseData>.Instance.RoleName;
                defLoss = reportData.BaseData.EnemyName;
            }
            else
            {
                atkLoss = reportData.BaseData.EnemyName;
                defLoss = Singleton<RoleBaseData>.Instance.RoleName;
            }
            this.AddLoseInfo(reportData.Loss, atkLoss, defLoss);

            // From chat, send is disabled as well, leaving only play and close active.
            if (this.mGotoUI == ECloseReportGoto.Chat)
            {
                this.SetAllFeatureEnabled(false);
            }
            mReportScrollView.verticalScrollBar.value = 0;
        }

        #endregion Public Method

        #region Private Method

        /// <summary>
        /// 播放战报。
        /// </summary>
        private void PlayBattle()
        {
            // Copies the stored report into the shared BattleReportData singleton: scene ID and
            // both sides' data, then each round with its actions and each action's targets, field
            // by field into new objects.
            BattleReportData data = Singleton<BattleReportData>.Instance;
            data.ClearRoundData();

            data.SceneID = mCurBReport.Battle.Report.SceneID;
            data.AttackerData = mCurBReport.Battle.Report.AttackerData;
            data.DefenserData = mCurBReport.Battle.Report.DefenserData;

            // The copies are appended to the lists returned by the Get*List methods, which is why
            // ClearRoundData runs before any of them.
            List<RoundData> roundDataList = data.GetRoundDataList();
            List<RoundData> reportRoundDataList = mCurBReport.Battle.Report.GetRoundDataList();
            foreach (RoundData rd in reportRoundDataList)
            {
                RoundData roundData = new RoundData();
                roundData.RoundIndex = rd.RoundIndex;
                List<ActionData> actionDataList = roundData.GetActionDataList();
                List<ActionData> reportActionDataList = rd.GetActionDataList();
                foreach (ActionData ad in reportActionDataList)
                {
                    ActionData actionData = new ActionData();
                    actionData.ID = ad.ID;
                    actionData.PosIndex = ad.PosIndex;
                    List<TargerData> targetDataList = actionData.GetTargerDataList();
                    List<TargerData> reportTargetDataList = ad.GetTargerDataList();
                    foreach (TargerData td in reportTargetDataList)
                    {
                        TargerData targerData = new TargerData();
                        targerData.PosIndex = td.PosIndex;
                        targerData.Hurt = td.Hurt;
                        targerData.HurtType = td.HurtType;
                        targerData.SurplusCount = td.SurplusCount;
                        targerData.SurplusHp = td.SurplusHp;

                        targetDataList.Add(targerData);
                    }

                    actionDataList.Add(actionData);
                }

                roundDataList.Add(roundData);
            }
			// FightUI is put into MailPlayback mode before the scene change starts; the target
			// scene type comes from FightSceneConfig for the copied SceneID.
			Singleton<UIManager>.Instance.FightUI.FillData(EPlayType.MailPlayback);
            {
                uint sceneId = Singleton<BattleReportData>.Instance.SceneID;
                FightSceneInfo info = Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneId);
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((Scene.SceneType)info.SceneType, true);
            }
        }

        /// <summary>
        /// Covers send, delete, write and embattle only; the play button is never changed here.
        /// </summary>
        private void SetAllFeatureEnabled(bool flag)
        {
            this.mSendChannelButton.isEnabled = flag;
            this.mDeleteButton.isEnabled = flag;
            this.mWriteButton.isEnabled = flag;
            this.mEmbattleButton.isEnabled = flag;
        }

        #endregion Private Method
    }
}
