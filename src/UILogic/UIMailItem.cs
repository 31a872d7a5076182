/*
 * Drives one row of the mail list, which shows a mail, a report, or a tip row for requesting more
 * entries. FillMailData, FillReportData or FillTipsData sets mMailType and the row's own copy of
 * the data, and mMailType then decides the source prefix and which click path runs. Clicking the
 * main sprite marks the entry read (locally, on the server and in RoleMailData) the first time,
 * then opens the matching reader window. Clicking the tips sprite shows a wait popup and sends the
 * stored mail type and page number to the server.
 */
namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using LitJson;
    using Network;
    using PBReportType = packet.PBReportType;
    using System;
    using UnityEngine;

    public class UIMailItem : UIItemBase
    {
        /// <summary>
        /// Stays Unknown until a Fill method runs; SetSrc leaves the source label untouched for
        /// Unknown, and OnClickItem treats it like a mail.
        /// </summary>
        private EMailType mMailType = EMailType.Unknown;
        /// <summary>
        /// The row's own MailData, filled field by field in FillMailData; ReadMail flips its Readed
        /// flag without touching the caller's object.
        /// </summary>
        private MailData mCurMailData = new MailData();
        private PBReportBase mRBase = new PBReportBase();
        /// <summary>
        /// Page number sent with the request when the tips sprite is clicked; set by FillTipsData
        /// or the LastItemPageNum setter.
        /// </summary>
        private uint mLastItemPageNum;
        public UISprite mItemSprite;
        public UISprite mTipsItemSprite;
        public UISprite mIconSprite;
        public UISprite mHighLightSprite;
        public UILabel mSrcLabel;
        public UILabel mTimeLabel;
        public UILabel mTitleLabel;

        public override void BindingEvent()
        {
            // The main sprite opens the entry, and the tips sprite requests more entries; the two
            // handlers are independent.
            UIEventListenerEx.Get(this.mItemSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickItem);
            UIEventListenerEx.Get(this.mTipsItemSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickTipsItem);
        }

        public override void CheckWidgets()
        {
        }

        public void FillMailData(EMailType type, MailData data)
        {
            this.mMailType = type;
            this.mCurMailData.Base.Index = data.Base.Index;
            this.mCurMailData.Base.RoleID = data.Base.RoleID;
            this.mCurMailData.Base.Title = data.Base.Title;
            this.mCurMailData.Base.Content = data.Base.Content;
            this.mCurMailData.Base.Time = data.Base.Time;
            this.mCurMailData.Base.Readed = data.Base.Readed;
            this.mCurMailData.Src = data.Src;
            this.mCurMailData.Reward.HaveReward = data.Reward.HaveReward;
            this.mCurMailData.Reward.CanAward = data.Reward.CanAward;
            this.mCurMailData.Reward.Gold = data.Reward.Gold;
            this.mCurMailData.Reward.Exp = data.Reward.Exp;
            this.mCurMailData.Reward.Prestige = data.Reward.Prestige;
            // Each reward entry is copied into a new BaseGoods, so this row's reward lists do not
            // hold the caller's goods objects.
            foreach (BaseGoods goods in data.Reward.ItemList)
            {
                BaseGoods goods2 = new BaseGoods {
                    ID = goods.ID,
                    Count = goods.Count
                };
                this.mCurMailData.Reward.ItemList.Add(goods2);
            }
            foreach (BaseGoods goods3 in data.Reward.TankList)
            {
                BaseGoods goods4 = new BaseGoods {
                    ID = goods3.ID,
                    Count = goods3.Count
                };
                this.mCurMailData.Reward.TankList.Add(goods4);
            }
            // A filled mail row is a real entry, so its tips sprite is hidden.
            this.mTipsItemSprite.gameObject.SetActive(false);
            this.mTitleLabel.text = data.Base.Title;
            this.mTimeLabel.text = data.Base.Time;
            // SetSrc switches on mMailType, so it must run after mMailType is assigned above.
            this.SetSrc(data.Src);
            this.SetMailState(data.Base.Readed);
        }

        public void FillReportData(PBReportBase pBReportBase)
        {
            this.mMailType = EMailType.Report;
            this.mRBase.Index = pBReportBase.Index;
            this.mRBase.ReportType = pBReportBase.ReportType;
            this.mRBase.From = pBReportBase.From;
            this.mRBase.Time = pBReportBase.Time;
            this.mRBase.Readed = pBReportBase.Readed;
            this.mTipsItemSprite.gameObject.SetActive(false);
            this.mTimeLabel.text = pBReportBase.Time;
            // mMailType is already Report here, so SetSrc uses the mailFrom prefix.
            this.SetSrc(pBReportBase.From);
            this.SetMailState(pBReportBase.Readed);
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // The title comes from the full report held by RoleMailData under the same index, not
            // from the header passed in.
            PBReport report = Singleton<RoleMailData>.Instance.GetReport(pBReportBase.Index);
            // Battle titles depend on the battle kind, spy titles fill the scout template with the
            // target name, return reports use a fixed text, and other reports are parsed from
            // JSON. Any other report type leaves the title label as it was.
            switch (pBReportBase.ReportType)
            {
                case PBReportType.ReportTypeBattle:
                    this.mTitleLabel.text = this.GetBattleReportTitle(report.Battle.BaseInfo);
                    break;

                case PBReportType.ReportTypeSpy:
                    this.mTitleLabel.text = string.Format(info.titleScoutReport, report.Spy.Info.TargetName);
                    break;

                case PBReportType.ReportTypeReturn:
                    this.mTitleLabel.text = info.titleReturnReport;
                    break;

                case PBReportType.ReportTypeOther:
                    this.mTitleLabel.text = this.GetPositionReportTitle(report.Other.Info);
                    break;
            }
        }

        /// <summary>
        /// Turns the row into a tip row: only the main sprite is hidden, no mail or report data is
        /// copied, and clicks reach only OnClickTipsItem.
        /// </summary>
        public void FillTipsData(EMailType mailType, uint pageNum)
        {
            this.mMailType = mailType;
            this.mLastItemPageNum = pageNum;
            this.mItemSprite.gameObject.SetActive(false);
        }

        /// <summary>
        /// Attacks on a base or a player's resource fill titleAttackReport with the defender name.
        /// Attacks on a resource look up the building's resName by ResID in WorldBuildingConfig.
        /// The three defence kinds fill titleUnderAttackReport with the attacker name. Any other
        /// battle type gives an empty title.
        /// </summary>
        private string GetBattleReportTitle(BattleBaseInfo info)
        {
            string battleName;
            SingleInfo info2 = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            switch (info.BType)
            {
                case EBattleType.BTypeAttackBase:
                case EBattleType.BTypeAttackResPlayer:
                    battleName = string.Format(info2.titleAttackReport, info.DefenserName);
                    break;

                case EBattleType.BTypeAttackRes:
                {
                    string resName = Singleton<ConfigManager>.Instance.WorldBuildingConfig.GetInfo(info.ResID).resName;
                    battleName = string.Format(info2.titleAttackReport, resName);
                    break;
                }
                case EBattleType.BTypeBaseDef:
                case EBattleType.BTypeResDef:
                case EBattleType.BTypeLegionDef:
                    battleName = string.Format(info2.titleUnderAttackReport, info.AttackerName);
                    break;

                default:
                    battleName = string.Empty;
                    break;
            }
            return battleName;
        }

        /// <summary>
        /// The JSON is parsed in two stages: the outer object gives Type and an inner JSON string
        /// in Info. Type 1 parses Info as a base position, and any other Type parses it as a
        /// resource position. For example, title text T and name N produce "T(N)".
        /// </summary>
        private string GetPositionReportTitle(string reportJson)
        {
            OtherReportJson json = JsonMapper.ToObject<OtherReportJson>(reportJson);
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            if (json.Type == 1)
            {
                PositionBaseReportJson json2 = JsonMapper.ToObject<PositionBaseReportJson>(json.Info);
                return string.Format("{0}({1})", info.PositionBaseTitle, json2.Name);
            }
            PositionResReportJson json3 = JsonMapper.ToObject<PositionResReportJson>(json.Info);
            return string.Format("{0}({1})", info.PositionResTitle, json3.Name);
        }

        public override void Init()
        {
        }

        private void OnClickItem(GameObject go)
        {
            // Any type other than Report, including Unknown, takes the mail path.
            if (this.mMailType != EMailType.Report)
            {
                this.ReadMail();
            }
            else
            {
                this.ReadReport();
            }
        }

        private void OnClickTipsItem(GameObject go)
        {
            // The wait popup opens before the request, so the user sees a wait state while the
            // reply is pending.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgLastMail((uint) this.mMailType, this.mLastItemPageNum);
        }

        private void ReadMail()
        {
            // Only the first open of an unread mail sends the read message. Setting Readed first
            // means later clicks skip the network call and the state update.
            if (!this.mCurMailData.Base.Readed)
            {
                this.mCurMailData.Base.Readed = true;
                Singleton<NetworkClient>.Instance.SendMsgMailRead(this.mCurMailData.Base.Index);
                Singleton<RoleMailData>.Instance.SetAcceptRead(this.mCurMailData.Base.Index);
                this.SetMailState(true);
            }
            // Only Accept mail opens in Accept mode; every other type opens in Send mode.
            if (this.mMailType == EMailType.Accept)
            {
                Singleton<UIManager>.Instance.ReadWriteMailUI.ReadMail(ECheckMailType.Accept, this.mCurMailData);
            }
            else
            {
                Singleton<UIManager>.Instance.ReadWriteMailUI.ReadMail(ECheckMailType.Send, this.mCurMailData);
            }
        }

        private void ReadReport()
        {
            // Same first-open rule as ReadMail, using the report read message and RoleMailData's
            // report flag.
            if (!this.mRBase.Readed)
            {
                this.mRBase.Readed = true;
                Singleton<NetworkClient>.Instance.SendMsgReportRead(this.mRBase.Index);
                Singleton<RoleMailData>.Instance.SetReportRead(this.mRBase.Index);
                this.SetMailState(true);
            }
            // The report is fetched fresh from RoleMailData by index. Battle and spy windows get
            // the whole report, and the return and other windows get the index plus the matching
            // info part.
            PBReport report = Singleton<RoleMailData>.Instance.GetReport(this.mRBase.Index);
            switch (this.mRBase.ReportType)
            {
                case PBReportType.ReportTypeBattle:
                    Singleton<UIManager>.Instance.BattleReportUI.ShowReport(ECloseReportGoto.Mail, report);
                    break;

                case PBReportType.ReportTypeSpy:
                    Singleton<UIManager>.Instance.SpyReportUI.ShowReport(report, ECloseSpyGotoUI.Mail);
                    break;

                case PBReportType.ReportTypeReturn:
                    Singleton<UIManager>.Instance.ReturnReportUI.ShowReport(this.mRBase.Index, report.Return.Info);
                    break;

                case PBReportType.ReportTypeOther:
                    Singleton<UIManager>.Instance.PositionReportUI.ShowReport(this.mRBase.Index, report.Other.Info);
                    break;
            }
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// The highlight shows only while unread; the row background and the icon switch together
        /// between the read and unread sprite names from IconConfig.
        /// </summary>
        public void SetMailState(bool read)
        {
            IconInfo info = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            this.mHighLightSprite.gameObject.SetActive(!read);
            if (read)
            {
                this.mItemSprite.spriteName = info.MailItemRead;
                this.mIconSprite.spriteName = info.MailRead;
            }
            else
            {
                this.mItemSprite.spriteName = info.MailItemUnread;
                this.mIconSprite.spriteName = info.MailUnread;
            }
        }

        /// <summary>
        /// Accept and Report rows prefix the source with mailFrom, and Send rows with mailTo. With
        /// prefix P and source S the label reads PS, with no separator added.
        /// </summary>
        private void SetSrc(string src)
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            switch (this.mMailType)
            {
                case EMailType.Accept:
                case EMailType.Report:
                    this.mSrcLabel.text = info.mailFrom + src;
                    break;

                case EMailType.Send:
                    this.mSrcLabel.text = info.mailTo + src;
                    break;
            }
        }

        public MailData CurMailData
        {
            get
            {
                return this.mCurMailData;
            }
        }

        /// <summary>
        /// Writable from outside, so the page sent by a tips click can be updated after
        /// FillTipsData.
        /// </summary>
        public uint LastItemPageNum
        {
            get
            {
                return this.mLastItemPageNum;
            }
            set
            {
                this.mLastItemPageNum = value;
            }
        }

        public PBReportBase RBase
        {
            get
            {
                return this.mRBase;
            }
        }
    }
}
