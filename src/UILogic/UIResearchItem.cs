/*
 * Displays one technology in the science center list and drives its upgrade cycle through the
 * ScienceState values Idle, Waiting and Doing. FillData loads the level, requirements and icon
 * from ScienceUpReqConfig and ScienceConfig, then lays out the idle view. The button handlers send
 * upgrade, cancel and speed-up requests through NetworkClient, and some of them show a wait popup
 * first. The public result methods SetUpQueueData, UpBack, CancelUpBack, QuickenSuccess and
 * UpgradeSuccess switch the state and widgets, and most of them also ask ScienceCenterUI to resort
 * its items. While the state is Doing, TimerManager callbacks count the remaining time down,
 * switching from a per-minute timer to a per-second one near the end.
 */
using UnityEngine;
using Common;
using Config;
using Data;
using Network;

namespace UILogic
{
    public class UIResearchItem : UIItemBase
    {
        public UISprite mScienceSprite;                     // 科技Icon
        public UILabel mScienceLvlLabel;                    // 科技等级

        public UISprite mUpgradeSumTimeSprite;              // 升级总时间Sprite
        public UILabel mUpgradeSumTimeLabel;                // 升级总时间

        public UISlider mUpgradeSurplusTimeSlider;          // 升级剩余时间进度条
        public UILabel mSurplusTimeLabel;                   // 升级倒计时

        public UIButton mTipsButton;                        // 提示按钮
        public UIButton mCancelButton;                      // 取消按钮
        public UIButtonEx mUpgradeButton;                   // 升级按钮
        public UIButtonEx mQuickenButton;                   // 加速按钮

        public UILabel mTipsLabel;                          // 提示文字
        public UISprite mOpenGroundSprite;

        //新描述
        public UILabel mDescLabel;

        /// <summary>
        /// This is a level-specific ID looked up in ScienceUpReqConfig; UpgradeSuccess replaces it
        /// with the next level's ID.
        /// </summary>
        private uint mID;                                   // 科技ID
        /// <summary>
        /// The key into ScienceConfig, taken from the ScienceUpReqConfig entry for mID.
        /// </summary>
        private uint mScienceType;                          // 科技类型
        private uint m_IsFightType;                         // 是否为战斗类型
        /// <summary>
        /// Comes from ScienceConfig for the whole technology and is used by
        /// SetIsSatisfyScienceCenterLvl to lock the item; mReqScienceCenterLvl is a separate
        /// per-level requirement checked before an upgrade.
        /// </summary>
        private uint mScienceOpenLvl;                       // 科技开启等级
        private uint mCurLvl;                               // 当前等级
        private uint mReqScienceCenterLvl;                  // 需要科技中心等级
        private uint mReqPrestigeLvl;                       // 需要声望等级
        private ulong mReqAmethyst;                         // 需要紫晶
        private ulong mReqIron;                             // 需要精铁
        private ulong mReqHeavyOil;                         // 需要重油
        private ulong mReqNickel;                           // 需要镍元素
        private ulong mReqDU;                               // 合成枪注水型铀
        /// <summary>
        /// The timer callbacks subtract deltaSeconds from it, so it is counted in seconds, and it
        /// is clamped at 0.
        /// </summary>
        private long mUpgradeSurplusTime;                   // 升级剩余时间
        /// <summary>
        /// In the idle view it is the bonus-reduced time from GetUpgradeSumTime; while queued it is
        /// the queue's AllTime. SetUpgradeProgress measures progress against it.
        /// </summary>
        private long mUpgradeSumTime;                       // 升级所需总时间
        private string mName = string.Empty;                

        /// <summary>
        /// Starts as Idle; FillData, CancelUpBack, QuickenSuccess and UpgradeSuccess set Idle, and
        /// Doing and Waiting arrive only through SetUpQueueData.
        /// </summary>
        private ScienceState mState = ScienceState.Idle;    // 科技升级类型

        public uint ID
        {
            get { return mID; }
        }

        public uint ScienceType
        {
            get { return mScienceType; }
            set { mScienceType = value; }
        }

        public uint IsFightType
        {
            get { return m_IsFightType; }
            set { m_IsFightType = value; }
        }

        public ScienceState State
        {
            get { return mState; }
        }

        public uint ScienceOpenLvl
        {
            get { return mScienceOpenLvl; }
        }

        public uint CurLvl
        {
            get { return mCurLvl; }
        }

        /// <summary>
        /// 控件检测
        /// <para>需求中有些控件并不是在所有情况下都有的，所以需要检测是否有相应控件并获得引用</para>
        /// </summary>
        public override void CheckWidgets()
        {
            
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public override void Init()
        {
            
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public override void BindingEvent()
        {
            // Plain assignment replaces any earlier handler, so running BindingEvent again does
            // not make a click fire twice.
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(mCancelButton.gameObject).onClick = OnClickCancel;
            UIEventListenerEx.Get(mUpgradeButton.gameObject).onClick = OnClickUpgrade;
            UIEventListenerEx.Get(mQuickenButton.gameObject).onClick = OnCickQuicken;
        }

        /// <summary>
        /// 数据重置
        /// </summary>
        public override void Reset()
        {
            
        }

        /// <summary>
        /// 点击提示按钮
        /// </summary>
        /// <param name="go">提示按钮</param>
        private void OnClickTips(GameObject go)
        {
            // The tips always show the requirements for the current level ID, mID.
            ScienceUpReqInfo info = Singleton<ConfigManager>.Instance.ScienceUpReqConfig.GetInfo(mID);
            Singleton<PopupManager>.Instance.ResearchTipsPopup.ShowResearchTips(info);
        }

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        /// <param name="go">取消按钮</param>
        private void OnClickCancel(GameObject go)
        {
            // Doing goes through a confirmation popup whose confirm button lands in
            // PopupComfirmCancel. Waiting sends the cancel at once, without a wait popup. Idle has
            // nothing to cancel and is ignored.
            switch (mState)
            {
                case ScienceState.Doing:
                    Global.ComfirmCancelUpgrade(PopupComfirmCancel);
                    break;
                case ScienceState.Waiting:
                    Singleton<NetworkClient>.Instance.SendMsgScienceUpCancel(mID);
                    break;
            }
        }

        /// <summary>
        /// 点击升级按钮
        /// </summary>
        /// <param name="go">升级按钮</param>
        private void OnClickUpgrade(GameObject go)
        {
            // If Global.RoleWaitQueueIsEnough rejects the current science queue count, nothing is
            // sent; otherwise the wait popup is shown before the request goes out.
            uint curWaitCount = Singleton<RoleQueuesData>.Instance.GetScienceQueueCount();
            if (!Global.RoleWaitQueueIsEnough(curWaitCount))
            {
                return;
            }
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgScienceLvlUp(mID);
        }

        /// <summary>
        /// 点击加速按钮
        /// </summary>
        /// <param name="go">加速按钮</param>
        private void OnCickQuicken(GameObject go)
        {
            SpeedPopupTips();
        }

        /// <summary>
        /// 发放加速信息界面
        /// </summary>
        private void SpeedPopupTips()
        {
            // Passes the sum and remaining time to the speed popup; the player's choice comes back
            // through SendSpeedMsg.
            SpeedInfo info = new SpeedInfo();
            info.type = SpeedType.TechnologyUpgrade_Speed;
            info.totalTime = mUpgradeSumTime;
            info.currentTime = mUpgradeSurplusTime;
            Singleton<PopupManager>.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
        }

        /// <summary>
        /// 加速消息返回
        /// </summary>
        /// <param name="info"></param>
        private void SendSpeedMsg(SpeedInfo info)
        {
            // A gold speed-up reuses the confirm path with a null button, which also hides the
            // TwoButton popup and repeats the Idle check. Otherwise the chosen item and count are
            // sent without a wait popup.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Speed);
            if (info.goldSpeed)
            {
                PopupComfirmQuickenUp(null);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgSicenceUpQuickenByItem(mID, info.itemId, info.itemCount);
            }
        }

        /// <summary>
        /// 弹出确认取消升级窗口，点击确认时响应的方法
        /// <para>弹出等待界面并发送取消消息</para>
        /// </summary>
        /// <param name="go">取消按钮</param>
        private void PopupComfirmCancel(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            // If CancelUpBack, QuickenSuccess or UpgradeSuccess set the state to Idle while the
            // popup was open, nothing is sent.
            if (mState == ScienceState.Idle)
            {
                return;
            }
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgScienceUpCancel(mID);
        }

        /// <summary>
        /// 确认加速
        /// </summary>
        /// <param name="go">加速按钮</param>
        private void PopupComfirmQuickenUp(GameObject go)
        {
            // Uses the same Idle guard as PopupComfirmCancel, then shows the wait popup and sends
            // the gold speed-up request.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            if (mState == ScienceState.Idle)
            {
                return;
            }
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgScieneUpQuicken(mID);
        }

        /// <summary>
        /// 填充数据
        /// </summary>
        /// <param name="id">科技ID</param>
        public void FillData(uint id)
        {
            mID = id;

            // The state is forced to Idle only when the queue reports this ID as idle; otherwise
            // mState keeps its current value, although SetIdleInfo below still runs.
            if (Singleton<RoleQueuesData>.Instance.ScienceIsIdle(mID))
            {
                mState = ScienceState.Idle;
            }

            // The level entry supplies the type, level and costs; the type entry supplies the
            // icon, name, open level and fight flag.
            ScienceUpReqInfo upReqScience = Singleton<ConfigManager>.Instance.ScienceUpReqConfig.GetInfo(mID);
            mScienceType = upReqScience.ScienceType;
            ScienceInfo science = Singleton<ConfigManager>.Instance.ScienceConfig.GetInfo(mScienceType);

            //skill icon
            mScienceSprite.atlas = AllAtlas.Instance.GetAtlas(science.icon);
            // spriteName is assigned after the atlas from AllAtlas, so the name resolves in that
            // atlas.
            mScienceSprite.spriteName = science.icon;

            mCurLvl = upReqScience.Level;
            mName = science.Name;
            mScienceOpenLvl = science.ReqScienceCenterLevel;
            mReqScienceCenterLvl = upReqScience.ReqScienceCenterLevel;
            mReqPrestigeLvl = upReqScience.ReqPrestige;
            mReqAmethyst = upReqScience.ReqCrys;
            mReqIron = upReqScience.ReqIron;
            mReqHeavyOil = upReqScience.ReqOil;
            mReqNickel = upReqScience.ReqLead;
            mReqDU = upReqScience.ReqTi;

            m_IsFightType = science.IsFightType;
            // The sum time shown on the idle label is the bonus-reduced duration from
            // GetUpgradeSumTime.
            mUpgradeSumTime = GetUpgradeSumTime(upReqScience.ReqTime);
            mUpgradeSurplusTime = upReqScience.ReqTime;

            // Order matters. SetIdleInfo makes the tips button visible.
            // SetIsSatisfyScienceCenterLvl then hides it and shows the lock text if the center
            // level is below mScienceOpenLvl. SetFullLvlTips runs last and overrides both.
            SetIdleInfo();
            SetIsSatisfyScienceCenterLvl();
            SetFullLvlTips();
        }

        /// <summary>
        /// 科技升级结果时间
        /// <para>1.加速道具加成</para>
        /// <para>2.科技中心等级加成</para>
        /// </summary>
        /// <param name="baseSumTime">基础时间</param>
        /// <returns>实际时间</returns>
        private long GetUpgradeSumTime(float baseSumTime)
        {
            // Divides the base time by one plus the science center's UpgradeValue plus the VIP
            // level's ScieneUpPro, rounding up. With a base of 3600, a center value of 0.2 and a
            // VIP value of 0.1, this gives 3600 / 1.3 = 2769.2, so 2770. With both bonuses at 0,
            // the base time comes back rounded up.
            float tempScienceCenter = (float)Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo(EBuildingIndex.ScienceCenter).UpgradeValue;
            float tempVIP = (float)Singleton<ConfigManager>.Instance.VIPConfig.GetInfo(Singleton<Data.RoleBaseData>.Instance.VIP).ScieneUpPro;
            long time = (long)UnityEngine.Mathf.Ceil(baseSumTime / (1f + tempScienceCenter + tempVIP));
            return time;
        }

        /// <summary>
        /// 设置科技等级文本
        /// </summary>
        private void SetScienceLvl()
        {
            SingleInfo tempInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            switch (mState)
            {
                // Doing falls through to Waiting, so both show the current and next level:
                // scienceUpLvlName receives the name, mCurLvl and mCurLvl + 1.
                case ScienceState.Doing:
                    // 说明正在升级
                case ScienceState.Waiting:
                    // 说明已经预约好下一个升级科技
                    mScienceLvlLabel.text = string.Format(tempInfo.scienceUpLvlName, mName, mCurLvl, (mCurLvl + 1));
                    break;
                case ScienceState.Idle:
                    mScienceLvlLabel.text = string.Format(tempInfo.scienceLvlName, mName, mCurLvl);
                    break;
                default:
                    Output.Error(string.Format("UIResearchItem.SetScienceLvl(), mState={0} is error", (uint)mState));
                    break;
            }
        }

        /// <summary>
        /// 设置控件信息
        /// </summary>
        /// <param name="data">科技队列</param>
        public void SetUpQueueData(ScienceQueueData data)
        {
            mUpgradeSumTime = data.AllTime;
            mUpgradeSurplusTime = data.SurplusTime;
            mState = data.State;
            // Runs after mState is updated so the label matches the new state. Only Doing and
            // Waiting are handled below; any other state logs an error and leaves the remaining
            // widgets as they were.
            SetScienceLvl();

            switch (mState)
            {
                case ScienceState.Doing:
                    SetUpgradeInfo();
                    break;
                case ScienceState.Waiting:
                    SetWaitingInfo();
                    break;
                default:
                    Output.Error(string.Format("UIResearchItem.SetUpQueueData(), mState={0} is error", (uint)mState));
                    break;
            }
        }

        /// <summary>
        /// 设置符合科技中心等级
        /// </summary>
        public void SetIsSatisfyScienceCenterLvl()
        {
            uint tempScienceCenterLvl = Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.ScienceCenter);
            // flag is true once the science center level reaches the open level. A locked item
            // shows scienceOpenTips and hides the tips button and open-ground sprite, and an
            // unlocked item does the reverse. For example, with the center at 3 and an open level
            // of 5 the item is locked and the text is filled with 5.
            bool flag = tempScienceCenterLvl >= mScienceOpenLvl;
            if (!flag)
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                mTipsLabel.text = string.Format(singleInfo.scienceOpenTips, mScienceOpenLvl);
            }
            mTipsLabel.gameObject.SetActive(!flag);
            mTipsButton.gameObject.SetActive(flag);
            mOpenGroundSprite.gameObject.SetActive(flag);
        }

        /// <summary>
        /// 设置满级科技的描述
        /// </summary>
        private void SetFullLvlTips()
        {
            // Returns only when both the science center and prestige requirements are nonzero. A
            // zero in either one shows scienceFullLvlTips with the tips button and hides the
            // open-ground sprite.
            if (mReqScienceCenterLvl != 0 &&
                mReqPrestigeLvl != 0)
            {
                return;
            }
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mTipsLabel.text = info.scienceFullLvlTips;
            mTipsLabel.gameObject.SetActive(true);
            mTipsButton.gameObject.SetActive(true);
            mOpenGroundSprite.gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置按钮可见性
        /// </summary>
        /// <param name="upWidgetsFlag">可见类型</param>
        private void SetUpWidgetsVisible(bool upWidgetsFlag)
        {
            // true gives the idle layout with upgrade, tips and sum time; false gives the queued
            // layout with cancel, speed-up and the remaining-time slider.
            mUpgradeButton.gameObject.SetActive(upWidgetsFlag);
            mTipsButton.gameObject.SetActive(upWidgetsFlag);
            mCancelButton.gameObject.SetActive(!upWidgetsFlag);
            mQuickenButton.gameObject.SetActive(!upWidgetsFlag);
            mUpgradeSumTimeSprite.gameObject.SetActive(upWidgetsFlag);
            mUpgradeSurplusTimeSlider.gameObject.SetActive(!upWidgetsFlag);
        }

        /// <summary>
        /// 设置升级按钮可用性
        /// </summary>
        /// <param name="upButtonFlag">可用类型</param>
        private void SetUpgradeButtonEnabled(bool upButtonFlag)
        {
            mUpgradeButton.isEnabled = upButtonFlag;
        }

        /// <summary>
        /// 设置加速按钮可用性
        /// </summary>
        /// <param name="quickenButtonFlag">可用类型</param>
        private void SetQuickenButtonEnabled(bool quickenButtonFlag)
        {
            mQuickenButton.isEnabled = quickenButtonFlag;
        }

        /// <summary>
        /// 设置升级信息
        /// </summary>
        private void SetUpgradeInfo()
        {
            SetUpWidgetsVisible(false);
            SetQuickenButtonEnabled(true);

            // When more than TimeConst.cSecondsPerHour remain, the per-minute timer is used, and
            // UpdateUpgradeProgressByMinute later switches to the per-second one.
            // SetUpgradeProgress below draws the current value at once instead of waiting for the
            // first tick.
            if (mUpgradeSurplusTime > TimeConst.cSecondsPerHour)
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressByMinute, TimeConst.cSecondsPerMinute, TimeConst.cSecondsPerMinute);
            }
            else
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }
            SetUpgradeProgress();
        }

        /// <summary>
        /// 设置排队信息
        /// </summary>
        private void SetWaitingInfo()
        {
            SetUpWidgetsVisible(false);
            // A Waiting entry cannot be sped up; the slider is reset to 0 and the label shows
            // waitingStr instead of a time.
            SetQuickenButtonEnabled(false);
            SingleInfo waitingInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mSurplusTimeLabel.text = waitingInfo.waitingStr;
            mUpgradeSurplusTimeSlider.value = 0f;
        }

        /// <summary>
        /// 设置待机信息
        /// </summary>
        private void SetIdleInfo()
        {
            ScienceInfo science = Singleton<ConfigManager>.Instance.ScienceConfig.GetInfo(mScienceType);
            mDescLabel.text = science.desc;

            SetScienceLvl();
            SetUpWidgetsVisible(true);
            SetIsSatisfyConditionUp();
            mUpgradeSumTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);

            // Both timers are killed because either one may be running when the item returns to
            // Idle.
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressByMinute);
            Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
        }

        /// <summary>
        /// 按分钟更新升级进度
        /// </summary>
        /// <param name="deltaSeconds">每次刷新经过的时间</param>
        private void UpdateUpgradeProgressByMinute(int deltaSeconds)
        {
            // Clamped at 0. For example, with 3660 remaining and a tick of 60, the result is 3600.
            // That is not above cSecondsPerHour, so the per-minute timer is stopped and the
            // per-second one is started.
            mUpgradeSurplusTime -= deltaSeconds;
            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }
            if (mUpgradeSurplusTime <= TimeConst.cSecondsPerHour)
            {
                Singleton<TimerManager>.Instance.KillTimer("UpdateUpgradeProgressByMinute");
                Singleton<TimerManager>.Instance.CreateTimer(UpdateUpgradeProgressBySecond, 0.1f, 1f);
            }
            SetUpgradeProgress();
        }

        /// <summary>
        /// 按秒更新升级进度
        /// </summary>
        /// <param name="deltaSeconds">每次刷新经过的时间</param>
        private void UpdateUpgradeProgressBySecond(int deltaSeconds)
        {
            mUpgradeSurplusTime -= deltaSeconds;

            if (mUpgradeSurplusTime < 0)
            {
                mUpgradeSurplusTime = 0;
            }

            // When the count reaches 0 the timer is killed, and SetUpgradeProgress still draws the
            // final value. The state stays Doing until a result method changes it.
            if (mUpgradeSurplusTime <= 0)
            {
                mUpgradeSurplusTime = 0;
                Singleton<TimerManager>.Instance.KillTimer(UpdateUpgradeProgressBySecond);
            }
            SetUpgradeProgress();
        }

        /// <summary>
        /// 设置升级进度
        /// </summary>
        private void SetUpgradeProgress()
        {
            mSurplusTimeLabel.text = Global.ToFormatTime(mUpgradeSurplusTime);
            // The slider gets Global.SurplusTimeToPercent of the remaining time against the sum
            // time.
            mUpgradeSurplusTimeSlider.value = Global.SurplusTimeToPercent(mUpgradeSurplusTime, mUpgradeSumTime);
        }

        /// <summary>
        /// 设置符合升级条件
        /// </summary>
        public void SetIsSatisfyConditionUp()
        {
            // The button starts enabled, and each failed check disables it without any later check
            // re-enabling it. It therefore ends enabled only when the center level, prestige and
            // all five resources meet the current level's requirements. For example, having enough
            // of everything except iron leaves it disabled.
            SetUpgradeButtonEnabled(true);

            // 科技中心等级
            uint tempScienceCenterLvl = Singleton<RoleBuildsData>.Instance.GetBuildLvl(EBuildingIndex.ScienceCenter);
            if (tempScienceCenterLvl < mReqScienceCenterLvl)
            {
                SetUpgradeButtonEnabled(false);
            }

            // 声望等级
            if (Singleton<RoleBaseData>.Instance.PrestigeLvl < mReqPrestigeLvl)
            {
                SetUpgradeButtonEnabled(false);
            }

            // 紫晶
            if (Singleton<RoleResData>.Instance.ResData.Amethyst < mReqAmethyst)
            {
                SetUpgradeButtonEnabled(false);
            }

            // 精铁
            if (Singleton<RoleResData>.Instance.ResData.Iron < mReqIron)
            {
                SetUpgradeButtonEnabled(false);
            }

            // 重油
            if (Singleton<RoleResData>.Instance.ResData.HeavyOil < mReqHeavyOil)
            {
                SetUpgradeButtonEnabled(false);
            }

            // 镍
            if (Singleton<RoleResData>.Instance.ResData.Nickel < mReqNickel)
            {
                SetUpgradeButtonEnabled(false);
            }

            // U
            if (Singleton<RoleResData>.Instance.ResData.DU < mReqDU)
            {
                SetUpgradeButtonEnabled(false);
            }
        }

        /// <summary>
        /// 升级返回，需要排序
        /// </summary>
        /// <param name="data">队列返回</param>
        public void UpBack(ScienceQueueData data)
        {
            // Applies the queue data first, then has ScienceCenterUI resort its items.
            SetUpQueueData(data);
            Singleton<UIManager>.Instance.ScienceCenterUI.SortScienceItem();
        }

        /// <summary>
        /// 取消队列发过来的超时取消
        /// </summary>
        public void CancelUpBack()
        {
            mState = ScienceState.Idle;
            // SetIdleInfo stops both countdown timers and restores the idle layout before the list
            // is resorted.
            SetIdleInfo();
            Singleton<UIManager>.Instance.ScienceCenterUI.SortScienceItem();
        }

        /// <summary>
        /// 加速成功
        /// </summary>
        public void QuickenSuccess()
        {
            // The level and ID stay the same; only the state and widgets change before the success
            // tip is shown.
            mState = ScienceState.Idle;
            SetIdleInfo();
            Singleton<UIManager>.Instance.ScienceCenterUI.SortScienceItem();
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            string tempStr = string.Format(singleInfo.scienceUpSuccess, mName);
            FlyTips.ShowSingle(tempStr);
        }

        /// <summary>
        /// 升级成功
        /// </summary>
        /// <param name="newID">新科技ID</param>
        public void UpgradeSuccess(uint newID)
        {
            // Loads the new level's requirements, while the type, name and open level, which come
            // from ScienceConfig, are kept. SetIdleInfo still labels the old mUpgradeSumTime;
            // ResearchReqTimeChange runs last and recomputes and rewrites it for the new level.
            mID = newID;
            mState = ScienceState.Idle;
            ScienceUpReqInfo upReqScience = Singleton<ConfigManager>.Instance.ScienceUpReqConfig.GetInfo(mID);
            mCurLvl = upReqScience.Level;
            mReqScienceCenterLvl = upReqScience.ReqScienceCenterLevel;
            mReqPrestigeLvl = upReqScience.ReqPrestige;
            mReqAmethyst = upReqScience.ReqCrys;
            mReqIron = upReqScience.ReqIron;
            mReqHeavyOil = upReqScience.ReqOil;
            mReqNickel = upReqScience.ReqLead;
            mReqDU = upReqScience.ReqTi;
            SetIdleInfo();
            SetFullLvlTips();
            Singleton<UIManager>.Instance.ScienceCenterUI.SortScienceItem();
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            string tempStr = string.Format(singleInfo.scienceUpSuccess, mName);
            FlyTips.ShowSingle(tempStr);

            ResearchReqTimeChange();
        }

        public void ResearchReqTimeChange()
        {
            // Recomputes the displayed sum time from the current level's ReqTime, using the
            // current science center and VIP bonuses.
            ScienceUpReqInfo upReqScience = Singleton<ConfigManager>.Instance.ScienceUpReqConfig.GetInfo(mID);
            mUpgradeSumTime = GetUpgradeSumTime(upReqScience.ReqTime);
            mUpgradeSumTimeLabel.text = Global.ToFormatTime(mUpgradeSumTime);
        }
    }
}
