/*
 * Shows one skill entry with its icon, level label, short description, a tips button and an
 * upgrade button. FillData stores the skill ID and level, then refreshes the labels and the button
 * state from the skill config. SkillUp and ResetSkill change the level and refresh only the
 * labels. The upgrade button sends a skill-up request for mID. The tips button builds text listing
 * the player level and skill book count required to upgrade, read from config and the player's
 * current data.
 */
using UnityEngine;
using Data;

namespace UILogic
{
    public class UISkillItem : UIItemBase
    {
        public GameObject NewbieHighlightUpgrade;
        public GameObject NewbieClickUpgrade;
        public UISprite mSprite;
        public UILabel mLvlLabel;
        public UILabel mDescLabel;
        public UIButton mTipsButton;
        public UIButtonEx mUpgradeButton;

        uint mID;
        public uint ID
        {
            get { return mID; }
        }

        uint mLvl;
        public uint Lvl
        {
            get { return mLvl; }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(mUpgradeButton.gameObject).onClick = OnClickUpgrade;
        }

        public override void Reset()
        {
        }

        private void OnClickTips(GameObject go)
        {
            PopupManager.Instance.TipsPopup.ShowTips(GetSkillTips());
        }

        private void OnClickUpgrade(GameObject go)
        {
            Network.NetworkClient.Instance.SendMsgSkillUp(mID);
        }

        private string GetSkillTips()
        {
            Config.SkillInfo skillInfo = Config.ConfigManager.Instance.SkillConfig.GetInfo(mID);
            // The header always shows the name, level and full description; the max-level notice
            // or the requirement part is appended after it.
            string tempStr = string.Format("{0}Lv.{1}\n{2}", skillInfo.Name, mLvl, skillInfo.desc);
            string tips = string.Empty;
            if (IsMaxLvl())
            {
                Config.SingleInfo singleInfo = Config.ConfigManager.Instance.SingleConfig.GetInfo();
                tips = "\n\n" + singleInfo.SkillReachMaxLvl;
            }
            else
            {
                // Requirements are looked up by the current level in mLvl.
                Config.SkillUpReqInfo reqInfo = Config.ConfigManager.Instance.SkillUpReqConfig.GetInfo(mLvl);
                uint reqPlayerLvl = reqInfo.ReqPlayerLevel;
                uint reqCount = reqInfo.ReqCount;
                uint bookID = Config.ConfigManager.Instance.BaseFormulaConfig.GetInfo().SkillBookID;
                string bookName = Config.ConfigManager.Instance.ItemConfig.GetInfo(bookID).Name;
                uint count = Data.RoleItemData.Instance.GetCount(bookID);
                // These are NGUI color codes: an unmet requirement shows in red ([ff0000]), a met
                // one in white ([ffffff]).
                string levelDataColor = "[ffffff]";
                if (RoleBaseData.Instance.Level < reqPlayerLvl)
                {
                    levelDataColor = "[ff0000]";
                }
                string countDataColor = "[ffffff]";
                if (count < reqCount)
                {
                    countDataColor = "[ff0000]";
                }

                Config.SingleInfo singleInfo = Config.ConfigManager.Instance.SingleConfig.GetInfo();
                // The skillTips format receives the level color, required player level, count
                // color, book name and required count as arguments 0 to 4.
                tips = string.Format(singleInfo.skillTips, levelDataColor, reqPlayerLvl, countDataColor, bookName, reqCount);
            }

            return tempStr + tips;
        }

        private bool IsMaxLvl()
        {
            Config.SkillInfo skillInfo = Config.ConfigManager.Instance.SkillConfig.GetInfo(mID);
            // A level at or above the skill's LvLimit counts as maxed.
            if (mLvl >= skillInfo.LvLimit)
            {
                return true;
            }

            return false;
        }

        public void SetUpgradeButtonState()
        {
            uint bookID = Config.ConfigManager.Instance.BaseFormulaConfig.GetInfo().SkillBookID;
            uint count = Data.RoleItemData.Instance.GetCount(bookID);
            if (IsMaxLvl())
            {
                mUpgradeButton.isEnabled = false;
                return;
            }

            Config.SkillUpReqInfo reqInfo = Config.ConfigManager.Instance.SkillUpReqConfig.GetInfo(mLvl);
            uint reqPlayerLvl = reqInfo.ReqPlayerLevel;
            uint reqCount = reqInfo.ReqCount;
            // The button is enabled only when the skill is below its limit, the player level meets
            // the requirement and enough skill books are held. For example, with 3 books required,
            // holding 2 disables it.
            if (RoleBaseData.Instance.Level < reqPlayerLvl || count < reqCount)
            {
                mUpgradeButton.isEnabled = false;
                return;
            }

            mUpgradeButton.isEnabled = true;
        }

        public void FillData(SkillData data)
        {
            mID = data.ID;
            mLvl = data.Level;

            Config.SkillInfo skillInfo = Config.ConfigManager.Instance.SkillConfig.GetInfo(mID);
            mSprite.spriteName = skillInfo.icon;

            SetSkillInfo();
            SetUpgradeButtonState();
        }

        /// <summary>
        /// Only the labels change; the upgrade button keeps its state until SetUpgradeButtonState
        /// runs again.
        /// </summary>
        public void SkillUp(uint lvl)
        {
            mLvl = lvl;
            SetSkillInfo();
        }

        private void SetSkillInfo()
        {
            Config.SkillInfo skillInfo = Config.ConfigManager.Instance.SkillConfig.GetInfo(mID);
            mLvlLabel.text = string.Format("{0}Lv.{1}", skillInfo.Name, mLvl);
            string replaceStr = string.Format("+{0}%", mLvl);
            // The "s%" marker in the short description becomes the level as a percentage bonus,
            // e.g. level 3 gives "+3%".
            mDescLabel.text = skillInfo.shortDesc.Replace("s%", replaceStr);
        }

        public void ResetSkill()
        {
            // Like SkillUp, this refreshes the labels only and leaves the upgrade button as it
            // was.
            mLvl = 0;
            SetSkillInfo();
        }

        public void SetUpButtonDragEnabled(bool enabled)
        {
            UILogic.Global.SetWidgetDragEnabled(mUpgradeButton.transform, enabled);
        }
    }

}
