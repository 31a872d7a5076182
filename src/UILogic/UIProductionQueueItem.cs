namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using UnityEngine;

    /// <summary>
    /// What the entries of the production queues share: the name and count, the countdown while
    /// the entry is made or "waiting" while it is queued, and the cancel and speed-up buttons; the
    /// subclasses send the requests of their queue.
    /// </summary>
    public abstract class UIProductionQueueItem : UIItemBase
    {
        public UILabel mNameLabel;
        public UILabel mCountLabel;
        public UISlider mSurplusTimeSlider;
        public UILabel mSurplusTimeLabel;
        public UIButton mCancelButton;
        public UIButton mQuickenButton;

        protected uint mProduceNum;                     // 队列ID
        protected ProduceState mState = ProduceState.Wait;
        protected long mSumTime;                        // 生产总时间
        protected long mSurplusTime;                    // 生产剩余时间

        public uint ProduceNum
        {
            get
            {
                return mProduceNum;
            }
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
        /// Shows the entry and keeps the queue number and the state and times of qData.
        /// </summary>
        protected void SetQueueData(uint produceNum, QueueData qData)
        {
            gameObject.SetActive(true);
            mProduceNum = produceNum;
            mState = qData.State;
            mSumTime = qData.AllTime;
            mSurplusTime = qData.SurplusTime;
        }

        /// <summary>
        /// Shows the name and count, then the countdown or the waiting state.
        /// </summary>
        protected void ShowQueueData(string name, uint count)
        {
            mNameLabel.text = name;
            mCountLabel.text = "x" + count.ToString();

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
        /// 等待队列开始生产: the countdown starts from the times already set.
        /// </summary>
        protected void BeginProduce()
        {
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
            SendCancelMsg();
        }

        /// <summary>
        /// Sends the queue's cancel request for this entry.
        /// </summary>
        protected abstract void SendCancelMsg();

        private void OnClickQuicken(GameObject go)
        {
            SpeedInfo info = new SpeedInfo();
            info.type = SpeedType.Building_Speed;
            info.totalTime = mSumTime;
            info.currentTime = mSurplusTime;
            Singleton<PopupManager>.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
        }

        private void SendSpeedMsg(SpeedInfo info)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Speed);
            if (mState != ProduceState.Doing)
            {
                return;
            }

            // Only the gold replies hide the wait popup.
            if (info.goldSpeed)
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            }
            SendQuickenMsg(info);
        }

        /// <summary>
        /// Sends the queue's speed-up request: the gold path a plain quicken, the item path the
        /// chosen item and count.
        /// </summary>
        protected abstract void SendQuickenMsg(SpeedInfo info);

        void OnDestroy()
        {
            Singleton<TimerManager>.Instance.KillTimer(UpdateProduceProgress);
        }
    }
}
