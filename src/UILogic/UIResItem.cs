/*
 * Drives one tile in the resource building area. FillData or SetBuildData puts the tile in the
 * locked, unbuilt or built state, which sets the ground sprite, the visible markers and what a
 * click does. A locked tile shows a tip, an unbuilt tile registers itself with ResBuildAreaUI and
 * opens BuildResUI, and a built tile opens ResBuildingUI for its config ID and slot. Upgrading
 * tiles run the same two-stage countdown as the detail panel, driving only the progress slider.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIResItem : UIItemBase
    {
        public GameObject NewbieHighlightItem;
        public GameObject NewbieClickItem;
        public UISprite mResItemSprite;
        public UISprite mIconSprite;
        public UILabel mLevelLabel;
        public UISlider mUpSurplusTimeSlider;
        public UISprite mCanBuildSprite;
        public UISprite mLockSprite;

        //成员变量
        private uint mItemState = 0;
        /// <summary>
        /// The ECreateResType given to FillData, passed back to BuildResUI when an unbuilt tile is
        /// clicked.
        /// </summary>
        private uint mCreateResType = 0;

        private uint mID = 0;
        private uint mIndex = 0;
        private uint mLvl = 0;

        /// <summary>
        /// Remaining and total upgrade seconds copied from BuildData; the timers count down only
        /// the remaining value.
        /// </summary>
        private long mUpSurplusTime = 0;
        private long mUpSumTime = 0;

        public uint ItemState
        {
            get { return mItemState; }
        }
        public uint ID
        {
            get { return mID; }
        }
        public uint Index
        {
            get { return mIndex; }
        }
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
            UIEventListenerEx.Get(mResItemSprite.gameObject).onClick = OnClickItem;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// 单击建筑项
        /// </summary>
        /// <param name="go">建筑项</param>
        private void OnClickItem(GameObject go)
        {
            // An unknown state is logged and the click does nothing else.
            switch (mItemState)
            {
                case (uint)EResItemState.Lock:
                    string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().lockLandTips;
                    FlyTips.ShowSingle(tips);
                    break;
                case (uint)EResItemState.Idle:
                    // The tile is stored as TappedItem on the area UI before BuildResUI opens.
                    Singleton<UIManager>.Instance.ResBuildAreaUI.TappedItem = this;
                    Singleton<UIManager>.Instance.BuildResUI.ShowBuildRes((ECreateResType)mCreateResType, 0);
                    break;
                case (uint)EResItemState.AlreadyBuild:
                    Singleton<UIManager>.Instance.ResBuildingUI.ShowResBuilding(mID, mIndex);
                    break;
                default :
                    Output.Error(string.Format("UIResItem.OnClickItem(), mItemState={0} is error", mItemState));
                    break;
            }                                                          
        }

        /// <summary>
        /// Sets the create type used by an unbuilt tile's click and applies the state's visuals. It
        /// does not touch ID, index or level.
        /// </summary>
        public void FillData(ECreateResType createResType, EResItemState itemState)
        {
            mCreateResType = (uint)createResType;
            SetItemState(itemState);
        }

        /// <summary>
        /// 设置资源建筑项数据
        /// </summary>
        /// <param name="buildData">建筑数据</param>
        public void SetBuildData(BuildData buildData)
        {
            // mID must be set before SetResLvlInfo, which looks up the resource type from it.
            mID = buildData.Id;
            mIndex = buildData.ResIndex;
            mUpSumTime = buildData.AllTime;
            mUpSurplusTime = buildData.SurplusTime;

            BuildingLvlInfo buildLvlInfo = Singleton<ConfigManager>.Instance.BuildingLvlConfig.GetInfo(buildData.Id);
            SetResLvlInfo(buildLvlInfo.UpgradedLevel);
            // SetItemState hides the slider, so it must run before the state switch, where
            // SetUpgradeInfo shows it again.
            SetItemState(EResItemState.AlreadyBuild);

            switch (buildData.State)
            {
                case BuildState.BuildState_Idle:
                    SetIdleInfo();
                    break;
                case BuildState.BuildState_LevelUp:
                    SetUpgradeInfo();
                    break;
                default:
                    Output.Error(string.Format("UIResItem.SetBuildData(), buildData.State={0} is error", (uint)buildData.State));
                    break;
            }
        }

        /// <summary>
        /// 设置资源点项状态
        /// </summary>
        /// <param name="itemState">建筑项状态</param>
        public void SetItemState(EResItemState itemState)
        {
            mItemState = (uint)itemState;
            IconInfo iconInfo = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            // Each state starts with the slider hidden; only SetUpgradeInfo turns it back on.
            mUpSurplusTimeSlider.gameObject.SetActive(false);
            switch(itemState)
            {
                case EResItemState.Lock:     //锁定
                    mCanBuildSprite.gameObject.SetActive(false);
                    mLockSprite.gameObject.SetActive(true);
                    mLevelLabel.gameObject.SetActive(false);
                    // The locked state leaves mIconSprite as it was.
                    mResItemSprite.atlas = AllAtlas.Instance.GetAtlas(iconInfo.ResLandLockGround);
                    mResItemSprite.spriteName = iconInfo.ResLandLockGround;
                    break;
                case EResItemState.Idle:     //未建造
                    mCanBuildSprite.gameObject.SetActive(true);
                    mLockSprite.gameObject.SetActive(false);
                    mLevelLabel.gameObject.SetActive(false);
                    mResItemSprite.atlas = AllAtlas.Instance.GetAtlas(iconInfo.ResLandUnlockGround);
                    mResItemSprite.spriteName = iconInfo.ResLandUnlockGround;
                    // An unbuilt tile shows the sprite named Alpha in place of a building icon.
                    mIconSprite.atlas = AllAtlas.Instance.GetAtlas("Alpha");
                    mIconSprite.spriteName = "Alpha";
                    break;
                case EResItemState.AlreadyBuild:   //已建造
                    mCanBuildSprite.gameObject.SetActive(false);
                    mLockSprite.gameObject.SetActive(false);
                    mLevelLabel.gameObject.SetActive(true);
                    // The building icon is not set here; SetResLvlInfo sets it from the building's
                    // type.
                    mResItemSprite.atlas = AllAtlas.Instance.GetAtlas(iconInfo.ResLandUnlockGround);
                    mResItemSprite.spriteName = iconInfo.ResLandUnlockGround;
                    break;
            }
        }

        /// <summary>
        /// 设置建筑等级信息
        /// </summary>
        /// <param name="lvl">建筑等级</param>
        private void SetResLvlInfo(uint lvl)
        {
            mLvl = lvl;
            // The resource type comes from RoleResBuildData by config ID, and its summary config
            // supplies the tile icon.
            uint resBuildType = Singleton<RoleResBuildData>.Instance.GetResBuildType(mID);
            ResBuildingSumInfo info = Singleton<ConfigManager>.Instance.ResBuildingSumConfig.GetInfo(resBuildType);
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            mIconSprite.spriteName = info.icon;
            mLevelLabel.text = lvl.ToString();
        }

        /// <summary>
        /// Same two-stage countdown as the detail panel: subtract the elapsed seconds and clamp at
        /// zero. Once 3600 or fewer remain, swap to the per-second timer.
        /// </summary>
        void UpdateUpgradeProgressByMinute(int deltaSeconds)
        {
            mUpSurplusTime -= deltaSeconds;
            if (mUpSurplusTime < 0)
            {
                mUpSurplusTime = 0;
            }
            if (mUpSurplusTime <= 60 * 60)
            {
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }
            SetUpgradeProgress();
        }

        /// <summary>
        /// Kills itself at zero after a final slider update.
        /// </summary>
        private void UpdateUpgradeProgressBySecond(int deltaSeconds)
        {
            mUpSurplusTime -= deltaSeconds;
            if (mUpSurplusTime < 0)
            {
                mUpSurplusTime = 0;
            }
            if (mUpSurplusTime <= 0)
            {
                mUpSurplusTime = 0;
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
            }
            SetUpgradeProgress();
        }

        private void SetUpgradeProgress()
        {
            mUpSurplusTimeSlider.value = Global.SurplusTimeToPercent(mUpSurplusTime, mUpSumTime);
        }

        /// <summary>
        /// 设置闲置状态信息
        /// </summary>
        private void SetIdleInfo()
        {
            // Hides the slider and stops both countdowns, so nothing keeps lowering an idle tile's
            // time.
            mUpSurplusTimeSlider.gameObject.SetActive(false);
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        /// <summary>
        /// 设置升级状态信息
        /// </summary>
        private void SetUpgradeInfo()
        {
            mUpSurplusTimeSlider.gameObject.SetActive(true);
            // Above 3600 seconds, starts the timer created with 60f, 60f; otherwise starts the
            // 0.1f, 1f one. For example, 4000 left uses the first and 120 left uses the second.
            if (mUpSurplusTime > 3600)
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressByMinute, 60f, 60f);
            }
            else
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }
            SetUpgradeProgress();
        }
    }
}
