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
    public class UIProductionTankItem : UIProductionQueueItem
    {
        public GameObject NewbieHighlightQuickenProduce;
        public GameObject NewbieClickQuickenProduce;
        public UISprite mTankSprite;
        public UISprite mTankBgSprite;

        private ETankFactIndex mFactIndex = ETankFactIndex.InitValue;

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

        public override void Reset()
        {
            base.Reset();
            mFactIndex = ETankFactIndex.InitValue;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The entry shows the queue data of the factory factIndex: Index is the queue number, Id
        /// the tank.
        /// </summary>
        public void FillData(ETankFactIndex factIndex, QueueData qData)
        {
            SetQueueData(qData.Index, qData);
            mFactIndex = factIndex;

            TankAttrInfo info = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(qData.Id);
            mTankSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
            mTankSprite.spriteName = info.Icon;
            mTankBgSprite.atlas = AllAtlas.Instance.GetAtlas(info.BgIcon);
            mTankBgSprite.spriteName = info.BgIcon;
            ShowQueueData(info.Name, qData.Count);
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
            BeginProduce();
        }

        /// <summary>
        /// 等待队列开始改造坦克: the server sends the refit time.
        /// </summary>
        public void WaitingRefitTankBegin(long sumTime)
        {
            mSumTime = sumTime;
            mSurplusTime = sumTime;
            BeginProduce();
        }

        protected override void SendCancelMsg()
        {
            if (mFactIndex == ETankFactIndex.RefitFact)
            {
                Singleton<NetworkClient>.Instance.SendMsgTroopRefitCancel(mProduceNum);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgTroopsProduceCancel((uint)mFactIndex, mProduceNum);
            }
        }

        protected override void SendQuickenMsg(SpeedInfo info)
        {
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
    }
}
