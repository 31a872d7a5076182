/*
 * Handles one reward activity by turning numbered server and client events into JSON parsing and
 * UI calls. Server Init stores the parsed data in m_init. On the first Init the activity's notice
 * entry is registered and its panel filled; when the entry already exists, only the daily claim
 * state is reset. A client GetReward sends the chosen index to the server. The GetRewardBack reply
 * either confirms that index to the panel or shows an error tip, and Close removes the notice
 * entry.
 */
using System;
using Common;
using UILogic;
using Network;

namespace Logic
{
    public class ActivityJianShou : IActivityBase
    {
        /// <summary>
        /// JSON shape of the Init payload; LitJson fills fields by matching key names, so renaming
        /// a field stops that key from being read.
        /// </summary>
        public class InitInfo
        {
            public string bg_time;
            public string ed_time;
            public uint  reward_index;
            public bool can_reward;
            public RewardInfo[] reward;
        }

        public struct RewardInfo
        {
            public uint index;
            public RewardParam[] items;
            public RewardParam[] tanks;
            public ulong gold;
        }

        public struct RewardParam
        {
            public uint id;
            public uint count;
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

        private InitInfo m_init = null;


        public ActivityJianShou()
        {
        }


        /// <summary>
        /// The uint event is cast to ActivitySC without any range check, so any value other than
        /// the three handled cases is silently ignored.
        /// </summary>
        public void OnServerEvent(uint ent, string info)
        {
            ActivitySC msg_id = (ActivitySC)ent;
            switch (msg_id)
            {
                case ActivitySC.Init:
                    OnInit(info);
                    break;

                case ActivitySC.GetRewardBack:
                    OnGetRewardBack(info);
                    break;

                case ActivitySC.Close:
                    OnClose();
                    break;
            }
        }

        public void OnClientEvent(uint ent, string info)
        {
            ActivityCS msg = (ActivityCS)ent;
            switch (msg)
            {
                case ActivityCS.GetReward:
                    OnGetReward(info);
                    break;
            }
        }

        private void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
            // A missing notice entry means the first Init: register the entry and fill the panel
            // from scratch. Otherwise only reward_index and can_reward are pushed, so a repeated
            // Init does not rebuild the panel.
            if (Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem((uint)ActivityMsgId.KeepPossy) == null)
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.KeepPossy, (uint)emActivityParamId.KeepPossyId);
                Singleton<UIManager>.Instance.KeepPossyUI.FillData(m_init);
               
            }
            else
            {
                Singleton<UIManager>.Instance.KeepPossyUI.DailyReset(m_init.reward_index, m_init.can_reward);
            }            
        }

        private void OnGetReward(string info)
        {
            // info must be the decimal reward index, so "3" is sent as {"index":3};
            // Convert.ToUInt32 throws on non-numeric, negative or too-large text.
            GetReward ar = new GetReward()
            {
                index = Convert.ToUInt32(info),
            };
            string str = LitJson.JsonMapper.ToJson(ar);
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.KeepPossy, (uint)ActivityCS.GetReward, str);
        }

        private void OnGetRewardBack(string info)
        {
            RewardBack msg = LitJson.JsonMapper.ToObject<RewardBack>(info);
            if (msg.code == (uint)ActivityMsgErr.KeepPossy_NoErr)
            {
                Singleton<UIManager>.Instance.KeepPossyUI.AwardSuccess(msg.index);
            }
            else
            {
                FlyTips.ShowActivityErrorCode((uint)ActivitySC.GetRewardBack, msg.code);
            }
        }

        private void OnClose()
        {
            Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.KeepPossy);
        }
    }
}
