namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using Network;
    using UnityEngine;

    /// <summary>
    /// One entry of a tank factory's (or the refit factory's) production queue: the tank and its
    /// count, the countdown while it is produced or "waiting" while it is queued, and the cancel
    /// and speed-up buttons.
    /// </summary>
    public class UIProductionTankItem : UIItemBase
    {
        public GameObject NewbieHighlightQuickenProduce;
        public GameObject NewbieClickQuickenProduce;
        public UISprite mTankSprite;
        public UISprite mTankBgSprite;
        public UILabel mNameLabel;
        public UILabel mCountLabel;
        public UISlider mSurplusTimeSlider;
        public UILabel mSurplusTimeLabel;
        public UIButton mCancelButton;
        public UIButton mQuickenButton;

        private ETankFactIndex mFactIndex = ETankFactIndex.InitValue;
        private uint mProduceNum;                       // 队列索引
        private uint mTankID;
        private uint mCount;
        private ProduceState mState = ProduceState.Wait;
        private long mSumTime;                          // 生产总时间
        private long mSurplusTime;                      // 生产剩余时间

        /// <summary>
        /// A hidden (pooled) entry belongs to no factory, so an emptied queue shows the produce tip.
        /// </summary>
        public ETankFactIndex FactIndex
        {
            get
            {
                return gameObject.activeSelf ? mFactIndex : ETankFactIndex.InitValue;
            }
        }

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
            mFactIndex = ETankFactIndex.InitValue;
            mProduceNum = 0;
            mTankID = 0;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The entry shows the queue data of the factory factIndex: Index is the queue number, Id
        /// the tank.
        /// </summary>
        public void FillData(ETankFactIndex factIndex, QueueData qData)
        {
            gameObject.SetActive(true);
            mFactIndex = factIndex;
            mProduceNum = qData.Index;
            mTankID = qData.Id;
            mCount = qData.Count;
            mState = qData.State;
            mSumTime = qData.AllTime;
            mSurplusTime = qData.SurplusTime;

            TankAttrInfo info = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(mTankID);
            mTankSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
            mTankSprite.spriteName = info.Icon;
            mTankBgSprite.atlas = AllAtlas.Instance.GetAtlas(info.BgIcon);
            mTankBgSprite.spriteName = info.BgIcon;
            mNameLabel.text = info.Name;
            mCountLabel.text = "x" + mCount.ToString();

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
        /// 等待队列开始生产坦克: the times come from the queue data.
        /// </summary>
        public void WaitingProduceTankBegin()
        {
            ProductionTankData data = Singleton<RoleQueuesData>.Instance.GetProduceTankData(mProduceNum);
            if (data != null)
            {
                mSumTime = data.QData.AllTime;
                mSurplusTime = data.QData.SurplusTime;
            }
            mState = ProduceState.Doing;
            SetProduceInfo();
        }

        /// <summary>
        /// 等待队列开始改造坦克: the server sends the refit time.
        /// </summary>
        public void WaitingRefitTankBegin(long sumTime)
        {
            mSumTime = sumTime;
            mSurplusTime = sumTime;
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
            if (mFactIndex == ETankFactIndex.RefitFact)
            {
                Singleton<NetworkClient>.Instance.SendMsgTroopRefitCancel(mProduceNum);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgTroopsProduceCancel((uint)mFactIndex, mProduceNum);
            }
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
            if (mFactIndex == ETankFactIndex.RefitFact)
            {
                if (info.goldSpeed)
                {
                    Singleton<NetworkClient>.Instance.SendMsgTroopRefitQuicken(mProduceNum);
                }
                else
                {
                    Singleton<NetworkClient>.Instance.SendMsgTroopRefQuickenByItem(mProduceNum, info.itemId, info.itemCount);
                }
            }
            else
            {
                if (info.goldSpeed)
                {
                    Singleton<NetworkClient>.Instance.SendMsgTroopProQuicken(mProduceNum);
                }
                else
                {
                    Singleton<NetworkClient>.Instance.SendMsgTrooProQuickenByItem(mProduceNum, info.itemId, info.itemCount);
                }
            }
        }

        void OnDestroy()
        {
            Singleton<TimerManager>.Instance.KillTimer(UpdateProduceProgress);
        }
    }
}
