/*
 * Shows one row of the guild donation ranking. FillData picks a highlighted or normal background
 * sprite depending on whether the row is the viewer's, fills the ranking, name, level and weekly
 * contribution from the member data, and sets a position icon. Reset hides the row and clears the
 * stored role ID.
 */
namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using UnityEngine;

    public class UIGuildDonationItem : UIItemBase
    {
        public UISprite mItemSprite;
        public UILabel mRankingLabel;
        public UILabel mNameLabel;
        public UISprite mJobSprite;
        public UILabel mLvlLabel;
        public UILabel mWeekDonationLabel;
        /// <summary>
        /// Role ID of the member shown, 0 after Reset; read through RoleID.
        /// </summary>
        private ulong mRoleID;

        public override void BindingEvent()
        {
        }

        public override void CheckWidgets()
        {
        }

        public void FillData(bool isOneself, GuildMemberData donationData)
        {
            base.gameObject.SetActive(true);
            this.mRoleID = donationData.ID;
            IconInfo info = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            // isOneself comes from the caller; this row does not compare IDs itself.
            if (isOneself)
            {
                this.mItemSprite.spriteName = info.RankingIsOneself;
            }
            else
            {
                this.mItemSprite.spriteName = info.RankingNotOneself;
            }
            this.mRankingLabel.text = donationData.Ranking.ToString();
            this.mNameLabel.text = donationData.Name;
            this.mLvlLabel.text = donationData.Lvl.ToString();
            // The row shows the weekly contribution, not a total.
            this.mWeekDonationLabel.text = donationData.WeekContribute.ToString();
            this.SetMemberPosIcon(donationData.Position);
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
            base.gameObject.SetActive(false);
            this.mRoleID = 0UL;
        }

        private void SetMemberPosIcon(uint pos)
        {
            IconInfo info = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            // Positions 0 and 1 share the GuildMember icon, 2 uses GuildViceDoyen and 3 uses
            // GuildDoyen; other values log an error and keep the previous sprite.
            switch (pos)
            {
                case 0:
                    this.mJobSprite.spriteName = info.GuildMember;
                    break;

                case 1:
                    this.mJobSprite.spriteName = info.GuildMember;
                    break;

                case 2:
                    this.mJobSprite.spriteName = info.GuildViceDoyen;
                    break;

                case 3:
                    this.mJobSprite.spriteName = info.GuildDoyen;
                    break;

                default:
                    Output.Error(string.Format("UIGuildDonationItem.SetMemberPosIcon(), pos={0} is error", pos));
                    break;
            }
        }

        public ulong RoleID
        {
            get
            {
                return this.mRoleID;
            }
        }
    }
}
