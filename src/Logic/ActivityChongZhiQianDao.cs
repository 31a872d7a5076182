/*
 * Runs a recharge sign-in activity through RechargeRewardUI. Init parses the state, adds a
 * notice-list entry once and hands the whole InitInfo to the UI, and server Recharge pushes the
 * updated sign index and recharge list. Client Baoqian and Get send requests; their Back events
 * either update the UI or show an error tip keyed by the returned code. Re-signing needs m_init,
 * and each successful re-sign advances its local retroactive_cnt before the count goes to the UI.
 * Close removes the notice entry whether or not Init ran.
 */
using UnityEngine;
using Config;
using GameProto;
using Common;
using System;
using UILogic;
using Network;

namespace Logic
{
    public class ActivityChongZhiQianDao : IActivityBase
    {
        /// <summary>
        /// Last Init payload, passed to RechargeRewardUI at Init and changed locally by successful
        /// re-signs; it stays null until Init.
        /// </summary>
        private InitInfo m_init;

        public ActivityChongZhiQianDao()
        { 
            
        }

        public void OnServerEvent(uint ent, string info)
        {
            switch (ent)
            {
                case (uint)ActivityEvent.Init:
                    OnInit(info);
                    break;
                case (uint)ActivityEvent.Recharge:
                    OnRechargeBack(info);
                    break;
                case (uint)ActivityEvent.BaoqianBack:
                    OnRetroactiveBack(info);
                    break;
                case (uint)ActivityEvent.GetBack:

                    OnGetRewardBack(info);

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
                case (uint)ActivityEvent.Baoqian:
                    OnRetroactive(info);
                    break;
                case (uint)ActivityEvent.Get:
                    OnGetReward();
                    break;
            }
        }

        private void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
            
            // 创建活动
            if (Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem((uint)ActivityMsgId.ChongZhiQianDao) == null)
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.ChongZhiQianDao, (uint)ActivityLogicType.Recharge);
            }
            
            // 充值ui
            Singleton<UIManager>.Instance.RechargeRewardUI.InitUIInfo(m_init);
        }

        private void OnRechargeBack(string info)
        {
            RechargeBack reback = LitJson.JsonMapper.ToObject<RechargeBack>(info);
            Singleton<UIManager>.Instance.RechargeRewardUI.RechargeSuccess(reback);
        }

        private void OnRetroactive(string info)
        {
            
            // A re-sign request is dropped until Init has arrived.
            if (m_init == null)
                return;

            RetroactiveInfo info_send = new RetroactiveInfo();
            // info carries the day index as decimal text, so "2" is sent as {"index":2};
            // non-numeric text makes Convert throw.
            info_send.index = Convert.ToInt32(info);
            string json_send = LitJson.JsonMapper.ToJson(info_send);
            Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.ChongZhiQianDao, (uint)ActivityEvent.Baoqian, json_send);
        }

        private void OnRetroactiveBack(string info)
        {
            RetroactiveBackInfo info_back = LitJson.JsonMapper.ToObject<RetroactiveBackInfo>(info);
            // Code 0 means success; any other code goes to the error tip.
            if (info_back.code == 0)
            {
                if(m_init != null)
                {
                    // The reply carries no count, so the local counter is advanced to keep the
                    // UI's re-sign total in step, e.g. 1 becomes 2.
                    m_init.retroactive_cnt ++;
                }
                Singleton<UIManager>.Instance.RechargeRewardUI.ReSignInSuccess(info_back.index, m_init.retroactive_cnt);
            }
            else
            {
                FlyTips.ShowActivityErrorCode((uint)ActivityEvent.BaoqianBack, (uint)(info_back.code));
            }
            
            
        }

        private void OnGetReward()
        {
            Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.ChongZhiQianDao, (uint)ActivityEvent.Get, string.Empty);
        }

        private void OnGetRewardBack(string info)
        {
            RewardBack reward_back = LitJson.JsonMapper.ToObject<RewardBack>(info);
            if (reward_back.code == 0)
            {
                
                // Success only informs the UI; m_init.can_reward is left as it was.
                Singleton<UIManager>.Instance.RechargeRewardUI.AwardSuccess();
                
            }
            else
            {
                FlyTips.ShowActivityErrorCode((uint)ActivityEvent.GetBack, (uint)reward_back.code);
            }
        }

        private void OnClose()
        {
            // Runs on every Close, even if Init never added the entry.
            Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.ChongZhiQianDao);
        }

        // 初始化信息
        public class InitInfo
        {
            /// <summary>
            /// Begin and end times arrive as strings and reach the UI inside InitInfo without being
            /// read here.
            /// </summary>
            public string bg_time;
            public string ed_time;
            public int doing_days;
            public RewardInfo reward;
            public int retroactive;
            public int req_gold;
            public int cur_day;
            /// <summary>
            /// Re-signs already used; it is the only InitInfo field this class changes after Init.
            /// </summary>
            public int retroactive_cnt; 
            public int sign_idx;
            public int[] recharges;
            public bool can_reward;
        }

        // 充值信息
        public struct RechargeBack
        {
            /// <summary>
            /// Recharge pushes carry only the sign progress, the recharge list and the claim flag,
            /// not the full InitInfo.
            /// </summary>
            public int sign_idx;
            public int[] recharges;
            public bool can_reward;
        }

        // 补签
        private struct RetroactiveBackInfo
        { 
            public int code;
            public int index;
        }

        private struct RetroactiveInfo
        { 
            public int index;
        }

        // 领取
        private struct RewardBack
        {
            public int code;
        }

        // 物品
        public struct RewardInfo
        {
            public RewardParam[] items;
            public RewardParam[] tanks;
            public UInt64 gold;
        }

        // 参数
        public struct RewardParam
        {
            public uint id;
            public uint count;
        }

    }
}
