namespace UILogic
{
    using Common;
    using Config;
    using Data;
    using Network;

    /// <summary>
    /// One entry of the device workshop's production queue: the prop and its count, the countdown
    /// while it is made or "waiting" while it is queued, and the cancel and speed-up buttons.
    /// </summary>
    public class UIProductionPropItem : UIProductionQueueItem
    {
        public UISprite mIconSprite;
        public UISprite mIconGroundSprite;

        /// <summary>
        /// Id is the queue number, Index the produce config entry.
        /// </summary>
        public void FillData(QueueData qData)
        {
            SetQueueData(qData.Id, qData);

            ProducePropInfo propInfo = Singleton<ConfigManager>.Instance.ProducePropConfig.GetInfo(qData.Index);
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(propInfo.ItemID);
            mIconGroundSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            mIconGroundSprite.spriteName = itemInfo.iconbg;
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            mIconSprite.spriteName = itemInfo.icon;
            ShowQueueData(itemInfo.Name, qData.Count);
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
            BeginProduce();
        }

        protected override void SendCancelMsg()
        {
            Singleton<NetworkClient>.Instance.SendMsgProEquipCancel(mProduceNum);
        }

        protected override void SendQuickenMsg(SpeedInfo info)
        {
            if (info.goldSpeed)
            {
                Singleton<NetworkClient>.Instance.SendMsgProEquipQuick(mProduceNum);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgProEquipQuickenByItem(mProduceNum, info.itemId, info.itemCount);
            }
        }
    }
}
