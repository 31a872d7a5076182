/*
 * Keeps the player's mail state on the client as a singleton: received mails, sent mails and
 * reports, plus five counters. The Add methods turn server packets into local MailData and
 * PBReport objects. They decode UTF-8 text, copy the fields across and append the result to the
 * matching list. Counters are set from outside through the properties, and the only changes made
 * here are by the two read-marking methods, which lower them by one for each unread item flipped
 * to read. Lookups by Index scan a list in insertion order, take the first match and log an error
 * on a miss.
 */
using System;
using System.Collections.Generic;
using UILogic;
using Common;
using packet;
using Config;

namespace Data
{
    public class RoleMailData : Singleton<RoleMailData>
    {
        //人物基础数据
        uint mMailAptAllCount = 0;
        /// <summary>
        /// Unread received mails, kept apart from mMailAptList: set through MailAptNotReadCount and
        /// lowered by one in SetAcceptRead.
        /// </summary>
        uint mMailAptNotReadCount = 0;

        /// <summary>
        /// Report counters follow the same scheme: set through their properties, with only the
        /// unread count lowered here, by SetReportRead.
        /// </summary>
        uint mReportAllCount = 0;
        uint mReportNotReadCount = 0;

        /// <summary>
        /// Total of sent mails, set only through MailSendAllCount; AddSendData does not change it
        /// when it appends.
        /// </summary>
        uint mMailSendAllCount = 0;
        
        //人物邮件接受数据
        List<MailData> mMailAptList = new List<MailData>();
        //人物邮件发送数据
        List<MailData> mMailSndList = new List<MailData>();
        //人物战报List
        List<PBReport> mReportsList = new List<PBReport>();
        

        /// <summary>
        /// Returns the live list rather than a copy, so callers that add or remove entries change
        /// this store directly; the same holds for the two getters below.
        /// </summary>
        public List<MailData> GetMailAcceptList()
        {
            return mMailAptList;
        }

        public List<MailData> GetMailSendList()
        {
            return mMailSndList;
        }

        public List<PBReport> GetReportsList()
        {
            return mReportsList;
        }


        public uint MailAptAllCount
        {
            set
            {
                mMailAptAllCount = value;
            }
            get
            {
                return mMailAptAllCount;
            }
        }

        public uint MailAptNotReadCount
        {
            set
            {
                mMailAptNotReadCount = value;
            }
            get
            {
                return mMailAptNotReadCount;
            }
        }

        public uint ReportAllCount
        {
            set
            {
                mReportAllCount = value;
            }
            get
            {
                return mReportAllCount;
            }
        }

        public uint ReportNotReadCount
        {
            set
            {
                mReportNotReadCount = value;
            }
            get
            {
                return mReportNotReadCount;
            }
        }

        public uint MailSendAllCount
        {
            set
            {
                mMailSendAllCount = value;
            }
            get
            {
                return mMailSendAllCount;
            }
        }

        /// <summary>
        /// Scans reports in insertion order and returns the first whose Base.Index equals index; if
        /// none matches it logs an error and returns null, so callers get null on a miss.
        /// </summary>
        public PBReport GetReport(uint index)
        {
            foreach (PBReport report in mReportsList)
            {
                if (index == report.Base.Index)
                {
                    return report;
                }
            }
            Output.Error(string.Format("RoleMailData.GetReport(), index={0} is error", index));
            return null;
        }


        //增加接收邮件
        public MailData AddAcceptData(PBMailAccept mailApt)
        {
            // A new MailData is built on each call and appended with no duplicate check, so adding
            // the same Index twice leaves two entries and index lookups reach only the first.
            MailData data = new MailData();
            data.Base.Index = mailApt.Base.Index;
            data.Base.RoleID = mailApt.Base.RoleID;
            // Title, Content and From are decoded with ConvertEx.UTF8ToStr over their full length,
            // starting at offset 0.
            data.Base.Title = ConvertEx.UTF8ToStr(mailApt.Base.Title, 0, mailApt.Base.Title.Length);
            data.Base.Content = ConvertEx.UTF8ToStr(mailApt.Base.Content, 0, mailApt.Base.Content.Length);
            data.Base.Time = mailApt.Base.Time;
            data.Base.Readed = mailApt.Base.Readed;
            // Src holds the sender here; AddSendData stores the recipient in the same field.
            data.Src = ConvertEx.UTF8ToStr(mailApt.From, 0, mailApt.From.Length);
            

            //奖励
            if (mailApt.Items != null)
            {
                // The reward block is filled only when Items is present; with Items null no Reward
                // field is written, so they keep whatever MailData starts with. CanAward comes
                // from Items.Effective and is later cleared by SetAcceptAlreadyAward.
                data.Reward.HaveReward = true;
                data.Reward.CanAward = mailApt.Items.Effective;
                data.Reward.Gold = mailApt.Items.Gold;
                data.Reward.Exp = mailApt.Items.Exp;
                data.Reward.Prestige = mailApt.Items.Prestige;
                // Item and Tank entries share the same ID/Count shape but go into separate lists,
                // ItemList and TankList, each in server order.
                foreach (PBMailItem.Param paramData in mailApt.Items.Item)
                {
                    BaseGoods baseGoods = new BaseGoods();
                    baseGoods.ID = paramData.ID;
                    baseGoods.Count = paramData.Count;
                    data.Reward.ItemList.Add(baseGoods);
                }
                foreach (PBMailItem.Param paramData in mailApt.Items.Tank)
                {
                    BaseGoods baseGoods = new BaseGoods();
                    baseGoods.ID = paramData.ID;
                    baseGoods.Count = paramData.Count;
                    data.Reward.TankList.Add(baseGoods);
                }
            }

            mMailAptList.Add(data);

            return data;
        }

        //增加发送邮件
        public MailData AddSendData(PBMailSend mailSnd)
        {
            // Maps the same base fields as AddAcceptData but has no reward block; Src takes the To
            // field, so for sent mail it names the recipient.
            MailData data = new MailData();
            data.Base.Index = mailSnd.Base.Index;
            data.Base.RoleID = mailSnd.Base.RoleID;
            data.Base.Title = ConvertEx.UTF8ToStr(mailSnd.Base.Title, 0, mailSnd.Base.Title.Length);
            data.Base.Content = ConvertEx.UTF8ToStr(mailSnd.Base.Content, 0, mailSnd.Base.Content.Length);
            data.Base.Time = mailSnd.Base.Time;
            data.Base.Readed = mailSnd.Base.Readed;
            data.Src = ConvertEx.UTF8ToStr(mailSnd.To, 0, mailSnd.To.Length);

            mMailSndList.Add(data);

            return data;
        }

        //增加发送邮件
        public void AddSendData(MailData mailData)
        {
            // Appends the caller's MailData as it is, with no conversion or duplicate check.
            mMailSndList.Add(mailData);
        }

        //解析战斗报告
        public PBReport AssignBattleReport(SCBattleReportMail scBReport)
        {
            // Builds a complete PBReport from a battle-report message but does not store it;
            // AddBattleReport is the path that also appends it to the report list.
            PBReport pbReport = new PBReport();

            // The header mapping (Index, ReportType cast to PBReportType, decoded From, Time,
            // Readed) is repeated in AddSpyReport, AddReturnReport and AddOtherReport, so a change
            // to PBReportBase has to be made in all four places.
            packet.PBReportBase reportBase = scBReport.Base;
            pbReport.Base.Index = reportBase.Index;
            pbReport.Base.ReportType = (PBReportType)reportBase.ReportType;
            pbReport.Base.From = ConvertEx.UTF8ToStr(reportBase.From);
            pbReport.Base.Time = reportBase.Time;
            pbReport.Base.Readed = reportBase.Readed;

            BattleReportMail battleReport = pbReport.Battle;

            SCBattleReportMail.BattleBaseInfo bInfo = scBReport.Info;
            battleReport.BaseInfo.BType = (EBattleType)bInfo.BattleType;
            battleReport.BaseInfo.BattleX = bInfo.BattleX;
            battleReport.BaseInfo.BattleY = bInfo.BattleY;
            battleReport.BaseInfo.ResID = bInfo.ResID;
            battleReport.BaseInfo.AttackerName = ConvertEx.UTF8ToStr(bInfo.AttackerName);
            battleReport.BaseInfo.AttackerArmy = ConvertEx.UTF8ToStr(bInfo.AttackerArmy);
            battleReport.BaseInfo.AttackerX = bInfo.AttackerX;
            battleReport.BaseInfo.AttackerY = bInfo.AttackerY;
            battleReport.BaseInfo.DefenserName = ConvertEx.UTF8ToStr(bInfo.DefenserName);
            battleReport.BaseInfo.DefenserArmy = ConvertEx.UTF8ToStr(bInfo.DefenserArmy);
            battleReport.BaseInfo.DefenserLvl = bInfo.DefenserLvl;
            battleReport.BaseInfo.AttackFromTerr = bInfo.AttackFromTerr;
            battleReport.BaseInfo.DefenserTerr = bInfo.DefenserTerr;
            battleReport.BaseInfo.BattleResult = bInfo.BattleResult;
            battleReport.BaseInfo.Honor = bInfo.Honor;
            battleReport.BaseInfo.Exploit = bInfo.Exploit;

            // Spoil and Part are optional: when either is null, its section is left as
            // constructed. Res and Loss below are read with no null test, so the message is
            // expected to carry them.
            if (scBReport.Spoil != null)
            {
                SCBattleReportMail.SpoilsInfo bSpoil = scBReport.Spoil;
                battleReport.Spoil.Prestige = bSpoil.Prestige;
                battleReport.Spoil.Exp = bSpoil.Exp;

                List<BaseGoods> list = battleReport.Spoil.GetItemsList();
                // 道具类型为1
                foreach (PBItemData item in bSpoil.Items)
                {
                    // Entries of any other Type are dropped, so a spoil whose items have types 1,
                    // 2 and 1 yields two goods in the list.
                    if (item.Type == 1)
                    {
                        BaseGoods itemData = new BaseGoods();
                        itemData.ID = item.ID;
                        itemData.Count = item.Count;
                        list.Add(itemData);
                    }
                }
            }
            
            if (scBReport.Part != null)
            {
                // Attacker and defender army breakdowns are copied field for field, with the
                // source's Strengh feeding Strength.
                battleReport.Part.Attacker.Class1Count = scBReport.Part.Atk.Class1Count;
                battleReport.Part.Attacker.Class2Count = scBReport.Part.Atk.Class2Count;
                battleReport.Part.Attacker.Class3Count = scBReport.Part.Atk.Class3Count;
                battleReport.Part.Attacker.Strength = scBReport.Part.Atk.Strengh;
                battleReport.Part.Defender.Class1Count = scBReport.Part.Def.Class1Count;
                battleReport.Part.Defender.Class2Count = scBReport.Part.Def.Class2Count;
                battleReport.Part.Defender.Class3Count = scBReport.Part.Def.Class3Count;
                battleReport.Part.Defender.Strength = scBReport.Part.Def.Strengh;
            }
            

            battleReport.Res.Iron = scBReport.Res.Iron;
            battleReport.Res.HeavyOil = scBReport.Res.HeavyOil;
            battleReport.Res.Nickel = scBReport.Res.Nickel;
            battleReport.Res.DU = scBReport.Res.DU;
            battleReport.Res.Amethyst = scBReport.Res.Amethyst;

            battleReport.Loss.AttackerName = ConvertEx.UTF8ToStr(scBReport.Loss.AtkerName);
            // Loss entries are copied from packet.PBTroopInfo into new local PBTroopInfo objects,
            // attacker side first and then defender, keeping server order.
            List<PBTroopInfo> atkLossList = battleReport.Loss.GetAtkLossList();
            foreach (packet.PBTroopInfo atkLoss in scBReport.Loss.AtkLoss)
            {
                PBTroopInfo tmpLoss = new PBTroopInfo();
                tmpLoss.ID = atkLoss.ID;
                tmpLoss.Count = atkLoss.Count;
                tmpLoss.Pos = atkLoss.Pos;
                atkLossList.Add(tmpLoss);
            }

            battleReport.Loss.DefenserName = ConvertEx.UTF8ToStr(scBReport.Loss.DefnserName);
            List<PBTroopInfo> defLossList = battleReport.Loss.GetDefLossList();
            foreach (packet.PBTroopInfo defLoss in scBReport.Loss.DefLoss)
            {
                PBTroopInfo tmpLoss = new PBTroopInfo();
                tmpLoss.ID = defLoss.ID;
                tmpLoss.Count = defLoss.Count;
                tmpLoss.Pos = defLoss.Pos;
                defLossList.Add(tmpLoss);
            }

            // Without a detailed Report, the replay part is skipped and HaveBReport is false, so
            // HaveBReport tells readers whether the member, troop and round data below were
            // filled.
            if (scBReport.Report == null)
            {
                pbReport.HaveBReport = false;
            }
            else
            {
                pbReport.HaveBReport = true;

                SCBattleReport.Member attacker = scBReport.Report.Attacker;
                battleReport.Report.AttackerData.ID = attacker.ID;
                battleReport.Report.AttackerData.Name = ConvertEx.UTF8ToStr(attacker.Name);
                battleReport.Report.AttackerData.Level = attacker.Level;
                battleReport.Report.AttackerData.Head = attacker.Head;
                // Fight maps to Power, and for each troop below ID maps to TankID, Pos to PosIndex
                // and Blood to Hp; the defender block repeats this mapping.
                battleReport.Report.AttackerData.Power = attacker.Fight;

                List<BattleTroopData> atkBTList = battleReport.Report.AttackerData.GetBattleTroopDataList();
                foreach (SCBattleReport.Member.Troop serverAtkTroop in attacker.Troops)
                {
                    BattleTroopData tmpAtkBTData = new BattleTroopData();
                    tmpAtkBTData.TankID = serverAtkTroop.ID;
                    tmpAtkBTData.PosIndex = serverAtkTroop.Pos;
                    tmpAtkBTData.Count = serverAtkTroop.Count;
                    tmpAtkBTData.Hp = serverAtkTroop.Blood;
                    atkBTList.Add(tmpAtkBTData);
                }

                SCBattleReport.Member defenser = scBReport.Report.Defenser;
                battleReport.Report.DefenserData.ID = defenser.ID;
                battleReport.Report.DefenserData.Name = ConvertEx.UTF8ToStr(defenser.Name);
                battleReport.Report.DefenserData.Level = defenser.Level;
                battleReport.Report.DefenserData.Head = defenser.Head;
                battleReport.Report.DefenserData.Power = defenser.Fight;

                List<BattleTroopData> defBTList = battleReport.Report.DefenserData.GetBattleTroopDataList();
                foreach (SCBattleReport.Member.Troop serverDefTroop in defenser.Troops)
                {
                    BattleTroopData tmpDefBTData = new BattleTroopData();
                    tmpDefBTData.TankID = serverDefTroop.ID;
                    tmpDefBTData.PosIndex = serverDefTroop.Pos;
                    tmpDefBTData.Count = serverDefTroop.Count;
                    tmpDefBTData.Hp = serverDefTroop.Blood;
                    defBTList.Add(tmpDefBTData);
                }

                battleReport.Report.SceneID = scBReport.Report.Scene;

                // Rounds are rebuilt as a three-level tree in server order: each round holds its
                // actions and each action its targets. A target's Position, Type and SurplusBlood
                // become PosIndex, HurtType and SurplusHp.
                List<RoundData> roundList = battleReport.Report.GetRoundDataList();
                foreach (var serverRound in scBReport.Report.Rounds)
                {
                    RoundData round = new RoundData();
                    round.RoundIndex = serverRound.RoundIndex;
                    List<ActionData> actionList = round.GetActionDataList();
                    foreach (SCBattleReport.Round.Action serverAction in serverRound.Actions)
                    {
                        ActionData action = new ActionData();
                        action.ID = serverAction.ID;
                        action.PosIndex = serverAction.Pos;
                        List<TargerData> targetList = action.GetTargerDataList();
                        foreach (SCBattleReport.Round.Action.Targer serverTarget in serverAction.Targers)
                        {
                            TargerData target = new TargerData();
                            target.PosIndex = serverTarget.Position;
                            target.Hurt = serverTarget.Hurt;
                            target.HurtType = serverTarget.Type;
                            target.SurplusCount = serverTarget.SurplusCount;
                            target.SurplusHp = serverTarget.SurplusBlood;
                            targetList.Add(target);
                        }
                        actionList.Add(action);
                    }
                    roundList.Add(round);
                }
            }

            return pbReport;
        }

        //增加战斗报告
        public PBReport AddBattleReport(SCBattleReportMail scBReport)
        {
            // Converts through AssignBattleReport, then appends the result to the report list and
            // returns it.
            PBReport pbReport = AssignBattleReport(scBReport);

            mReportsList.Add(pbReport);

            return pbReport;
        }

        //增加侦查报告
        public PBReport AddSpyReport(SCSpyReport scSpyReport)
        {
            // Spy reports use the shared header mapping, then copy the target info, the scouted
            // resource point and its defending troops.
            PBReport pbReport = new PBReport();

            packet.PBReportBase reportBase = scSpyReport.Base;
            pbReport.Base.Index = reportBase.Index;
            pbReport.Base.ReportType = (PBReportType)reportBase.ReportType;
            pbReport.Base.From = ConvertEx.UTF8ToStr(reportBase.From);
            pbReport.Base.Time = reportBase.Time;
            pbReport.Base.Readed = reportBase.Readed;

            SpyReport spyReport = pbReport.Spy;

            // Names, army and defender are UTF-8 decoded; the army ID, coordinates and terrain are
            // copied as numbers.
            spyReport.Info.TargetName = ConvertEx.UTF8ToStr(scSpyReport.Info.TargerName);
            spyReport.Info.TargetArmyID = scSpyReport.Info.TargerArmyID;
            spyReport.Info.TargetArmy = ConvertEx.UTF8ToStr(scSpyReport.Info.TargerArmy);
            spyReport.Info.X = scSpyReport.Info.X;
            spyReport.Info.Y = scSpyReport.Info.Y;
            spyReport.Info.Terrain = scSpyReport.Info.Terrain;
            spyReport.Info.Defender = ConvertEx.UTF8ToStr(scSpyReport.Info.Defender);

            spyReport.Res.ResID = scSpyReport.Res.ResID;
            spyReport.Res.Res.Iron = scSpyReport.Res.Res.Iron;
            spyReport.Res.Res.HeavyOil = scSpyReport.Res.Res.HeavyOil;
            spyReport.Res.Res.Nickel = scSpyReport.Res.Res.Nickel;
            spyReport.Res.Res.DU = scSpyReport.Res.Res.DU;
            spyReport.Res.Res.Amethyst = scSpyReport.Res.Res.Amethyst;

            List<PBTroopInfo> defTroop = spyReport.GetDefenseTroopInfoList();
            // Each defending troop's Id, Count and Pos become a new PBTroopInfo in server order;
            // an empty Defense collection leaves the list empty.
            foreach (SCSpyReport.DefenseTroop serverDef in scSpyReport.Defense)
            {
                PBTroopInfo tmpTroop = new PBTroopInfo();
                tmpTroop.ID = serverDef.Id;
                tmpTroop.Count = serverDef.Count;
                tmpTroop.Pos = serverDef.Pos;
                defTroop.Add(tmpTroop);
            }

            mReportsList.Add(pbReport);

            return pbReport;
        }

        //增加出征返回报告
        public PBReport AddReturnReport(SCReturnReport scReturnReport)
        {
            // Return reports carry only the header and one decoded Info text, which is stored in
            // pbReport.Return.
            PBReport pbReport = new PBReport();

            pbReport.Base.Index = scReturnReport.Base.Index;
            pbReport.Base.ReportType = (PBReportType)scReturnReport.Base.ReportType;
            pbReport.Base.From = ConvertEx.UTF8ToStr(scReturnReport.Base.From);
            pbReport.Base.Time = scReturnReport.Base.Time;
            pbReport.Base.Readed = scReturnReport.Base.Readed;

            pbReport.Return.Info = ConvertEx.UTF8ToStr(scReturnReport.Info);

            mReportsList.Add(pbReport);

            return pbReport;
        }

        //增加其他报告
        public PBReport AddOtherReport(SCOtherReport scOtherReport)
        {
            // Same shape as AddReturnReport, but the text goes to pbReport.Other.
            PBReport pbReport = new PBReport();

            pbReport.Base.Index = scOtherReport.Base.Index;
            pbReport.Base.ReportType = (PBReportType)scOtherReport.Base.ReportType;
            pbReport.Base.From = ConvertEx.UTF8ToStr(scOtherReport.Base.From);
            pbReport.Base.Time = scOtherReport.Base.Time;
            pbReport.Base.Readed = scOtherReport.Base.Readed;

            pbReport.Other.Info = ConvertEx.UTF8ToStr(scOtherReport.Info);

            mReportsList.Add(pbReport);

            return pbReport;
        }


        /// <summary>
        /// Marks the first received mail with this Index as read. The unread counter drops only on
        /// an unread-to-read change, so repeat calls do not lower it again: with a count of 3, the
        /// first call makes it 2 and a second call on the same mail leaves it at 2.
        /// </summary>
        public void SetAcceptRead(uint index)
        {
            foreach (MailData data in mMailAptList)
            {
                if (index == data.Base.Index)
                {
                    if (!data.Base.Readed)
                    {
                        data.Base.Readed = true;
                        mMailAptNotReadCount--;
                    }
                    return;
                }
            }

            // Reached only when no mail matched; the counter is left unchanged.
            Output.Error(string.Format("RoleMailData.SetAcceptRead(), index={0} is error", index));
        }

        //已领取附件
        public void SetAcceptAlreadyAward(uint index)
        {
            // Only CanAward is cleared; Readed, HaveReward and the reward contents stay as they
            // are, and no counter changes.
            foreach (MailData data in mMailAptList)
            {
                if (index == data.Base.Index)
                {
                    data.Reward.CanAward = false;
                    return;
                }
            }
            Output.Error(string.Format("RoleMailData.SetAcceptAlreadyAward(), index={0} is error", index));
        }

        /// <summary>
        /// Same pattern as SetAcceptRead, applied to reports and mReportNotReadCount.
        /// </summary>
        public void SetReportRead(uint index)
        {
            foreach (PBReport report in mReportsList)
            {
                if (index == report.Base.Index)
                {
                    if (!report.Base.Readed)
                    {
                        report.Base.Readed = true;
                        mReportNotReadCount--;
                    }
                    return;
                }
            }
            Output.Error(string.Format("RoleMailData.SetReportRead(), index={0} is error", index));
        }


        //退出世界的时候，清除所有数据
        public void ClearMailData()
        {
            // Only the lists are emptied; the five counters keep their values until they are set
            // again through the properties.
            mMailAptList.Clear();
            mMailSndList.Clear();
            mReportsList.Clear();
        }
    }
}
