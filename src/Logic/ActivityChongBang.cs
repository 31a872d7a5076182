/*
 * Holds request senders and JSON reply shapes for a ranking activity under the ChongBang message
 * id. Both public event entry points ignore every event. The private handlers either post requests
 * with an empty payload or parse replies into the structs below.
 */
using System;
using Common;
using Network;
using GameProto;
using Config;

namespace Logic
{
    public class ActivityChongBang : IActivityBase
    {
        private InitInfo m_init;

        public ActivityChongBang()
        { 
        
        }

        public void OnServerEvent(uint ent, string info)
        { 
        
        }

        public void OnClientEvent(uint ent, string info)
        { 
        
        }

        private void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
        }

        private void OnGetRankList()
        {
            Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.ChongBang, 1601u, string.Empty);
        }

        private void OnRankListBack(string info)
        {
            RankListBack reward = LitJson.JsonMapper.ToObject<RankListBack>(info);
        }

        private void OnGetReward()
        { 
            Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.ChongBang, (uint)ActivityEvent.Get, string.Empty);
        }

        private void OnRewardBack(string info)
        { 
            RewardBack reward = LitJson.JsonMapper.ToObject<RewardBack>(info);
        }

        public void OnClose()
        { 
        
        }

        private enum ActivityState
        { 
            /// <summary>
            /// Numbering starts at 1, so Doing is 1 and Reward is 2, unlike the zero-based state
            /// enums of the other activities.
            /// </summary>
            Doing = 1,
            Reward,
        }

        private class InitInfo
        {
            /// <summary>
            /// Begin and end times are plain ints, as the Init JSON delivers them.
            /// </summary>
            public int begin_time;
            public int end_time;
            public int state;
            public bool can_reward;
        }

        private struct RankListBack
        {
            public int code;
            public RankParam[] rank_list;
        }

        private struct RankParam
        {
            /// <summary>
            /// Id and score are 64-bit, so large numbers in the rank list JSON fit.
            /// </summary>
            public System.Int64 id;
            public System.Int64 score;
            public string name;
            public uint lvl;
            public string legion;
        }

        private struct RewardBack
        { 
            public int code;
        }
    }
}
