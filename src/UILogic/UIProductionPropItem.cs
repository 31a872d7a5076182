namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using Network;
    using UnityEngine;

    /// <summary>
    /// One entry of the device workshop's production queue: the prop and its count, the countdown
    /// while it is made or "waiting" while it is queued, and the cancel and speed-up buttons.
    /// </summary>
    public class UIProductionPropItem : UIItemBase
    {
        public UISprite mIconSprite;
        public UISprite mIconGroundSprite;
        public UILabel mNameLabel;
        public UILabel mCountLabel;
        public UISlider mSurplusTimeSlider;
        public UILabel mSurplusTimeLabel;
        public UIButton mCancelButton;
        public UIButton mQuickenButton;

        private uint mProduceNum;                       // 队列ID
        private ProduceState mState = ProduceState.Wait;
        private long mSumTime;                          // 生产总时间
        private long mSurplusTime;                      // 生产剩余时间

        public uint ProduceNum
        {
            get
            {
                return mProduceNum;
            }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCancelButton.gameObject).onClick = OnClickCancel;
            UIEventListenerEx.Get(mQuickenButton.gameObject).onClick = OnClickQuicken;
        }

        public override void Reset()
        {
            Singleton<TimerManager>.Instance.KillTimer(UpdateProduceProgress);
            mProduceNum = 0;
        }

        /// <summary>
        /// Id is the queue number, Index the produce config entry.
        /// </summary>
        public void FillData(QueueData qData)
        {
            gameObject.SetActive(true);
            mProduceNum = qData.Id;
            mState = qData.State;
            mSumTime = qData.AllTime;
            mSurplusTime = qData.SurplusTime;

            ProducePropInfo propInfo = Singleton<ConfigManager>.Instance.ProducePropConfig.GetInfo(qData.Index);
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(propInfo.ItemID);
            mIconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            mIconGroundSprite.spriteName = itemInfo.iconbg;
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            mIconSprite.spriteName = itemInfo.icon;
            mNameLabel.text = itemInfo.Name;
            mCountLabel.text = "x" + qData.Count.ToString();

            if (mState == ProduceState.Doing)
            {
                SetProduceInfo();
            }
            else
            {
                SetWaitingInfo();
            }
        }

        /// <summary>
        /// 等待队列开始生产道具: the times come from the queue data.
        /// </summary>
        public void WaitingProducePropBegin()
        {
            QueueData data = Singleton<RoleQueuesData>.Instance.GetProductionPropData(mProduceNum);
            if (data != null)
            {
                mSumTime = data.AllTime;
                mSurplusTime = data.SurplusTime;
            }
            mState = ProduceState.Doing;
            SetProduceInfo();
        }

        private void SetProduceInfo()
        {
            mQuickenButton.isEnabled = true;
            SetProduceProgress();
            Singleton<TimerManager>.Instance.KillTimer(UpdateProduceProgress);
            Singleton<TimerManager>.Instance.CreateTimer(UpdateProduceProgress, 1f, 1f);
        }

        private void SetWaitingInfo()
        {
            Singleton<TimerManager>.Instance.KillTimer(UpdateProduceProgress);
            // A queued entry can be cancelled but not sped up.
            mQuickenButton.isEnabled = false;
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mSurplusTimeLabel.text = info.waitingStr;
            mSurplusTimeSlider.value = 0f;
        }

        private void UpdateProduceProgress(int deltaSeconds)
        {
            mSurplusTime -= deltaSeconds;
            if (mSurplusTime <= 0)
            {
                mSurplusTime = 0;
                Singleton<TimerManager>.Instance.KillTimer(UpdateProduceProgress);
            }
            SetProduceProgress();
        }

        private void SetProduceProgress()
        {
            mSurplusTimeLabel.text = Global.ToFormatTime(mSurplusTime);
            mSurplusTimeSlider.value = Global.SurplusTimeToPercent(mSurplusTime, mSumTime);
        }

        private void OnClickCancel(GameObject go)
        {
            // Production under way asks first; a queued entry is cancelled at once.
            if (mState == ProduceState.Doing)
            {
                Global.ComfirmCancelUpgrade(PopupComfirmCancel);
            }
            else
            {
                SendCancel();
            }
        }

        private void PopupComfirmCancel(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            SendCancel();
        }

        private void SendCancel()
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgProEquipCancel(mProduceNum);
        }

        private void OnClickQuicken(GameObject go)
        {
            SpeedInfo info = new SpeedInfo();
            info.type = SpeedType.Building_Speed;
            info.totalTime = mSumTime;
            info.currentTime = mSurplusTime;
            Singleton<PopupManager>.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
        }

        /// <summary>
        /// The gold path sends a plain quicken, the item path the chosen item and count.
        /// </summary>
        private void SendSpeedMsg(SpeedInfo info)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Speed);
            if (mState != ProduceState.Doing)
            {
                return;
            }

            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            if (info.goldSpeed)
            {
                Singleton<NetworkClient>.Instance.SendMsgProEquipQuick(mProduceNum);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgProEquipQuickenByItem(mProduceNum, info.itemId, info.itemCount);
            }
        }

        void OnDestroy()
        {
            Singleton<TimerManager>.Instance.KillTimer(UpdateProduceProgress);
        }
    }
}
