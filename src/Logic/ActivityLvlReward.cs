/*
 * Declares the JSON shapes for a level reward activity and two helpers. OnInit parses the server
 * payload into m_init. OnGetReward turns a decimal index string into {"index":n} and sends it
 * under the level-reward activity id.
 */
using System;
using Common;
using Network;

namespace Logic
{
    public class ActivityLvlReward : IActivityBase
    {
        private class InitInfo
        {
            public RewardInfo[] rewards;
			public string open_time_str;
            public string close_time_str;
            public int recordHigherLvl30;
            public int recordLowerLvl30;
		}

        private struct RewardItem
        {
            public uint id;
            public uint count;
        }

        private struct RewardParam
        {
            public RewardItem[] items;
            public RewardItem[] tanks;
            public ulong gold;
        }

        /// <summary>
        /// Each tier pairs an index and a req_lvl with one RewardParam bundle of item and tank
        /// id/count arrays plus gold.
        /// </summary>
        private struct RewardInfo
        {
            public int index;
            public int req_lvl;
            public RewardParam reward;
        }

		private struct GetReward
		{
			public uint index;
		}

		private struct RewardBack
		{
			public int index;
			public int code;
		}
        InitInfo m_init = null;

        public ActivityLvlReward( )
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
		    // Convert.ToUInt32 throws on non-numeric, negative or out-of-range text, so info must
		    // be a plain non-negative integer such as "2", which is sent as {"index":2}.
		    GetReward ar = new GetReward()
		    {
		        index = Convert.ToUInt32(info),
		    };
		    string str = LitJson.JsonMapper.ToJson(ar);
		    NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.LvlReward, (uint)ActivityCS.GetReward, str);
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
