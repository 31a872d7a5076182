/*
 * Runs the character creation screen: the player picks a girl or boy portrait, gets a random name
 * built from config surname and given-name lists, may edit it, and submits. Choosing a gender
 * updates the portraits and texts through SetRoleSelectState and rolls a new name. The name input
 * is filtered against the configured symbols and mirrored into mNameLabel, and OnClickCreate
 * length-checks that label before sending the head code and the name. Show also opens the A0101
 * newbie dialog over a grey mask, which a click dismisses after reporting an analytics event.
 */
namespace UILogic
{
    using Config;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UICreateRole : UIBase
    {
        /// <summary>
        /// Surname index from the last roll, kept so that a repeat roll can step forward from it
        /// instead of drawing again.
        /// </summary>
        private int mSurnameIndex;
        /// <summary>
        /// Given-name index from the last roll, stepped the same way as the surname index.
        /// </summary>
        private int mNameIndex;
        /// <summary>
        /// True when the girl portrait is selected; it decides the head code and which name lists
        /// are used.
        /// </summary>
        private bool mIsSelectGirl;
        private const float cChineseNameProbability = 0.3f;
        public UISprite mSelectGirlSprite;
        public UISprite mSelectBoySprite;
        public UILabel mRoleNameLabel;
        public UILabel mRoleDescLabel;
        public UISprite mGirlBigSprite;
        public UISprite mBoyBigSprite;
        public UIButton mCreateButton;
        public UILabel mNameLabel;
        public UISprite mRoleNameSprite;
        public UILabel mTipsLabel;
        public UIInput mNameInput;
        public UIButton mRandomButton;
        public UISprite mGreyBackSprite;
        public UISprite GrayMaskSprite;
        public NewbieGuideDlg A0101Dlg;
        public Transform ClickDlgTF;

        public void CreateRoleSuccess()
        {
            Config.SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.createRoleSuccess);
        }

        public override void Hide()
        {
            this.SetPanelActive(false);
        }

        public override void Init()
        {
            // The screen starts with the boy selected.
            this.SetRoleSelectState(false);
            Adjust.Instance.AdaptiveFullScreenSprite(this.mGreyBackSprite);
            Adjust.Instance.AdaptiveFullScreenSprite(this.GrayMaskSprite);
            // The dialog text comes from the newbie dialog config entry keyed A0101.
            this.A0101Dlg.m_textLabel.text = Common.Singleton<ConfigManager>.Instance.NewbieDlgConfig.GetInfo("A0101").Content;
        }

        public override void RegisterEvent()
        {
        }

        public override void Reset()
        {
        }

        public override void Show()
        {
            this.SetPanelActive(true);
            // Every Show rolls a name from the boy lists.
            this.SetRandomRoleName(false);
            this.GrayMaskSprite.gameObject.SetActive(true);
            this.A0101Dlg.gameObject.SetActive(true);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mSelectGirlSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSelectGirl);
            UIEventListenerEx.Get(this.mSelectBoySprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSelectBoy);
            UIEventListenerEx.Get(this.mCreateButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCreate);
            UIEventListenerEx.Get(this.mNameLabel.gameObject).onSelect = new UIEventListener.BoolDelegate(this.OnSelectRoleName);
            UIEventListenerEx.Get(this.mRandomButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickRandom);
            EventDelegate.Add(this.mNameInput.onChange, new EventDelegate.Callback(this.OnChangeRoleName));
            UIEventListenerEx.Get(this.ClickDlgTF.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickDlgA0101);
        }

        public override void CheckWidgets()
        {
        }

        private void OnChangeRoleName()
        {
            // Removes each configured symbol string from the input in list order; with a symbol
            // "#", for example, "a#b" becomes "ab". The result is written back to the input and
            // mirrored into mNameLabel, which OnClickCreate reads.
            string input = this.mNameInput.value;
            List<Config.SymbolInfo> infoList = Common.Singleton<ConfigManager>.Instance.SymbolConfig.GetInfoList();
            foreach (Config.SymbolInfo info2 in infoList)
            {
                input = input.Replace(info2.symbol, string.Empty);
            }
            this.mNameInput.value = input;
            this.mNameLabel.text = input;
        }

        private void OnClickCreate(GameObject go)
        {
            string str = this.mNameLabel.text;
            Config.SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Config.BaseFormulaInfo info2 = Common.Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo();
            // Checks run in order and stop at the first failure: empty, then shorter than
            // RoleNameMinLength, then longer than RoleNameMaxLength, with both lengths measured by
            // Global.GetStrLength.
            if (str == string.Empty)
            {
                FlyTips.ShowWarming(info.roleNameIsEmpty);
            }
            else if (Global.GetStrLength(str) < info2.RoleNameMinLength)
            {
                FlyTips.ShowWarming(string.Format(info.roleNameLengthNotEnough, info2.RoleNameMinLength));
            }
            else if (Global.GetStrLength(str) > info2.RoleNameMaxLength)
            {
                FlyTips.ShowWarming(string.Format(info.roleNameLengthOverflow, info2.RoleNameMaxLength));
            }
            else
            {
                // Head code sent with the name: 1 for the boy, 2 for the girl.
                uint head = 1;
                if (this.mIsSelectGirl)
                {
                    head = 2;
                }
                Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                Common.Singleton<Network.NetworkClient>.Instance.SendMsgCreateRole(head, str);
            }
        }

        private void OnClickDlgA0101(GameObject go)
        {
            // Reports the A0101 event, then hides the mask and the dialog together.
            Common.Singleton<Common.Upload>.Instance.NewbieEventAnalytics("A0101");
            this.GrayMaskSprite.gameObject.SetActive(false);
            this.A0101Dlg.gameObject.SetActive(false);
        }

        private void OnClickRandom(GameObject go)
        {
            if (this.mIsSelectGirl)
            {
                this.SetRandomRoleName(true);
            }
            else
            {
                this.SetRandomRoleName(false);
            }
        }

        private void OnClickSelectBoy(GameObject go)
        {
            Common.Singleton<Common.SoundManager>.Instance.PlaySelectRoleVoice(true);
            // Selection and name change together, so the new name comes from the chosen gender's
            // lists.
            this.SetRoleSelectState(false);
            this.SetRandomRoleName(false);
        }

        private void OnClickSelectGirl(GameObject go)
        {
            Common.Singleton<Common.SoundManager>.Instance.PlaySelectRoleVoice(false);
            this.SetRoleSelectState(true);
            this.SetRandomRoleName(true);
        }

        private void OnSelectRoleName(GameObject go, bool state)
        {
        }

        private void SetRoleSelectState(bool selectGirl)
        {
            this.mIsSelectGirl = selectGirl;
            // The option that is not chosen is greyed: choosing the girl greys the boy sprite, and
            // the other way round.
            Global.SetSpriteGray(this.mSelectGirlSprite, !selectGirl);
            Global.SetSpriteGray(this.mSelectBoySprite, selectGirl);
            Config.SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Config.IconInfo info2 = Common.Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            if (selectGirl)
            {
                this.mGirlBigSprite.gameObject.SetActive(true);
                this.mBoyBigSprite.gameObject.SetActive(false);
                this.mRoleNameLabel.text = info.RoleGirlName;
                this.mRoleDescLabel.text = info.RoleGirlDesc;
            }
            else
            {
                this.mGirlBigSprite.gameObject.SetActive(false);
                this.mBoyBigSprite.gameObject.SetActive(true);
                this.mRoleNameLabel.text = info.RoleBoyName;
                this.mRoleDescLabel.text = info.RoleBoyDesc;
            }
        }

        private void SetRandomRoleName(bool isGirl)
        {
            // One roll in [0, 1] chooses the list family for both attempts below; rolls up to 0.3
            // use the Chinese lists and the rest use the foreign lists.
            float nameProbability = UnityEngine.Random.Range(0f, 1f);
            string randomName = string.Empty;
            if (isGirl)
            {
                randomName = this.GetGirlRandomName(nameProbability, false);
            }
            else
            {
                randomName = this.GetBoyRandomName(nameProbability, false);
            }
            // If the new name equals the current one, both indices step forward by one instead of
            // drawing again. This gives a different pair unless both lists have a single entry.
            if (this.mNameLabel.text == randomName)
            {
                if (isGirl)
                {
                    randomName = this.GetGirlRandomName(nameProbability, true);
                }
                else
                {
                    randomName = this.GetBoyRandomName(nameProbability, true);
                }
            }
            this.mNameLabel.text = randomName;
            this.mNameInput.value = randomName;
        }

        /// <summary>
        /// With againGet, steps the index by one and wraps past endIndex to 0, so endIndex 4 takes
        /// 4 to 0. Otherwise it draws a fresh index; Unity's integer Random.Range excludes its
        /// upper bound, so passing endIndex + 1 makes 0 through endIndex possible.
        /// </summary>
        private void CalculateSurnameIndex(bool againGet, int endIndex)
        {
            if (againGet)
            {
                if (this.mSurnameIndex == endIndex)
                {
                    this.mSurnameIndex = 0;
                }
                else
                {
                    this.mSurnameIndex++;
                }
            }
            else
            {
                this.mSurnameIndex = UnityEngine.Random.Range(0, endIndex + 1);
            }
        }

        /// <summary>
        /// Same rule as CalculateSurnameIndex, applied to the given-name index.
        /// </summary>
        private void CalculateNameIndex(bool againGet, int endIndex)
        {
            if (againGet)
            {
                if (this.mNameIndex == endIndex)
                {
                    this.mNameIndex = 0;
                }
                else
                {
                    this.mNameIndex++;
                }
            }
            else
            {
                this.mNameIndex = UnityEngine.Random.Range(0, endIndex + 1);
            }
        }

        /// <summary>
        /// Joins the surname and the given name with no separator. Each list must be non-empty: for
        /// an empty list endIndex is -1, the draw returns 0, and the index lookup throws.
        /// </summary>
        private string GetGirlRandomName(float nameProbability, bool againGet = false)
        {
            // Rolls at or below 0.3 pick the Chinese surname and girl-name lists.
            if (nameProbability <= 0.3f)
            {
                List<ChineseSurnameInfo> infoList = Common.Singleton<ConfigManager>.Instance.ChineseSurnameConfig.GetInfoList();
                this.CalculateSurnameIndex(againGet, infoList.Count - 1);
                List<ChineseGirlNameInfo> list2 = Common.Singleton<ConfigManager>.Instance.ChineseGirlNameConfig.GetInfoList();
                this.CalculateNameIndex(againGet, list2.Count - 1);
                return (infoList[this.mSurnameIndex].Surname + list2[this.mNameIndex].Name);
            }
            List<ForeignSurnameInfo> list3 = Common.Singleton<ConfigManager>.Instance.ForeignSurnameConfig.GetInfoList();
            this.CalculateSurnameIndex(againGet, list3.Count - 1);
            List<ForeignGirlNameInfo> list4 = Common.Singleton<ConfigManager>.Instance.ForeignGirlNameConfig.GetInfoList();
            this.CalculateNameIndex(againGet, list4.Count - 1);
            return (list3[this.mSurnameIndex].Surname + list4[this.mNameIndex].Name);
        }

        /// <summary>
        /// Same as GetGirlRandomName, but using the boy given-name lists.
        /// </summary>
        private string GetBoyRandomName(float nameProbability, bool againGet = false)
        {
            if (nameProbability <= 0.3f)
            {
                List<ChineseSurnameInfo> infoList = Common.Singleton<ConfigManager>.Instance.ChineseSurnameConfig.GetInfoList();
                this.CalculateSurnameIndex(againGet, infoList.Count - 1);
                List<ChineseBoyNameInfo> list2 = Common.Singleton<ConfigManager>.Instance.ChineseBoyNameConfig.GetInfoList();
                this.CalculateNameIndex(againGet, list2.Count - 1);
                return (infoList[this.mSurnameIndex].Surname + list2[this.mNameIndex].Name);
            }
            List<ForeignSurnameInfo> list3 = Common.Singleton<ConfigManager>.Instance.ForeignSurnameConfig.GetInfoList();
            this.CalculateSurnameIndex(againGet, list3.Count - 1);
            List<ForeignBoyNameInfo> list4 = Common.Singleton<ConfigManager>.Instance.ForeignBoyNameConfig.GetInfoList();
            this.CalculateNameIndex(againGet, list4.Count - 1);
            return (list3[this.mSurnameIndex].Surname + list4[this.mNameIndex].Name);
        }
    }
}
