/*
 * Shows one practice battle record with the challenge text, rank change, time, read state and a
 * win or lose display. It has two buttons, one to view the battle report and one to play the
 * battle back. FillData stores the record's index, practice type and fight flag, which the button
 * handlers read later. Reset clears these fields and hides the row. When the record has no fight,
 * both buttons show a tip instead of acting.
 */
using Config;
using Data;
using System;
using UnityEngine;

namespace UILogic
{
    public class UIPracticeRecordItem : UIItemBase
    {
        public UISprite ItemSprite;
        public UISprite ReadedSprite;
        public UILabel ChallengeLabel;
        public UILabel RankingLabel;
        public UILabel TimeLabel;
        public Transform CheckRecordTF;
        public Transform PlayBattleTF;
        public UISprite LeftWingSprite;
        public UISprite RightWingSprite;
        public Transform FightVictoryTF;
        public Transform FightFailTF;
        
        /// <summary>
        /// Record index used for report lookup and playback, and matched by UIPracticeRecord when
        /// it updates or removes rows.
        /// </summary>
        private UInt32 mIndex = 0;
        private EPracticeType mPracticeType = EPracticeType.Unknown;
        /// <summary>
        /// False means no fight took place, so both buttons show a tip instead of acting.
        /// </summary>
        private bool mIsFight = true;

        public UInt32 Index { get { return mIndex; } }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CheckRecordTF.gameObject).onClick = OnClickCheckRecord;
            UIEventListenerEx.Get(PlayBattleTF.gameObject).onClick = OnClickPlayBattle;
        }

        public override void Reset()
        {
            mIndex = 0;
            mPracticeType = EPracticeType.Unknown;
            mIsFight = true;

            Common.BitUnity.SetActiveSelf(gameObject, false);
        }

        private void OnClickCheckRecord(GameObject go)
        {
            if (mIsFight == false)
            {
                WithoutFightTips();
            }
            else
            {
                // A report already held by RolePracticeData is shown at once. Otherwise a wait
                // popup is shown and the report is requested by index.
                PracticeReportData reportData = Common.Singleton<RolePracticeData>.Instance.GetReportData(mIndex);
                if (reportData == null)
                {
                    Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                    Common.Singleton<Network.NetworkClient>.Instance.SendMsgGetMEReportInfo(mIndex);
                }
                else
                {
                    Common.Singleton<UIManager>.Instance.BattleReportUI.ShowPractice(
                        ECloseReportGoto.PracticeRecord, reportData);
                }
                
            }
        }

        private void OnClickPlayBattle(GameObject go)
        {
            if (mIsFight == false)
            {
                WithoutFightTips();
            }
            else
            {
                Common.Singleton<Data.RolePracticeData>.Instance.PlaybackPractice(mIndex);
            }
        }

        public void FillData(PracticeRecordData recordData)
        {
            Common.BitUnity.SetActiveSelf(gameObject, true);

            mIndex = recordData.Index;
            mPracticeType = recordData.PracticeType;
            mIsFight = recordData.IsFight;

            SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // Offence records use the "you challenged" text, and every other type uses the
            // "challenged you" text, each filled with the enemy's name.
            if (recordData.PracticeType == EPracticeType.Offence)
            {
                ChallengeLabel.text = string.Format(info.YouChallengeWhoStr, recordData.EnemyName);
            }
            else
            {
                ChallengeLabel.text = string.Format(info.WhoChallengeYouStr, recordData.EnemyName);
            }
            
            TimeLabel.text = recordData.Date;
            SetReadedState(recordData.Readed);
            SetRankingChangeInfo(recordData.IsWin, recordData.Change);
            SetLoseWinInfo(recordData.IsWin);
        }

        public void SetReadedState(bool readed)
        {
            IconInfo iconInfo = Common.Singleton<ConfigManager>.Instance.IconConfig.GetInfo();

            // A read record gets the normal background and read icon. An unread record is
            // highlighted with the unread icon.
            if (readed)
            {
                ItemSprite.spriteName = iconInfo.NormalListItem;
                ReadedSprite.spriteName = iconInfo.MailRead;
            }
            else
            {
                ItemSprite.spriteName = iconInfo.HighLightListItem;
                ReadedSprite.spriteName = iconInfo.MailUnread;
            }
        }

        private void SetRankingChangeInfo(bool isWin, int change)
        {
            SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();

            // Zero shows the unchanged text. A positive change shows the up arrow and the value
            // inside a colour tag. A negative change shows the down arrow and its absolute value
            // in red, so -3 shows the down arrow followed by 3.
            if (change == 0)
            {
                RankingLabel.text = info.RankingUnChangeStr;
            }
            else if (change > 0)
            {
                RankingLabel.text = "[61f2ff]" + info.UpArrow + change + "[-]";
            }
            else
            {
                RankingLabel.text = "[ff0000]" + info.DownArrow + Mathf.Abs(change) + "[-]";
            }
        }

        private void SetLoseWinInfo(bool isWin)
        {
            // Keeps the current sprite names and only swaps each wing between its normal and grey
            // atlas. A win also shows the victory mark and hides the fail mark.
            string leftSprite = LeftWingSprite.spriteName;
            string rightSprite = RightWingSprite.spriteName;

            if (isWin)
            {
                LeftWingSprite.atlas = AllAtlas.Instance.GetAtlas(leftSprite);
                RightWingSprite.atlas = AllAtlas.Instance.GetAtlas(rightSprite);

                FightVictoryTF.gameObject.SetActive(true);
                FightFailTF.gameObject.SetActive(false);
            }
            else
            {
                LeftWingSprite.atlas = AllAtlas.Instance.GetGrayAtlas(leftSprite);
                RightWingSprite.atlas = AllAtlas.Instance.GetGrayAtlas(rightSprite);

                FightVictoryTF.gameObject.SetActive(false);
                FightFailTF.gameObject.SetActive(true);
            }
        }

        private void WithoutFightTips()
        {
            SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // Offence records show the enemy-without-troop tip and defence records show the
            // self-without-troop tip. Any other type shows nothing.
            if (mPracticeType == EPracticeType.Offence)
            {
                FlyTips.ShowSingle(info.EnemyWithoutSetTroopTips);
            }
            else if (mPracticeType == EPracticeType.Defense)
            {
                FlyTips.ShowSingle(info.SelfWithoutSetTroopTips);
            }
        }
    }
}
