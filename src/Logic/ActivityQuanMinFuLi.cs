/*
 * Declares the JSON shapes for a reward activity whose tiers carry a req_count. OnInit parses the
 * Init payload into m_init, and OnGetReward forwards a claim's info string unchanged to the server
 * under the activity's id.
 */
using Common;
using Network;

namespace Logic
{
    public class ActivityQuanMinFuLi : IActivityBase
    {
        private class InitInfo
        {
            public ulong number;
            public ulong reward_rate;
            public RewardInfo[] rewards;
        }

        private struct RewardBack
        {
            public int code;
            public int index;
        }

        private struct RewardInfo
        {
            public int index;
            public int req_count;
            public RewardParam reward;
        }

        private struct RewardItemParam
        {
            public uint id;
            public uint count;
        }

        /// <summary>
        /// Reward bundle of item and tank id/count arrays plus gold and prestige; arrays absent
        /// from the JSON stay null.
        /// </summary>
        private struct RewardParam
        {
            public RewardItemParam[] items;
            public RewardItemParam[] tanks;
            public ulong gold;
            public uint prestige;
        }

        InitInfo m_init = null;

        public ActivityQuanMinFuLi( )
        {
        }

        public void OnServerEvent( uint ent, string info )
        {

        }

        public void OnClientEvent( uint ent, string info )
        {

        }

        private void OnInit( string info )
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
        }

		private void OnGetReward(string info)
		{
		    // info is sent as-is, so the caller must already supply the JSON body the server
		    // expects.
		    Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.QuanMinFuLi, (uint)ActivityCS.GetReward, info);
		}

        private void OnRewardBack(string info)
		{
			RewardBack msg = LitJson.JsonMapper.ToObject<RewardBack>(info);
		}

		private void OnClose()
		{
			
		}
    }
}
