/*
 * Keeps the client-side practice state in one singleton: base counters, result data, and lists of
 * challenge ranks, saved troops, records, reports, rankings and replays. Server messages become
 * PracticeRecordData and PracticeReportData entries, and lookups scan the lists by Index. A timer
 * callback counts WaitTime and RewardTime down to zero. Replays come from the cached list or are
 * requested from the server, then copied into BattleReportData before the fight UI and scene
 * change are shown.
 */
using Common;
using Config;
using packet;
using System.Collections.Generic;
using UILogic;

namespace Data
{
    public class RolePracticeData : Singleton<RolePracticeData>
    {
        #region 数据

        /// <summary>
        /// Has no setter, so this one object lives as long as the singleton and is reset field by
        /// field in DailyReset rather than replaced.
        /// </summary>
        private PracticeBaseData mBaseData = new PracticeBaseData();
        /// <summary>
        /// 训练数据。
        /// </summary>
        public PracticeBaseData BaseData
        {
            get
            {
                return mBaseData;
            }
        }

        private PracticeResultData mResultData = new PracticeResultData();
        /// <summary>
        /// 训练结果数据。
        /// </summary>
        public PracticeResultData ResultData
        {
            get
            {
                return mResultData;
            }
        }

        /// <summary>
        /// Each list getter returns the live list, not a copy, so callers can add or clear entries
        /// directly.
        /// </summary>
        private List<PracticeChallengeRankData> mChallengeList = new List<PracticeChallengeRankData>();
        /// <summary>
        /// 挑战数据。
        /// </summary>
        public List<PracticeChallengeRankData> GetChallengeList()
        {
            return mChallengeList;
        }

        private List<TroopData> mSavedTroopList = new List<TroopData>();
        /// <summary>
        /// 获取保存的兵种。
        /// </summary>
        public List<TroopData> GetSavedTroopList()
        {
            return mSavedTroopList;
        }

        private List<PracticeRecordData> mRecordList = new List<PracticeRecordData>();
        /// <summary>
        /// 训练记录数据。
        /// </summary>
        public List<PracticeRecordData> GetRecordList()
        {
            return mRecordList;
        }

        private List<PracticeReportData> mReportList = new List<PracticeReportData>();
        /// <summary>
        /// 训练战报数据。
        /// </summary>
        public List<PracticeReportData> GetReportList()
        {
            return mReportList;
        }

        private List<PracticeRankingData> mRankingList = new List<PracticeRankingData>();
        /// <summary>
        /// 排行榜数据。
        /// </summary>
        public List<PracticeRankingData> GetRankingList()
        {
            return mRankingList;
        }

        private List<PracticePlaybackData> mPlaybackList = new List<PracticePlaybackData>();
        /// <summary>
        /// 训练的战斗录像数据。
        /// </summary>
        public List<PracticePlaybackData> GetPlaybackList()
        {
            return mPlaybackList;
        }

        #endregion 数据

        #region 训练记录数据

        /// <summary>
        /// 添加训练记录数据。
        /// </summary>
        public void AddRecordData(SCMEReport scMEReport)
        {
            // No check is made for an existing Index, so the same record sent twice adds two
            // entries, and remove or mark-read then act on the first.
            PracticeRecordData data = new PracticeRecordData();
            data.Index = scMEReport.Index;
            data.Date = scMEReport.Date;
            // A plain cast: a FightType number with no matching member still becomes an
            // EPracticeType value, with no error.
            data.PracticeType = (EPracticeType)scMEReport.FightType;
            data.EnemyName = ConvertEx.UTF8ToStr(scMEReport.Opponent);
            data.IsWin = scMEReport.IsWin;
            data.IsFight = scMEReport.IsFight;
            data.Readed = scMEReport.Readed;
            data.Change = scMEReport.Change;
            mRecordList.Add(data);
        }

        /// <summary>
        /// 移除无效的训练记录数据。
        /// </summary>
        public void RemoveRecordData(uint index)
        {
            // Removes only the first entry with a matching Index and returns at once, so changing
            // the list inside the loop does no harm; if nothing matches, an error is logged and
            // the list is unchanged.
            for (int i = 0; i < mRecordList.Count; i++)
            {
                PracticeRecordData recordData = mRecordList[i];
                if (index == recordData.Index)
                {
                    mRecordList.Remove(recordData);
                    return;
                }
            }
            Output.Error(string.Format("RolePracticeData.RemoveRecordData(), index={0} is error", index));
        }

        /// <summary>
        /// 获取未读的记录数量。
        /// </summary>
        public uint GetUnreadRecordCount()
        {
            // Counts entries whose Readed is false; for example, three records with one read give
            // 2, and an empty list gives 0.
            uint count = 0;
            for (int i = 0; i < mRecordList.Count; i++)
            {
                PracticeRecordData recordData = mRecordList[i];
                if (!recordData.Readed)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 设置记录为已读。
        /// </summary>
        public void SetRecordReaded(uint recordIndex)
        {
            // Marks only the first record with that Index; an unknown index is ignored without
            // logging, unlike RemoveRecordData.
            for (int i = 0; i < mRecordList.Count; i++)
            {
                PracticeRecordData recordData = mRecordList[i];
                if (recordIndex == recordData.Index)
                {
                    recordData.Readed = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置所有记录为已读。
        /// </summary>
        public void SetAllRecordReaded()
        {
            for (int i = 0; i < mRecordList.Count; i++)
            {
                PracticeRecordData recordData = mRecordList[i];
                recordData.Readed = true;
            }
        }

        #endregion 训练记录数据

        #region 训练战报数据

        /// <summary>
        /// 添加战报数据。
        /// </summary>
        public PracticeReportData AddReportData(SCGetMEReportInfoBack report)
        {
            // Copies the server report into a new entry, adds it to the report list and returns it
            // for immediate use. An existing Index is not checked, so GetReportData keeps
            // returning the earlier entry.
            PracticeReportData data = new PracticeReportData();
            data.Index = report.Index;
            data.BaseData.PracticeType = (EPracticeType)report.Base.Type;
            data.BaseData.RankChange = report.Base.RankChange;
            data.BaseData.EnemyName = ConvertEx.UTF8ToStr(report.Base.Opponent);
            data.BaseData.Date = report.Base.Date;
            data.BaseData.IsVictory = report.Base.Victory;

            data.Part.Attacker.Class1Count = report.Part.Atk.Class1Count;
            data.Part.Attacker.Class2Count = report.Part.Atk.Class2Count;
            data.Part.Attacker.Class3Count = report.Part.Atk.Class3Count;
            data.Part.Attacker.Strength = report.Part.Atk.Strengh;
            data.Part.Defender.Class1Count = report.Part.Def.Class1Count;
            data.Part.Defender.Class2Count = report.Part.Def.Class2Count;
            data.Part.Defender.Class3Count = report.Part.Def.Class3Count;
            data.Part.Defender.Strength = report.Part.Def.Strengh;

            data.Loss.AttackerName = ConvertEx.UTF8ToStr(report.Loss.AtkerName);
            List<PBTroopInfo> atkLossList = data.Loss.GetAtkLossList();
            // Each packet loss entry is copied field by field (ID, Count, Pos) into a new
            // PBTroopInfo appended to the list owned by Loss; defender losses follow the same way.
            foreach (packet.PBTroopInfo atkLoss in report.Loss.AtkLoss)
            {
                PBTroopInfo loss = new PBTroopInfo();
                loss.ID = atkLoss.ID;
                loss.Count = atkLoss.Count;
                loss.Pos = atkLoss.Pos;
                atkLossList.Add(loss);
            }
            data.Loss.DefenserName = ConvertEx.UTF8ToStr(report.Loss.DefenserName);
            List<PBTroopInfo> defLossList = data.Loss.GetDefLossList();
            foreach (packet.PBTroopInfo defLoss in report.Loss.DefLoss)
            {
                PBTroopInfo loss = new PBTroopInfo();
                loss.ID = defLoss.ID;
                loss.Count = defLoss.Count;
                loss.Pos = defLoss.Pos;
                defLossList.Add(loss);
            }

            mReportList.Add(data);
            return data;
        }

        /// <summary>
        /// 获取原始战报数据。
        /// </summary>
        public PracticeReportData GetReportData(uint index)
        {
            // Linear search by Index that returns null when the report is not cached, so callers
            // must check.
            foreach (PracticeReportData data in mReportList)
            {
                if (index == data.Index)
                {
                    return data;
                }
            }
            return null;
        }

        #endregion 训练战报数据

        #region 训练录像数据

        /// <summary>
        /// Appends without checking Index, so after a duplicate GetPlaybackData still returns the
        /// earlier entry.
        /// </summary>
        public void AddPlaybackData(PracticePlaybackData playbackData)
        {
            mPlaybackList.Add(playbackData);
        }

        public PracticePlaybackData GetPlaybackData(uint index)
        {
            foreach (PracticePlaybackData data in mPlaybackList)
            {
                if (index == data.Index)
                {
                    return data;
                }
            }
            return null;
        }

        #endregion 训练录像数据

        /// <summary>
        /// 冷却倒计时。
        /// </summary>
        public void BeginCountdown()
        {
            // A timer starts only when at least one of the two countdowns is above zero.
            if (mBaseData.WaitTime > 0 || mBaseData.RewardTime > 0)
            {
                Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0, 1);
            }
        }

        /// <summary>
        /// Each tick subtracts deltaSeconds from each running countdown and clamps at zero, so
        /// WaitTime 3 with deltaSeconds 5 becomes 0. The end flags are read before subtracting, so
        /// the timer is killed on the tick after both reach zero.
        /// </summary>
        private void Countdown(int deltaSeconds)
        {
            bool isWaitEnd = (mBaseData.WaitTime <= 0);
            bool isRewardEnd = (mBaseData.RewardTime <= 0);
            if (!isWaitEnd)
            {
                mBaseData.WaitTime -= deltaSeconds;
                if (mBaseData.WaitTime < 0)
                {
                    mBaseData.WaitTime = 0;
                }
            }
            if (!isRewardEnd)
            {
                mBaseData.RewardTime -= deltaSeconds;
                if (mBaseData.RewardTime < 0)
                {
                    mBaseData.RewardTime = 0;
                }
            }
            if (isWaitEnd && isRewardEnd)
            {
                Singleton<TimerManager>.Instance.KillTimer(Countdown);
            }
        }

        /// <summary>
        /// Sets the new cooldown and counts one more attempt. SurplusCount is lowered only above 0
        /// because it is uint and would wrap to uint.MaxValue. BeginCountdown is not called here.
        /// </summary>
        public void SetPracticeResult(long waitTime)
        {
            mBaseData.WaitTime = waitTime;
            mBaseData.DoCount++;
            if (mBaseData.SurplusCount > 0)
            {
                mBaseData.SurplusCount--;
            }
        }

        public void PlaybackPractice(uint index)
        {
            // A null result means the replay is not cached, so a wait popup is shown and the fight
            // is requested from the server by index; otherwise the cached entry plays as
            // EPlayType.PracticePlayback.
            PracticePlaybackData playbackData = GetPlaybackData(index);
            if (null == playbackData)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Singleton<Network.NetworkClient>.Instance.SendMsgGetMEReportFight(index);
            }
            else
            {
                PlaybackPractice(EPlayType.PracticePlayback, playbackData);
            }
        }

        public void PlaybackPractice(EPlayType playType, PracticePlaybackData playbackData)
        {
            // 战场数据。
            Singleton<BattleReportData>.Instance.ClearRoundData();
            // The earlier rounds are cleared first, so the copied rounds replace those of the last
            // battle. The camp objects are assigned by reference, not copied.
            Singleton<BattleReportData>.Instance.SceneID = playbackData.SceneID;
            Singleton<BattleReportData>.Instance.AttackerData = playbackData.AttackerData;
            Singleton<BattleReportData>.Instance.DefenserData = playbackData.DefenserData;
            var dataList = playbackData.GetRoundDataList();
            List<RoundData> roundDataList = Singleton<BattleReportData>.Instance.GetRoundDataList();
            // Rounds are added one by one to BattleReportData's own list, so the RoundData objects
            // are shared with the cached replay.
            foreach (var data in dataList)
            {
                roundDataList.Add(data);
            }
            // 打开战斗界面。
            Singleton<UIManager>.Instance.FightUI.FillData(playType);
            // The scene type comes from FightSceneConfig for the SceneID just stored; the fight UI
            // is filled before the scene-change popup is shown.
            uint sceneID = Singleton<BattleReportData>.Instance.SceneID;
            FightSceneInfo fightSceneInfo = Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneID);
            Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((Scene.SceneType)fightSceneInfo.SceneType, true);
        }

        /// <summary>
        /// 跨天重置。
        /// </summary>
        public void DailyReset()
        {
            // LastRank and RewardTime are not reset, so BeginCountdown still starts a timer if a
            // reward countdown is pending; SurplusCount goes back to the configured AtkCnt.
            mBaseData.DoCount = 0;
            mBaseData.WinCount = 0;
            mBaseData.WaitTime = 0;
            mBaseData.BuyPracticeCount = 0;
            PracticeFormulaInfo info = Singleton<ConfigManager>.Instance.PracticeFormulaConfig.GetInfo();
            mBaseData.SurplusCount = info.AtkCnt;
            BeginCountdown();
        }

        /// <summary>
        /// 清除所有数据。
        /// </summary>
        public void ClearAllData()
        {
            // Only the six lists are emptied; BaseData counters and ResultData keep their values.
            mChallengeList.Clear();
            mSavedTroopList.Clear();
            mRecordList.Clear();
            mReportList.Clear();
            mRankingList.Clear();
            mPlaybackList.Clear();
        }
    }
}
