/*
 * Shows a guild donation popup with two columns: index 0 for the chosen resource and index 1 for
 * gold. Each column shows the cost, the player's stock and the rewards for the donation at the
 * day's current count. ShowDonateInfo stores the resource type and science id, maps the resource
 * to a network type code and fills both columns. Both donate clicks show a wait popup and send a
 * level donation when the science id is 0, or a science donation otherwise. DonateSuccess hides
 * the wait popup and redraws both columns and the buttons; OwnResChanged redraws only the resource
 * column.
 */
using Common;
using Config;
using Network;
using Data;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    public class PopupDonate : PopupBase
    {
        private const int cCount = 2;
        
        public UIButton mCloseButton;
        public UILabel mDayDonateCountLabel;
        public UIButton mTipsButton;
        public UISprite[] mIconSpriteAry;
        public UILabel[] mReqLabelAry;
        public UILabel[] mOwnLabelAry;
        public UIButtonEx[] mDonateButtonAry;
        public UILabel[] mAddScienceLabelAry;
        public UILabel[] mAddDonationLabelAry;
        public UILabel[] mAddPrestigeLabelAry;
        public UILabel[] mAddHonorLabelAry;
        public UILabel[] mAddFundLabelAry;

        /// <summary>
        /// The store type (2 to 6 for the resources GetSpecialOwnRes knows), the science id (0
        /// selects a level donation) and the network code that GetSendResType derives from the
        /// store type.
        /// </summary>
        uint mResStoreType;
        uint mScienceID;
        uint mSendResType;

        public override void CheckWidgets()
        {
            foreach (UISprite sprite in mIconSpriteAry)
            {

            }

            foreach (UILabel label in mReqLabelAry)
            {

            }

            foreach (UILabel label in mOwnLabelAry)
            {

            }

            foreach (UIButton button in mDonateButtonAry)
            {
                
            }

            foreach (UILabel label in mAddScienceLabelAry)
            {

            }

            foreach (UILabel label in mAddDonationLabelAry)
            {

            }

            foreach (UILabel label in mAddPrestigeLabelAry)
            {

            }

            foreach (UILabel label in mAddHonorLabelAry)
            {

            }

            foreach (UILabel label in mAddFundLabelAry)
            {

            }
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = this.OnClickTips;
            // Button slots are fixed: slot 0 donates the resource and slot 1 donates gold,
            // matching index 0 and index 1 of every label array.
            UIEventListenerEx.Get(mDonateButtonAry[0].gameObject).onClick = this.OnClickDonateRes;
            UIEventListenerEx.Get(mDonateButtonAry[1].gameObject).onClick = this.OnClickDonateGold;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            // Keeps the resource stock line current whenever the player's resources change.
            Singleton<EventManager>.Instance.AddOwnResChanged(OwnResChanged);
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        private void OnClickTips(GameObject go)
        {
            Config.SingleInfo info = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.DonateTips);
        }

        private void OnClickDonateRes(GameObject go)
        {
            // No stock check happens here, because SetDonateButtonEnabled has already disabled
            // this button when stock is short. The first argument is 0 for the resource button and
            // 1 for the gold button.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            if (mScienceID == 0)
            {
                Singleton<NetworkClient>.Instance.SendMsgLevelDonation(0, mSendResType);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgScieneDonation(mScienceID, 0, mSendResType);
            }
        }

        private void OnClickDonateGold(GameObject go)
        {
            // The gold cost is read from the gold table at this resource's daily count, the same
            // counter both columns use. If GoldEnough returns false, no wait popup appears and no
            // request is sent.
            uint count = Singleton<RoleGuildScienceData>.Instance.GetResDonateCount(mResStoreType);
            uint req = Singleton<RoleGuildScienceData>.Instance.GetGoldDonateConfigInfo(count).ReqRes;
            if (!Global.GoldEnough(req)) return;

            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            if (mScienceID == 0)
            {
                Singleton<NetworkClient>.Instance.SendMsgLevelDonation(1, mSendResType);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgScieneDonation(mScienceID, 1, mSendResType);
            }
        }

        public void ShowDonateInfo(uint resStoreType,uint scienceID)
        {
            mResStoreType = resStoreType;
            mScienceID = scienceID;
            mSendResType = GetSendResType();
            StoreTypeInfo storeInfo = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo(resStoreType);
            mIconSpriteAry[0].atlas = AllAtlas.Instance.GetAtlas(storeInfo.icon);
            mIconSpriteAry[0].spriteName = storeInfo.icon;
            // The gold column's icon is looked up as store type 1.
            string goldIconStr = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo(1u).icon;
            mIconSpriteAry[1].atlas = AllAtlas.Instance.GetAtlas(goldIconStr);
            mIconSpriteAry[1].spriteName = goldIconStr;

            // One count, the day's donations for this resource type, indexes both the resource and
            // the gold config rows and the button checks.
            uint count = Singleton<RoleGuildScienceData>.Instance.GetResDonateCount(resStoreType);
            SetDayDonateCount(count);
            SetResInfo(count);
            SetGoldInfo(count);
            SetDonateButtonEnabled(count);           
            base.Show();
        }

        private void SetDayDonateCount(uint resDonateCount)
        {
            Config.SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            StoreTypeInfo storeInfo = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo(mResStoreType);
            uint maxCount = Singleton<RoleGuildScienceData>.Instance.MaxDonateCount;
            // The format string gets the resource name, the day's count and the daily maximum, for
            // example 3 of 10.
            mDayDonateCountLabel.text = string.Format(info.DayDonateCount, storeInfo.name, resDonateCount, maxCount);
        }

        // 黄金捐献是否能用
        private void SetCanUseGoldDonate()
        {
            // The VIP level's LegionGoldDonation value enables the gold button only when it is
            // non-zero.
            uint MaxNum = Singleton<ConfigManager>.Instance.VIPConfig.GetInfo(Singleton<Data.RoleBaseData>.Instance.VIP).LegionGoldDonation;
            if (MaxNum != 0)
            {
                mDonateButtonAry[1].isEnabled = true;
            }
            else
            {
                mDonateButtonAry[1].isEnabled = false;
            }
        }

        /// <summary>
        /// Maps store types 2 to 6 to the player's stock of that resource. Any other type logs an
        /// error and returns 0, which then compares as short against any positive cost.
        /// </summary>
        ulong GetSpecialOwnRes()
        {
            switch (mResStoreType)
            {
                case 2:
                    return Singleton<RoleResData>.Instance.ResData.Amethyst;
                case 3:
                    return Singleton<RoleResData>.Instance.ResData.Iron;
                case 4:
                    return Singleton<RoleResData>.Instance.ResData.HeavyOil;
                case 5:
                    return Singleton<RoleResData>.Instance.ResData.Nickel;
                case 6:
                    return Singleton<RoleResData>.Instance.ResData.DU;
            }
            Common.Output.Error(string.Format("PopupDonate.GetOwnResByType(), mResStoreType={0} is error", mResStoreType));
            return 0;
        }

        private void SetResInfo(uint resDonateCount)
        {
            Config.SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            LegionResDonateInfo donateInfo = Singleton<RoleGuildScienceData>.Instance.GetResDonateConfigInfo(resDonateCount);
            // The cost comes from the config row for the current count. When stock is below it,
            // the own-stock line is prefixed with the NGUI colour tag [ff0000], so 800 owned
            // against 1000 needed renders red.
            mReqLabelAry[0].text = string.Format(info.DonateReqRes, Global.ResToUpString(donateInfo.ReqRes));
            ulong ownRes = GetSpecialOwnRes();
            string enoughColorStr = string.Empty;
            if (ownRes < donateInfo.ReqRes)
            {
                enoughColorStr = "[ff0000]";
            }
            mOwnLabelAry[0].text = enoughColorStr + string.Format(info.DonateOwnRes, Global.ResToDownString(ownRes));

            mAddScienceLabelAry[0].text = string.Format(info.GuildAddScience, donateInfo.Exp);
            mAddDonationLabelAry[0].text = string.Format(info.GuildAddDonation, donateInfo.Contribution);
            // The prestige and fund lines are hidden when their config value is 0, so no empty
            // reward row shows.
            if (donateInfo.Prestige > 0)
            {
                Common.BitUnity.SetActiveSelf(mAddPrestigeLabelAry[0].gameObject, true);
                mAddPrestigeLabelAry[0].text = string.Format(info.GuildAddPrestige, donateInfo.Prestige);
            }
            else
            {
                Common.BitUnity.SetActiveSelf(mAddPrestigeLabelAry[0].gameObject, false);
            }

            if (donateInfo.Funds > 0)
            {
                Common.BitUnity.SetActiveSelf(mAddFundLabelAry[0].gameObject, true);
                mAddFundLabelAry[0].text = string.Format(info.GuildAddFund, donateInfo.Funds);
            }
            else
            {
                Common.BitUnity.SetActiveSelf(mAddFundLabelAry[0].gameObject, false);
            }

            // The item reward string is split on '='. The first two parts are read as item id and
            // count and shown with the item's name. A null result clears the line.
            List<string> itemList = Global.AnalyzeStr(donateInfo.Item, '=');
            if(null == itemList)
            {
                mAddHonorLabelAry[0].text = string.Empty;
            }
            else
            {
                uint itemID = System.Convert.ToUInt32(itemList[0]);
                uint itemNum = System.Convert.ToUInt32(itemList[1]);
                string itemName = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(itemID).Name;
                mAddHonorLabelAry[0].text = string.Format(info.GuildAddHonor, itemName, itemNum);                
            }
        }

        /// <summary>
        /// Same layout as SetResInfo, but for column 1: the cost comes from the gold table and is
        /// compared with the player's gold.
        /// </summary>
        private void SetGoldInfo(uint resDonateCount)
        {
            Config.SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            LegionGoldDonateInfo donateInfo = Singleton<RoleGuildScienceData>.Instance.GetGoldDonateConfigInfo(resDonateCount);
            mReqLabelAry[1].text = string.Format(info.DonateReqRes, Global.ResToUpString(donateInfo.ReqRes));
            string enoughColorStr = string.Empty;
            if (Singleton<Data.RoleBaseData>.Instance.Gold < donateInfo.ReqRes)
            {
                enoughColorStr = "[ff0000]";
            }
            mOwnLabelAry[1].text = enoughColorStr + string.Format(info.DonateOwnRes, Singleton<Data.RoleBaseData>.Instance.Gold);

            mAddScienceLabelAry[1].text = string.Format(info.GuildAddScience, donateInfo.Exp);
            mAddDonationLabelAry[1].text = string.Format(info.GuildAddDonation, donateInfo.Contribution);
            if (donateInfo.Prestige > 0)
            {
                Common.BitUnity.SetActiveSelf(mAddPrestigeLabelAry[1].gameObject, true);
                mAddPrestigeLabelAry[1].text = string.Format(info.GuildAddPrestige, donateInfo.Prestige);
            }
            else
            {
                Common.BitUnity.SetActiveSelf(mAddPrestigeLabelAry[1].gameObject, false);
            }

            if (donateInfo.Funds > 0)
            {
                Common.BitUnity.SetActiveSelf(mAddFundLabelAry[1].gameObject, true);
                mAddFundLabelAry[1].text = string.Format(info.GuildAddFund, donateInfo.Funds);
            }
            else
            {
                Common.BitUnity.SetActiveSelf(mAddFundLabelAry[1].gameObject, false);
            }

            List<string> itemList = Global.AnalyzeStr(donateInfo.Item, '=');
            if (null == itemList)
            {
                mAddHonorLabelAry[1].text = string.Empty;
            }
            else
            {
                uint itemID = System.Convert.ToUInt32(itemList[0]);
                uint itemNum = System.Convert.ToUInt32(itemList[1]);
                string itemName = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(itemID).Name;
                mAddHonorLabelAry[1].text = string.Format(info.GuildAddHonor, itemName, itemNum);
            }
        }

        private uint GetSendResType()
        {
            // Store type 3 maps to code 0, 5 to 1, 4 to 2, 6 to 3 and 2 to 4. An unknown type logs
            // an error and returns 5.
            switch (mResStoreType)
            {
                case 2: // 紫晶
                    return 4;
                case 3: // 钢铁
                    return 0;
                case 4: // 重油
                    return 2;
                case 5: // 镍
                    return 1;
                case 6: // 铀
                    return 3;
            }
            Common.Output.Error(string.Format("PopupDonate.GetSendResType(), mResStoreType={0} is error", mResStoreType));
            return 5;
        }

        public void DonateSuccess(uint sendResType)
        {
            // Hides the wait popup that both donate clicks opened, tells the guild science view
            // the count changed, and rereads the count so every column and button reflects it.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Singleton<UIManager>.Instance.GuildScienceUI.DonateCountChanged();
            uint count = Singleton<RoleGuildScienceData>.Instance.GetResDonateCount(mResStoreType);
            SetDayDonateCount(count);
            SetResInfo(count);
            SetGoldInfo(count);
            SetDonateButtonEnabled(count);
        }

        // 设置按钮捐献按钮是否可用
        private void SetDonateButtonEnabled(uint resDonateCount)
        {
            // At or above the daily maximum both buttons are disabled. Below it, the gold button
            // is enabled first and SetCanUseGoldDonate may then turn it off by VIP level. The
            // resource button is enabled only when stock covers the cost: count 2 of 5 with a cost
            // of 1000 and 800 owned disables it.
            if (resDonateCount >= Singleton<RoleGuildScienceData>.Instance.MaxDonateCount)
            {
                mDonateButtonAry[0].isEnabled = false;
                mDonateButtonAry[1].isEnabled = false;
            }
            else
            {
                mDonateButtonAry[1].isEnabled = true;
                // 是否有对应资源捐献
                ulong ownRes = GetSpecialOwnRes();
                uint req = Singleton<RoleGuildScienceData>.Instance.GetResDonateConfigInfo(resDonateCount).ReqRes;
                if (ownRes < req)
                {
                    mDonateButtonAry[0].isEnabled = false;
                }
                else
                {
                    mDonateButtonAry[0].isEnabled = true;
                }

                SetCanUseGoldDonate();
            }
        }

        private void OwnResChanged()
        {
            // Only the resource column is redrawn. Button states stay as the last ShowDonateInfo
            // or DonateSuccess left them.
            if (Singleton<PopupManager>.Instance.IsShow(PopupType.Donate))
            {
                uint count = Singleton<RoleGuildScienceData>.Instance.GetResDonateCount(mResStoreType);
                SetResInfo(count);
            }
        }
    }
}
