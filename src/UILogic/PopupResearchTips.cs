/*
 * Fills a popup that lists what a science upgrade requires against what the player owns. Init
 * pairs seven widget rows, in a fixed order, with three slot positions captured from the layout.
 * ShowResearchTips builds seven data entries in the same order from config and player data, writes
 * each row's name, counts and tick or cross sprite, and packs the visible resource rows into the
 * slots. When either level requirement is not positive, it shows only a full-level label instead.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// Holds one requirement row's values: the display name, the required amount, and the amount or
    /// level the player has.
    /// </summary>
    public class ScienceTipsData
    {
        public string reqName;
        public ulong reqCount;
        public ulong ownCount;
    }

    /// <summary>
    /// Holds the widgets of one row. groundSprite is null for the two level rows, and
    /// ShowResearchTips uses that null to tell level rows from resource rows.
    /// </summary>
    public class ScienceTipsWidgets
    {
        public UISprite groundSprite;
        public UILabel nameLabel;
        public UILabel reqCountLabel;
        public UISprite isEnoughSprite;
        public UILabel ownCountLabel;
    }

    public class PopupResearchTips : PopupBase
    {
        public UISprite mCenterGroundSprite;
        public UILabel mFullLvlTipsLabel;

        public UISprite mAmethystGroundSprite;
        public UISprite mIronGroundSprite;
        public UISprite mHeavyOilGroundSprite;
        public UISprite mNickelGroundSprite;
        public UISprite mDUGroundSprite;

        public UILabel mScienceCenterNameLabel;
        public UILabel mPrestigeNameLabel;
        public UILabel mAmethystNameLabel;
        public UILabel mIronNameLabel;
        public UILabel mHeavyOilNameLabel;
        public UILabel mNickelNameLabel;
        public UILabel mDUNameLabel;

        public UILabel mReqScienceCenterLvlLabel;
        public UILabel mReqPrestigeLvlLabel;
        public UILabel mReqAmethystLabel;
        public UILabel mReqIronLabel;
        public UILabel mReqHeavyOilLabel;
        public UILabel mReqNickelLabel;
        public UILabel mReqDULabel;

        public UISprite mScienceCenterLvlIsEnoughSprite;
        public UISprite mPrestigeLvlIsEnoughSprite;
        public UISprite mAmethystIsEnoughSprite;
        public UISprite mIronIsEnoughSprite;
        public UISprite mHeavyOilIsEnoughSprite;
        public UISprite mNickelIsEnoughSprite;
        public UISprite mDUIsEnoughSprite;

        public UILabel mOwnScienceCenterLvlLabel;
        public UILabel mOwnPrestigeLvlLabel;
        public UILabel mOwnAmethystLabel;
        public UILabel mOwnIronLabel;
        public UILabel mOwnHeavyOilLabel;
        public UILabel mOwnNickelLabel;
        public UILabel mOwnDULabel;

        public UISprite mScienceSprite;
        public UILabel mScienceDescLabel;

        /// <summary>
        /// These are the layout positions of the first three resource rows as placed before any
        /// call moves them; they become the slots that visible resource rows are packed into.
        /// </summary>
        private Vector3 mGroundPos1 = Vector3.zero;
        private Vector3 mGroundPos2 = Vector3.zero;
        private Vector3 mGroundPos3 = Vector3.zero;
        private List<Vector3> mGroundPosList = new List<Vector3>();

        /// <summary>
        /// Holds seven rows in this order: science center, prestige, amethyst, iron, heavy oil,
        /// nickel, DU. ShowResearchTips indexes its data list by the same positions.
        /// </summary>
        private List<ScienceTipsWidgets> mTipsWidgetsList = new List<ScienceTipsWidgets>();

        public override void CheckWidgets()
        {
        
        }

        /// <summary>
        /// Must run before ShowResearchTips, which reads both lists. Both init methods append
        /// without clearing, so a second call would double the lists and the row loop would index
        /// past the seven data entries.
        /// </summary>
        public override void Init()
        {
            InitGroundPosList();
            InitTipsWidgetsList();
        }

        public override void BindingEvent()
        {
            // mFullScreenSprite and OnClickFullScreen are inherited from PopupBase; a click on
            // that sprite is routed to OnClickFullScreen.
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickFullScreen;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        private void InitGroundPosList()
        {
            // These positions are read here, before ShowResearchTips repositions these sprites, so
            // the slots keep the original layout.
            mGroundPos1 = mAmethystGroundSprite.transform.localPosition;
            mGroundPos2 = mIronGroundSprite.transform.localPosition;
            mGroundPos3 = mHeavyOilGroundSprite.transform.localPosition;
            mGroundPosList.Add(mGroundPos1);
            mGroundPosList.Add(mGroundPos2);
            mGroundPosList.Add(mGroundPos3);
        }

        private void InitTipsWidgetsList()
        {
            // The first two rows get a null ground sprite, which marks them as level rows shown
            // with an Lv prefix.
            mTipsWidgetsList.Add(CreateTipsWidgets(null, mScienceCenterNameLabel, mReqScienceCenterLvlLabel, mScienceCenterLvlIsEnoughSprite, mOwnScienceCenterLvlLabel));
            mTipsWidgetsList.Add(CreateTipsWidgets(null, mPrestigeNameLabel, mReqPrestigeLvlLabel, mPrestigeLvlIsEnoughSprite, mOwnPrestigeLvlLabel));
            mTipsWidgetsList.Add(CreateTipsWidgets(mAmethystGroundSprite, mAmethystNameLabel, mReqAmethystLabel, mAmethystIsEnoughSprite, mOwnAmethystLabel));
            mTipsWidgetsList.Add(CreateTipsWidgets(mIronGroundSprite, mIronNameLabel, mReqIronLabel, mIronIsEnoughSprite, mOwnIronLabel));
            mTipsWidgetsList.Add(CreateTipsWidgets(mHeavyOilGroundSprite, mHeavyOilNameLabel, mReqHeavyOilLabel, mHeavyOilIsEnoughSprite, mOwnHeavyOilLabel));
            mTipsWidgetsList.Add(CreateTipsWidgets(mNickelGroundSprite, mNickelNameLabel, mReqNickelLabel, mNickelIsEnoughSprite, mOwnNickelLabel));
            mTipsWidgetsList.Add(CreateTipsWidgets(mDUGroundSprite, mDUNameLabel, mReqDULabel, mDUIsEnoughSprite, mOwnDULabel));
        }

        private ScienceTipsWidgets CreateTipsWidgets(UISprite groundSprite, UILabel nameLabel, UILabel reqCountLabel, UISprite isEnoughSprite, UILabel ownCountLabel)
        {
            ScienceTipsWidgets tipsWidgets = new ScienceTipsWidgets();
            tipsWidgets.groundSprite = groundSprite;
            tipsWidgets.nameLabel = nameLabel;
            tipsWidgets.reqCountLabel = reqCountLabel;
            tipsWidgets.isEnoughSprite = isEnoughSprite;
            tipsWidgets.ownCountLabel = ownCountLabel;
            return tipsWidgets;
        }

        private ScienceTipsData CreateTipsData(string reqName, ulong reqCount, ulong ownCount)
        {
            ScienceTipsData tipsData = new ScienceTipsData();
            tipsData.reqName = reqName;
            tipsData.reqCount = reqCount;
            tipsData.ownCount = ownCount;
            return tipsData;
        }

        public void ShowResearchTips(Config.ScienceUpReqInfo scienceUpReqInfo)
        {
            // The icon name picks both the atlas and the sprite inside it.
            var sInfo = Common.Singleton<Config.ConfigManager>.Instance.ScienceConfig.GetInfo(scienceUpReqInfo.ScienceType);
            mScienceSprite.atlas = AllAtlas.Instance.GetAtlas(sInfo.icon);
            mScienceSprite.spriteName = sInfo.icon;
            mScienceDescLabel.text = sInfo.desc;

            if (scienceUpReqInfo.ReqScienceCenterLevel <= 0 || scienceUpReqInfo.ReqPrestige <= 0)
            {
                // This early return shows the popup itself before leaving the method.
                mCenterGroundSprite.gameObject.SetActive(false);
                mFullLvlTipsLabel.gameObject.SetActive(true);
                Show();
                return;
            }
            else
            {
                mCenterGroundSprite.gameObject.SetActive(true);
                mFullLvlTipsLabel.gameObject.SetActive(false);
                var rNameInfo = Common.Singleton<Config.ConfigManager>.Instance.ScienceReqNameConfig.GetInfo();
                // Each entry's order must match mTipsWidgetsList. The owned value comes from the
                // building level, the prestige level or the resource stock.
                List<ScienceTipsData> tipsDataList = new List<ScienceTipsData>();
                uint scienceCenterLvl = Common.Singleton<Data.RoleBuildsData>.Instance.GetBuildLvl(Data.EBuildingIndex.ScienceCenter);
                tipsDataList.Add(CreateTipsData(rNameInfo.science,          scienceUpReqInfo.ReqScienceCenterLevel,     scienceCenterLvl));
                tipsDataList.Add(CreateTipsData(rNameInfo.prestige,         scienceUpReqInfo.ReqPrestige,               Common.Singleton<Data.RoleBaseData>.Instance.PrestigeLvl));
                tipsDataList.Add(CreateTipsData(rNameInfo.amethyst,         scienceUpReqInfo.ReqCrys,                   Common.Singleton<Data.RoleResData>.Instance.ResData.Amethyst));
                tipsDataList.Add(CreateTipsData(rNameInfo.iron,             scienceUpReqInfo.ReqIron,                   Common.Singleton<Data.RoleResData>.Instance.ResData.Iron));
                tipsDataList.Add(CreateTipsData(rNameInfo.heavyOil,         scienceUpReqInfo.ReqOil,                    Common.Singleton<Data.RoleResData>.Instance.ResData.HeavyOil));
                tipsDataList.Add(CreateTipsData(rNameInfo.nickel,           scienceUpReqInfo.ReqLead,                   Common.Singleton<Data.RoleResData>.Instance.ResData.Nickel));
                tipsDataList.Add(CreateTipsData(rNameInfo.du,               scienceUpReqInfo.ReqTi,                     Common.Singleton<Data.RoleResData>.Instance.ResData.DU));


                // Tracks the next free slot in mGroundPosList. Only resource rows that are shown
                // advance it, and with three slots, at most three resource requirements may be
                // nonzero in one call.
                int posIndex = 0;

                for (int i = 0; i < mTipsWidgetsList.Count; i++)
                {
                    var tipsWidgets = mTipsWidgetsList[i];
                    var tipsData = tipsDataList[i];

                    tipsWidgets.nameLabel.text = tipsData.reqName;

                    // Fork is shown only when the requirement exceeds what is owned, so equal
                    // amounts count as met: owning 500 against a requirement of 500 shows Hook.
                    if (tipsData.reqCount > tipsData.ownCount)
                    {
                        tipsWidgets.isEnoughSprite.spriteName = "Fork";
                    }
                    else
                    {
                        tipsWidgets.isEnoughSprite.spriteName = "Hook";
                    }

                    if (tipsWidgets.groundSprite != null)
                    {
                        tipsWidgets.reqCountLabel.text = Global.ResToUpString(tipsData.reqCount);
                        tipsWidgets.ownCountLabel.text = Global.ResToDownString(tipsData.ownCount);
                        // Convert.ToBoolean on a ulong is true for any nonzero value, so a
                        // resource with a zero requirement hides its whole row and takes no slot.
                        // Example: amethyst 0, iron 500, heavy oil 0, nickel 200, DU 0 puts iron
                        // in slot 0 and nickel in slot 1, with the other three rows hidden.
                        bool isShow = System.Convert.ToBoolean(tipsData.reqCount);
                        tipsWidgets.groundSprite.gameObject.SetActive(isShow);
                        if (isShow)
                        {
                            tipsWidgets.groundSprite.transform.localPosition = mGroundPosList[posIndex];
                            posIndex++;
                        }
                    }
                    else
                    {
                        // Level rows are never hidden here and print raw numbers, for example Lv5
                        // against Lv3.
                        tipsWidgets.reqCountLabel.text = "Lv" + tipsData.reqCount;
                        tipsWidgets.ownCountLabel.text = "Lv" + tipsData.ownCount;
                    }
                }
            }

            // Reached only from the second branch, since the first returns after its own Show.
            Show();
        }
    }
}
