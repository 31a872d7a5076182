/*
 * Prompts a player to create or join a guild and shows a reward taken from the mini-activity
 * config. Init reads the reward once. Show switches two button sprites according to whether the
 * role has already joined a guild, then runs the base show. The create and join buttons open the
 * guild UI on the matching tab and then hide this popup. The award button forwards a server event
 * to the activity manager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using Hello.Net;
using Config;

namespace UILogic
{
    public class PopupJoinGuild : PopupBase
    {
        #region Field

        public UIButton mCloseButton;
        public UISprite mRewardGroundSprite;
        public UISprite mRewardSprite;
        public UIButton mAwardButton;

        public UIButton mCreateGuildButton;
        public UIButton mJoinGuildButton;

        public UILabel mRewardLabel;

        public UISprite mShowButtonSprite;
        public UISprite mUnShowButtonSprite;

        #endregion


        #region Inherit

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            FillRewardData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mAwardButton.gameObject).onClick = OnClickAward;
            UIEventListenerEx.Get(mCreateGuildButton.gameObject).onClick = OnClickCreateGuild;
            UIEventListenerEx.Get(mJoinGuildButton.gameObject).onClick = OnClickJoinGuild;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        #endregion


        #region Function

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        private void OnClickAward(GameObject go)
        {
            // Passes fixed arguments with an empty payload; the first uses the same 2u that
            // FillRewardData reads from the mini-activity config.
            Logic.ActivityManager.Instance.OnServerEvent(2u, 3u, string.Empty);
        }

        private void OnClickCreateGuild(GameObject go)
        {
            // The target tab is chosen before hiding, so the guild UI opens on Create rather than
            // its default tab.
            UIManager.Instance.CreateGuildUI.ShowTab(ENotJoinGuildTab.Create);

            Hide();
        }

        private void OnClickJoinGuild(GameObject go)
        {
            UIManager.Instance.CreateGuildUI.ShowTab(ENotJoinGuildTab.Listing);

            Hide();
        }

        public override void Show()
        {
            // Exactly one of the two sprites is active: mShowButtonSprite when the role has not
            // joined a guild, mUnShowButtonSprite when it has.
            mShowButtonSprite.gameObject.SetActive(!Data.RoleBaseData.Instance.AlreadyJoinGuild);
            mUnShowButtonSprite.gameObject.SetActive(Data.RoleBaseData.Instance.AlreadyJoinGuild);

            // The base show runs after the toggle, so the popup appears with the sprites already
            // set.
            base.Show();
        }

        /// <summary>
        /// Splits the items string on '*' and reads only the first two parts as item ID and count.
        /// Example: "1001*5" gives ID 1001 and the label "&lt;name&gt; x 5". Because this runs only
        /// from Init, later config changes are not reflected.
        /// </summary>
        private void FillRewardData()
        {
            MiniActivityInfo info = ConfigManager.Instance.MiniActivityConfig.GetInfo(2u);

            List<string> itemArr = Global.AnalyzeStr(info.Items, '*');
            uint itemID = Convert.ToUInt32(itemArr[0]);
            uint itemNum = Convert.ToUInt32(itemArr[1]);

            ItemInfo item = ConfigManager.Instance.ItemConfig.GetInfo(itemID);
            this.mRewardGroundSprite.atlas = AllAtlas.Instance.GetAtlas(item.iconbg);
            this.mRewardGroundSprite.spriteName = item.iconbg;

            this.mRewardSprite.atlas = AllAtlas.Instance.GetAtlas(item.icon);
            this.mRewardSprite.spriteName = item.icon;

            this.mRewardLabel.text = item.Name + " x " + itemNum.ToString();
        }

        #endregion

    }
}
