/*
 * Fills one card in the guild science list: either the guild-level entry (science id 0) or a
 * single science. The card shows a name, icon, description, experience bar, lock state and five
 * resource-donation slots. FillData is the entry point; it stores the science id and then runs the
 * setters in a fixed order, so that ReAssignDonateInfo fills mDonateInfoList before SetDonateInfo
 * and SetIsSatisfySprite read it by slot index. Slots 0 to 4 are Amethyst, Iron, HeavyOil, Nickel
 * and DU in the owned-resource labels and the satisfy checks. ChangeDonateCount and ChangeOwnRes
 * redo only the donation or owned-resource parts.
 */
using Common;
using Config;
using Data;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    public class UIGuildScienceItem : AutoCenterItem<UIGuildScienceItem>
    {
        private const int cCount = 5;
        public UISprite mIconSprite;
        public UILabel mNameLabel;
        public UILabel mDescLabel;
        public UILabel mLockTipsLabel;
        public UILabel mExpLabel;
        public UISlider mExpSlider;
        public UILabel[] mReqResLabelAry;
        public UISprite[] mResIsEnoughSpriteAry;
        public UILabel[] mOwnResLabelAry;
        public UILabel[] mAddScienceLabelAry;
        public UILabel[] mAddDonationLabelAry;
        public UIButtonEx[] mDonateButtonAry;
        /// <summary>
        /// Science shown by this card; 0 selects the guild-level entry. It is set only in FillData
        /// and read by the science setters and the donate click.
        /// </summary>
        uint mScienceID;
        /// <summary>
        /// One donation config entry per slot. It is built on the first ReAssignDonateInfo call and
        /// overwritten in place after that, so its length stays at the count first seen.
        /// </summary>
        List<LegionResDonateInfo> mDonateInfoList = new List<LegionResDonateInfo>();

        /// <summary>
        /// Stores the scroll view and padding for the auto-center base before running the widget,
        /// init, event and reset steps; Reset leaves the card hidden until FillData activates it.
        /// </summary>
        public override void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
        {
            mScrollView = scrollView;
            mTablePaddingY = tablePaddingY;
            CheckWidgets();
            Init();
            BindingEvent();
            Reset();
        }

        /// <summary>
        /// The base class gets the sibling cards and the full refresh from the guild science UI
        /// held by UIManager.
        /// </summary>
        protected override List<UIGuildScienceItem> GetAllItemList()
        {
            return Singleton<UIManager>.Instance.GuildScienceUI.GetScienceItemList();
        }

        protected  override void RefreshAllItem()
        {
            Singleton<UIManager>.Instance.GuildScienceUI.RefreshAllItem();
        }

        public override void CheckWidgets()
        {
            foreach (UILabel o in mReqResLabelAry)
            {

            }
            foreach (UISprite o in mResIsEnoughSpriteAry)
            {
            }
            foreach (UILabel o in mOwnResLabelAry)
            {
            }
            foreach (UILabel o in mAddScienceLabelAry)
            {
            }
            foreach (UILabel o in mAddDonationLabelAry)
            {
            }
            foreach (UIButton o in mDonateButtonAry)
            {
            }
        }

        public override void Init()
        {
            
        }

        public override void BindingEvent()
        {
            foreach (UIButton o in mDonateButtonAry)
            {
                // Every donate button shares one handler, which tells the buttons apart by
                // GameObject name.
                UIEventListenerEx.Get(o.gameObject).onClick = OnClickDonate;
            }
        }

        public override void Reset()
        {
            Common.BitUnity.SetActiveSelf(gameObject, false);
        }

        /// <summary>
        /// Maps the clicked button's name to a fixed numeric id and opens the donate popup with
        /// that id and the current science id; a name not in the list only logs an error.
        /// </summary>
        void OnClickDonate(GameObject go)
        {
            switch (go.name)
            {
                case "DonateAmethystButton":
                    Singleton<PopupManager>.Instance.DonatePopup.ShowDonateInfo(2u, mScienceID);
                    break;
                case "DonateIronButton":
                    Singleton<PopupManager>.Instance.DonatePopup.ShowDonateInfo(3u, mScienceID);
                    break;
                case "DonateHeavyOilButton":
                    Singleton<PopupManager>.Instance.DonatePopup.ShowDonateInfo(4u, mScienceID);
                    break;
                case "DonateNickelButton":
                    Singleton<PopupManager>.Instance.DonatePopup.ShowDonateInfo(5u, mScienceID);
                    break;
                case "DonateDUButton":
                    Singleton<PopupManager>.Instance.DonatePopup.ShowDonateInfo(6u, mScienceID);
                    break;
                default:
                    Output.Error(string.Format("UIGuildScienceItem.OnClickDonate(), go.name={0} is error", go.name));
                    break;
            }
        }

        /// <summary>
        /// Shows the card and fills it for scienceID. The id must be stored before anything else,
        /// since the science setters below read mScienceID.
        /// </summary>
        public void FillData(uint scienceID)
        {
            Common.BitUnity.SetActiveSelf(gameObject, true);
            mScienceID = scienceID;
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // Id 0 takes the guild-level branch: the name comes from the army level and the
            // experience from the guild summary. No lock tip text is set, because SetIsOpen hides
            // the lock label for this id.
            if(mScienceID == 0u)
            {
                SetGuildLvlInfo();
                SetGuildExpProgress();
                string atlasName = Singleton<ConfigManager>.Instance.BuildingLandParcelConfig.GetInfo(14u).Icon;
                // The icon string from config is used both to find the atlas and as the sprite
                // name inside it; the science branch does the same with its own icon.
                mIconSprite.atlas = AllAtlas.Instance.GetAtlas(atlasName);
                mIconSprite.spriteName = atlasName;
                mDescLabel.text = singleInfo.GuildLvlScienceDesc;
            }
            else
            {
                SetScienceLvlInfo();
                SetScienceExpProgress();
                LegionScienceInfo legionScienceInfo = Singleton<ConfigManager>.Instance.LegionScienceConfig.GetInfo(mScienceID);
                mIconSprite.atlas = AllAtlas.Instance.GetAtlas(legionScienceInfo.Icon);
                mIconSprite.spriteName = legionScienceInfo.Icon;
                mDescLabel.text = legionScienceInfo.Desc;
                // The unlock tip format receives the science's required level as its only
                // argument.
                mLockTipsLabel.text = string.Format(singleInfo.GuildUnlockTips, legionScienceInfo.ReqLevel);
            }

            SetIsOpen();
            ReAssignDonateInfo();
            SetDonateInfo();
            SetOwnResInfo();
            SetIsSatisfySprite();
        }

        void SetDonateButtonEnabled(bool flag)
        {
            foreach (UIButton donateButton in mDonateButtonAry)
            {
                donateButton.isEnabled = flag;
            }
        }

        /// <summary>
        /// A science is open when the army level reaches its configured ReqLevel; id 0 is always
        /// open. For example, ReqLevel 5 with ArmyLvl 4 shows the lock tip, hides the experience
        /// bar and disables every donate button, while ArmyLvl 5 does the reverse.
        /// </summary>
        public void SetIsOpen()
        {
            bool isOpen = false;
            if(mScienceID == 0u)
            {
                isOpen = true;
            }
            else
            {
                uint scienceOpenLvl = Singleton<ConfigManager>.Instance.LegionScienceConfig.GetInfo(mScienceID).ReqLevel;
                isOpen = Singleton<RoleBaseData>.Instance.ArmyLvl >= scienceOpenLvl;
            }
            mLockTipsLabel.gameObject.SetActive(!isOpen);
            mExpSlider.gameObject.SetActive(isOpen);
            SetDonateButtonEnabled(isOpen);
        }

        public void SetGuildLvlInfo()
        {
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mNameLabel.text = string.Format(singleInfo.LvlStr, Singleton<RoleBaseData>.Instance.ArmyLvl);
        }

        /// <summary>
        /// Does nothing for id 0; the name format gets the science name and the level held in the
        /// role's science data.
        /// </summary>
        public void SetScienceLvlInfo()
        {
            if(mScienceID != 0u)
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                LegionScienceInfo legionScienceInfo = Singleton<ConfigManager>.Instance.LegionScienceConfig.GetInfo(mScienceID);
                GuildScienceData scienceData = Singleton<RoleGuildScienceData>.Instance.GetScienceData(mScienceID);
                mNameLabel.text = string.Format(singleInfo.GuildScienceName, legionScienceInfo.Name, scienceData.Lvl);
            }
        }

        /// <summary>
        /// Each value of the role's donate-count dictionary picks one config entry, in the
        /// dictionary's enumeration order. The first call appends, and later calls overwrite by
        /// position. The dictionary must therefore keep its entry count, and its order must match
        /// slots 0 to 4 as used by the labels and resource checks.
        /// </summary>
        void ReAssignDonateInfo()
        {
            Dictionary<uint, uint> donateCountDic = Singleton<RoleGuildScienceData>.Instance.GetDonateCountDic();
            if(mDonateInfoList.Count <= 0)
            {
                foreach(uint donateCount in donateCountDic.Values)
                {
                    mDonateInfoList.Add(Singleton<RoleGuildScienceData>.Instance.GetResDonateConfigInfo(donateCount));
                }
            }
            else
            {
                int i = 0;
                foreach (uint donateCount in donateCountDic.Values)
                {
                    mDonateInfoList[i++] = Singleton<RoleGuildScienceData>.Instance.GetResDonateConfigInfo(donateCount);
                }
            }
        }

        /// <summary>
        /// Loops over the required-resource labels, so the science and donation label arrays and
        /// mDonateInfoList need at least as many entries as mReqResLabelAry.
        /// </summary>
        void SetDonateInfo()
        {
            for(int i = 0; i < mReqResLabelAry.Length; ++i)
            {
                mReqResLabelAry[i].text = mDonateInfoList[i].ReqRes.ResToUpString();
                // Gains are shown with a leading plus, for example an Exp of 20 displays as +20.
                mAddScienceLabelAry[i].text = string.Format("+{0}", mDonateInfoList[i].Exp);
                mAddDonationLabelAry[i].text = string.Format("+{0}", mDonateInfoList[i].Contribution);
            }
        }

        void SetOwnResInfo()
        {
            // The slot order here must match the order used in SetIsSatisfySprite and in
            // mDonateInfoList.
            mOwnResLabelAry[0].text = Singleton<RoleResData>.Instance.ResData.Amethyst.ResToDownString();
            mOwnResLabelAry[1].text = Singleton<RoleResData>.Instance.ResData.Iron.ResToDownString();
            mOwnResLabelAry[2].text = Singleton<RoleResData>.Instance.ResData.HeavyOil.ResToDownString();
            mOwnResLabelAry[3].text = Singleton<RoleResData>.Instance.ResData.Nickel.ResToDownString();
            mOwnResLabelAry[4].text = Singleton<RoleResData>.Instance.ResData.DU.ResToDownString();
        }

        /// <summary>
        /// Each slot starts as a hook and turns into a fork when the owned amount is below that
        /// slot's required resources; both sprites come from the atlas named Hook. For example,
        /// owning 800 Iron against a requirement of 1000 shows a fork in slot 1.
        /// </summary>
        void SetIsSatisfySprite()
        {
            mResIsEnoughSpriteAry[0].atlas = AllAtlas.Instance.GetAtlas("Hook");
            mResIsEnoughSpriteAry[0].spriteName = "Hook";
            if (Singleton<RoleResData>.Instance.ResData.Amethyst < mDonateInfoList[0].ReqRes)
            {
                mResIsEnoughSpriteAry[0].spriteName = "Fork";
            }

            mResIsEnoughSpriteAry[1].atlas = AllAtlas.Instance.GetAtlas("Hook");
            mResIsEnoughSpriteAry[1].spriteName = "Hook";
            if (Singleton<RoleResData>.Instance.ResData.Iron < mDonateInfoList[1].ReqRes)
            {
                mResIsEnoughSpriteAry[1].spriteName = "Fork";
            }

            mResIsEnoughSpriteAry[2].atlas = AllAtlas.Instance.GetAtlas("Hook");
            mResIsEnoughSpriteAry[2].spriteName = "Hook";
            if (Singleton<RoleResData>.Instance.ResData.HeavyOil < mDonateInfoList[2].ReqRes)
            {
                mResIsEnoughSpriteAry[2].spriteName = "Fork";
            }

            mResIsEnoughSpriteAry[3].atlas = AllAtlas.Instance.GetAtlas("Hook");
            mResIsEnoughSpriteAry[3].spriteName = "Hook";
            if (Singleton<RoleResData>.Instance.ResData.Nickel < mDonateInfoList[3].ReqRes)
            {
                mResIsEnoughSpriteAry[3].spriteName = "Fork";
            }

            mResIsEnoughSpriteAry[4].atlas = AllAtlas.Instance.GetAtlas("Hook");
            mResIsEnoughSpriteAry[4].spriteName = "Hook";
            if (Singleton<RoleResData>.Instance.ResData.DU < mDonateInfoList[4].ReqRes)
            {
                mResIsEnoughSpriteAry[4].spriteName = "Fork";
            }
        }

        /// <summary>
        /// A maxExp of -1 marks the top level: the label shows the configured full-level text and
        /// the bar is filled. Otherwise the label reads current/max, for example 30/120, and the
        /// bar value comes from ValueToPercent.
        /// </summary>
        void SetExpProgress(uint curExp, int maxExp)
        {
            if(maxExp == -1)
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                mExpLabel.text = singleInfo.AlreadyFullLvlStr;
                mExpSlider.value = 1;
            }
            else
            {
                mExpLabel.text = string.Format("{0}/{1}", curExp, maxExp);
                mExpSlider.value = curExp.ValueToPercent((uint)maxExp);
            }
        }

        public void SetGuildExpProgress()
        {
            uint curExp = Singleton<RoleGuildData>.Instance.SummaryData.Exp;
            // The required experience is looked up in the legion level config keyed by the army
            // level, so a ReqExp of -1 there lands in the full-level branch of SetExpProgress.
            int maxExp = Singleton<ConfigManager>.Instance.LegionLevelConfig.GetInfo(Singleton<RoleBaseData>.Instance.ArmyLvl).ReqExp;
            SetExpProgress(curExp, maxExp);
        }

        public void SetScienceExpProgress()
        {
            if(mScienceID != 0u)
            {
                GuildScienceData scienceData = Singleton<RoleGuildScienceData>.Instance.GetScienceData(mScienceID);
                uint curExp = scienceData.Exp;
                int maxExp = 0;
                LegionScienceInfo legionScienceInfo = Singleton<ConfigManager>.Instance.LegionScienceConfig.GetInfo(mScienceID);
                LegionScienceLevelInfo legionScienceLvlInfo = Singleton<ConfigManager>.Instance.LegionScienceLvlConfig.GetInfo(scienceData.Lvl);
                // The science's ExpType chooses which of the three required-experience columns of
                // its current level applies. Any other ExpType leaves maxExp at 0, which still
                // takes the current/max branch.
                switch(legionScienceInfo.ExpType)
                {
                case 1:
                        maxExp = (int)legionScienceLvlInfo.ReqExp1;
                        break;
                case 2:
                        maxExp = (int)legionScienceLvlInfo.ReqExp2;
                        break;
                case 3:
                        maxExp = (int)legionScienceLvlInfo.ReqExp3;
                        break;
                }
                SetExpProgress(curExp, maxExp);
            }
        }

        /// <summary>
        /// Refreshes only the donation side after the role's donate counts change; the
        /// owned-resource labels are left as they are.
        /// </summary>
        public void ChangeDonateCount()
        {
            ReAssignDonateInfo();
            SetDonateInfo();
            SetIsSatisfySprite();
        }

        /// <summary>
        /// Refreshes the owned amounts and the hook or fork marks after the role's resources
        /// change, reusing the current mDonateInfoList.
        /// </summary>
        public void ChangeOwnRes()
        {
            SetOwnResInfo();
            SetIsSatisfySprite();
        }
    }
}
