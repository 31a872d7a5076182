/*
 * Renders one row of a guild list: the player's own guild, another guild with its ranking, member
 * count and power, or a tips row that loads a page. FillOwnGuildData reads the role's guild
 * summary and FillData reads a GuildItemInfo. Both feed InitRankingInfo and InitBaseInfo, and the
 * second of these resets the buttons to the Check state. Each click shows a wait popup and sends a
 * network request keyed by the stored mGuildID or mPageNum.
 */
using UnityEngine;
using Config;
using Common;
using Network;
using Data;
using Games.GlobeDefine;
using GCGame;

namespace UILogic
{
    public class UIGuildListItem : UIItemBase
    {
        public UISprite mItemSprite;
        public UISprite mTipsItemSprite;
        public UISprite mRankingSprite;
        public UILabel mRankingLabel;
        public UILabel mGuildNameLabel;
        public UILabel mMemberCountLabel;
        public UILabel mPowerLabel;
        public UIButton mCheckButton;
        public UIButton mApplyWaitButton;

        /// <summary>
        /// Set by FillOwnGuildData and by FillData for non-tips rows. A tips fill leaves it at its
        /// earlier value, or zero if it was never set.
        /// </summary>
        private ulong mGuildID;
        /// <summary>
        /// Only FillData sets this. FillOwnGuildData leaves it unchanged, so a tips click uses the
        /// last stored page, or zero if none was stored.
        /// </summary>
        private uint mPageNum;

        #region public======================================================
        public ulong GuildID
        {
            get { return mGuildID; }
        }

        public uint PageNum
        {
            get { return mPageNum; }
        }
        #endregion===========================================================

        // override function=================================================
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mTipsItemSprite.gameObject).onClick = OnClickTipsItem;
            UIEventListenerEx.Get(mCheckButton.gameObject).onClick = OnClickCheck;
            UIEventListenerEx.Get(mApplyWaitButton.gameObject).onClick = OnClickApplyWait;
        }

        public override void Reset()
        {
        }
        // ==================================================================

        private void OnClickTipsItem(GameObject go)
        {
            // For a role that has not joined a guild, clears the CreateGuildUI ask flag before
            // requesting the page.
            if (!RoleBaseData.Instance.AlreadyJoinGuild)
            {
                UIManager.Instance.CreateGuildUI.IsOpenUIAskGuild = false;
            }

            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgGetLegionList(mPageNum);
        }

        private void OnClickCheck(GameObject go)
        {            
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgSeeLegionInfo(mGuildID);
        }

        /// <summary>
        /// Sends the same see-info request as the Check button. The two buttons differ only in
        /// which one SetItemState makes visible.
        /// </summary>
        private void OnClickApplyWait(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgSeeLegionInfo(mGuildID);
        }

        // own data===========================================================
        public void FillOwnGuildData()
        {
            GuildSummaryData guildSummaryData = RoleGuildData.Instance.SummaryData;
            uint RoleArmyLvl = RoleBaseData.Instance.ArmyLvl;
            // Capacity comes from the legion level config keyed by the role's ArmyLvl, while
            // FillData keys it by the listed guild's GuildLv.
            uint armyMax = ConfigManager.Instance.LegionLevelConfig.GetInfo(RoleArmyLvl).MemCount;

            mGuildID = guildSummaryData.BaseData.GuildID;

            // An own-guild row is always shown as a normal item, never as a tips row.
            mItemSprite.gameObject.SetActive(true);
            mTipsItemSprite.gameObject.SetActive(false);

            InitRankingInfo(true, guildSummaryData.BaseData.Ranking);
            InitBaseInfo(guildSummaryData.BaseData.GuildName, guildSummaryData.BaseData.MemberCount, guildSummaryData.BaseData.GuildPower, armyMax);
        }
        // ===================================================================

        // other data=========================================================
        public void FillData(bool isAddTips, uint pageNum, GuildItemInfo guildItemInfo = null)
        {
            mPageNum = pageNum;

            mItemSprite.gameObject.SetActive(!isAddTips);
            mTipsItemSprite.gameObject.SetActive(isAddTips);

            // A tips row, or a null guildItemInfo, only records the page and toggles the sprites.
            // Labels, ranking and mGuildID keep their old values.
            if (!isAddTips && guildItemInfo != null)
            {
                mGuildID = guildItemInfo.GuildID;
                uint guildLevel = guildItemInfo.GuildLv;
                uint armyMax = ConfigManager.Instance.LegionLevelConfig.GetInfo(guildLevel).MemCount;

                InitRankingInfo(false, guildItemInfo.Ranking);
                InitBaseInfo(guildItemInfo.GuildName, guildItemInfo.MemberCount, guildItemInfo.Power, armyMax);
            }
        }
        // ===================================================================

        private void InitBaseInfo(string guildName, uint memberCount, ulong power, uint armyMax)
        {
            mGuildNameLabel.text = guildName;
            // Members over capacity, e.g. 12 members with MemCount 30 gives "12/30".
            mMemberCountLabel.text = memberCount.ToString() + "/" + armyMax.ToString();
            mPowerLabel.text = Global.PowerToFormatString(power);

            // Every fill puts the row back into the Check state. A caller that wants the
            // apply-wait button must call SetItemState after filling.
            SetItemState(EGuildListItemState.Check);
        }

        private void InitRankingInfo(bool isOneselfGuild, uint ranking)
        {
            IconInfo InconInfo = ConfigManager.Instance.IconConfig.GetInfo();

            // The own guild always gets a distinct background, a hidden ranking sprite and a
            // numeric label. Other guilds ranked 1 to 3 get a medal sprite and leave the label
            // untouched. Any other ranking, including 0, hides the sprite and shows the number.
            if (isOneselfGuild)
            {
                mItemSprite.spriteName = InconInfo.RankingIsOneself;
                mRankingSprite.gameObject.SetActive(false);
                SetRanking(ranking);
            }
            else
            {
                mItemSprite.spriteName = InconInfo.RankingNotOneself;
                switch (ranking)
                {
                    case 1:
                        mRankingSprite.spriteName = InconInfo.IconRanking1;
                        break;
                    case 2:
                        mRankingSprite.spriteName = InconInfo.IconRanking2;
                        break;
                    case 3:
                        mRankingSprite.spriteName = InconInfo.IconRanking3;
                        break;
                    default:
                        mRankingSprite.gameObject.SetActive(false);
                        SetRanking(ranking);
                        break;
                }
            }
        }

        /// <summary>
        /// Any state other than Check shows the apply-wait button, so exactly one of the two
        /// buttons is active afterwards.
        /// </summary>
        public void SetItemState(EGuildListItemState state)
        {
            if (state == EGuildListItemState.Check)
            {
                mCheckButton.gameObject.SetActive(true);
                mApplyWaitButton.gameObject.SetActive(false);
            }
            else
            {
                mCheckButton.gameObject.SetActive(false);
                mApplyWaitButton.gameObject.SetActive(true);
            }
        }

        public void SetRanking(uint ranking)
        {
            mRankingLabel.text = ranking.ToString();
        }
    }
}
