/*
 * Holds the parsed configuration of a draw activity and sends its three draw requests: free,
 * single and ten. Each request carries an empty payload under the package-delivery activity id
 * with its own client message id. OnInit parses the server payload into m_init, and these public
 * methods are called directly rather than through the event entry points.
 */
using Common;
using Network;

namespace Logic
{
    public class ActivityPackageDelivery : IActivityBase
    {
        /// <summary>
        /// Init payload covering pricing, free draw counts and the reward pool; each RewardConf
        /// gives an index, chance, item id and item count.
        /// </summary>
        private class InitInfo
        {
            public string begin_time;
            public string end_time;
            public int price;  //刷新价格
            public int ten_price;
            public int free_times;
            public int left_free_times;
            public RewardConf[] rewards;
        }
        //解析奖池信息
        private struct ResponseInfo
        {
            public int[] item_indexs;
            public int code;
        }
        private struct RewardConf
        {
            public int index;
            public int chance;
            public int itemid;
            public int itemcount;
        }
        InitInfo m_init = null;

        public ActivityPackageDelivery()
        {
        }

        public void OnServerEvent(uint ent, string info)
        {

        }

        public void OnClientEvent(uint ent, string info)
        {

        }

        //解析初始化数据
        public void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
        }

        //领取奖励
        public void OnGetReward(string info)
        {
            ResponseInfo ar = LitJson.JsonMapper.ToObject<ResponseInfo>(info);
            if (ar.code == 0)
            {
                
            }
        }

        //活动关闭
        public void OnClose()
        {

        }

        //抽取奖励
        public void OnDrawFree()
        {
            
            //免费领取
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.PackageDelivery,(uint)ActivityCS.GetReward, string.Empty);

        }

        /// <summary>
        /// The free draw is sent as the generic GetReward id, while the paid draws use
        /// GetRewardOnce and GetRewardTen; all three payloads are empty.
        /// </summary>
        public void OnDrawOnce()
        {
            
            //单抽
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.PackageDelivery, (uint)ActivityCS.GetRewardOnce, string.Empty);

        }

        public void OnDrawTen()
        {
            
            //10连抽
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.PackageDelivery,(uint)ActivityCS.GetRewardTen, string.Empty);

        }

    }
}
