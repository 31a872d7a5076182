/*
 * Runs a purchasable growth-plan activity by bridging server JSON events and GrowthPlanUI. Init
 * stores the state and, when the activity is open, makes sure it has a notice-list entry and
 * passes the purchase status and the completion and reward rates to the UI. Client Buy and server
 * Get send requests under the VIP message id. BuyBack and GetBack either report success to the UI
 * or show an error tip by code, and RateChange updates the completion rate. Close removes the
 * notice entry only when the stored Init shows no purchase, so it does nothing before Init.
 */
using System;
using Common;
using Network;
using GameProto;
using Config;
using UILogic;

namespace Logic
{
    public class ActivityChengzhang : IActivityBase
    { 
        /// <summary>
        /// Last Init payload, read again by Close; it stays null until Init arrives.
        /// </summary>
        private InitInfo m_init;

        public ActivityChengzhang()
        { 
        
        }

        public void OnServerEvent(uint ent, string info)
        {
            switch (ent)
            {
                case (uint)ActivityEvent.Init:
                    OnInit(info);
                    break;
                case (uint)ActivityEvent.RateChange:
                    OnCompleteRateChange(info);
                    break;
                // Award events are accepted but trigger nothing.
                case (uint)ActivityEvent.Award:
                    break;
                case (uint)ActivityEvent.Get:
                    OnGetReward(info);
                    break;
                case (uint)ActivityEvent.GetBack:
                    OnGetRewardBack(info);
                    break;
                case (uint)ActivityEvent.BuyBack:
                    OnBuyBack(info);
                    break;
                case (uint)ActivityEvent.Close:
                    OnClose();
                    break;
            }
        }

        public void OnClientEvent(uint ent, string info)
        {
            switch (ent)
            {
                case (uint)ActivityEvent.Buy:
                    OnBuy();
                    break;
            }
        }

        private void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
            if (m_init.state == (uint)ActivityState.Open)
            {
                InitUI();
                // Any role state other than None (Doing or Complete) counts as purchased.
                bool buy = m_init.role_state != (uint)RoleState.None;
                Singleton<UIManager>.Instance.GrowthPlanUI.InitActivityState(buy, m_init.complate_rate, m_init.reward_rate);
            }
        }

        private void OnBuy()
        {
            Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.VIP, (uint)ActivityEvent.Buy, string.Empty);
        }

        private void OnBuyBack(string info)
        {
            BuyBack reward = LitJson.JsonMapper.ToObject<BuyBack>(info);
            // Any non-Success code is shown as an error tip keyed by the BuyBack event.
            if (reward.code == (uint)ActivityErrorCode.Success)
            {
                Singleton<UIManager>.Instance.GrowthPlanUI.BuyGrowthPlanSuccess();
            }
            else
            {
                FlyTips.ShowActivityErrorCode((uint)ActivityEvent.BuyBack, reward.code);
            }
        }

        private void OnCompleteRateChange(string info)
        {
            ComplateRateChange rate = LitJson.JsonMapper.ToObject<ComplateRateChange>(info);
            Singleton<UIManager>.Instance.GrowthPlanUI.SetCompleteRate(rate.complate_rate);
        }

        private void OnGetReward(string info)
        {
            GetReward gr = new GetReward();
            // The incoming info is the reward index as decimal text, so "3" is sent as
            // {"index":3}; text that is not a number makes Convert throw.
            gr.index = Convert.ToUInt32(info);
            string jsonStr = LitJson.JsonMapper.ToJson(gr);
            Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.VIP, (uint)ActivityEvent.Get, jsonStr);
        }

        private void OnGetRewardBack(string info)
        {
            RewardBack reward = LitJson.JsonMapper.ToObject<RewardBack>(info);
            if (reward.code == (uint)ActivityErrorCode.Success)
            {
                // The index echoed by the server tells the UI which reward slot succeeded.
                Singleton<UIManager>.Instance.GrowthPlanUI.AwardSuccess(reward.index);
            }
            else
            {
                FlyTips.ShowActivityErrorCode((uint)ActivityEvent.GetBack, reward.code);
            }
        }

        private void InitUI()
        {
            // The check comes first so that repeated Init events don't add a second notice entry.
            if (Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem((uint)ActivityMsgId.VIP) == null)
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.VIP, (uint)ActivityLogicType.Chengzhang);
            }
        }

        private void OnClose()
        {
            if (m_init != null)
            {
                // Players whose role state is Doing or Complete keep the notice entry after close;
                // only those still at None lose it.
                if (m_init.role_state == (uint)RoleState.None)
                {
                    Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.VIP);
                }
            }
        }

        private enum ActivityState
        {
            Close,
            Open,
        }

        private enum RoleState
        { 
            None,
            Doing,
            Complete,
        }

        private class InitInfo
        {
            public uint state;
            public uint role_state;
            /// <summary>
            /// Rates are ulong here, while RateChange delivers complate_rate as a uint.
            /// </summary>
            public ulong complate_rate;
            public ulong reward_rate;
        }

        private struct BuyBack
        {
            public uint code;
        }

        private struct ComplateRateChange
        { 
            public uint complate_rate;
        }

        private struct GetReward
        {
            public uint index;
        }

        private struct RewardBack
        {
            public uint code;
            public uint index;
        }
    }
}
