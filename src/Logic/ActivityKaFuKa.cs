/*
 * Relays a draw-and-ranking activity between the server and its treasure panel. Init stores the
 * payload, adds the notice entry only once, and always re-initialises the panel, so a repeated
 * Init refreshes the whole view. Each client action sends a request with an empty payload. Each
 * server reply is parsed and, on the no-error code, handed to the panel; otherwise it is shown as
 * an error tip keyed by that reply's event. Close removes the notice entry.
 */
using System.Collections.Generic;
using Common;
using Network;
using UILogic;

namespace Logic
{
    public class ActivityKaFuKa : IActivityBase
    {
        /// <summary>
        /// Names for the values of InitInfo.state, which is declared int rather than this enum, so
        /// any comparison needs a cast.
        /// </summary>
        public enum ActivityState
        {
            None = 0,
            Doing = 1,
            Reward = 2,
        }

        public class InitInfo
        {
            public string bg_time;
            public string rd_time;
            public string ed_time;
            public int state;
            public bool can_free;          //是否可以免费刷
            public uint score;
        }

        /// <summary>
        /// Reply to a draw: code is checked against the no-error value, and all_score and list are
        /// passed together to the panel.
        /// </summary>
        private struct DrawBackInfo
        {
            public int code;
            public uint all_score;
            public DrawBackParam[] list;
        }

        public struct DrawBackParam
        {
            public uint index;
            public uint score;
        }

        private struct RankListBackInfo
        {
            public RankParam[] list;
        }

        public struct RankParam
        {
            public ulong role_id;
            public string name;
            public ulong fight;
            public uint lvl;
            public int score;
        }

        private struct RewardBackInfo
        {
            public int code;
        }


        /// <summary>
        /// Holds the latest Init payload and is replaced as a whole on each Init.
        /// </summary>
        private InitInfo m_init = null;


        public ActivityKaFuKa()
        {
        }

        public void OnServerEvent(uint ent, string info)
        {
            ActivitySC msg_id = (ActivitySC)ent;
            switch (msg_id)
            {
                case ActivitySC.Init:
                    {
                        OnInit(info);
                        break;
                    }
                case ActivitySC.DrawBack:
                    {
                        OnDrawBack(info);
                        break;
                    }
                case ActivitySC.GetRankListBack:
                    {
                        OnGetRankListBack(info);
                        break;
                    }
                case ActivitySC.GetRewardBack:
                    {
                        OnRewardBack(info);
                        break;
                    }
                case ActivitySC.Close:
                    {
                        OnClose();
                        break;
                    }
            }
        }

        /// <summary>
        /// None of the client cases reads the info argument; every request is sent with an empty
        /// payload.
        /// </summary>
        public void OnClientEvent(uint ent, string info)
        {
            ActivityCS msg = (ActivityCS)ent;

            switch (msg)
            {
                case ActivityCS.DrawOnce:
                    {
                        OnDrawOnce();
                        break;
                    }
                case ActivityCS.DrawTen:
                    {
                        OnDrawTen();
                        break;
                    }
                case ActivityCS.GetRankList:
                    {
                        OnGetRankList();
                        break;
                    }
                case ActivityCS.GetAward:
                    {
                        OnGetReward();
                        break;
                    }
            }
        }


        private void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);

            // Only the notice entry is guarded. InitUIInfo runs on every Init, unlike activities
            // that call a daily reset when the entry already exists.
            if (Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem((uint)ActivityMsgId.Kafka) == null)
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.Kafka, (uint)emActivityParamId.Kafka);
            }

            Singleton<UIManager>.Instance.KafkaTreasureUI.InitUIInfo(m_init);
        }

        private void OnDrawOnce()
        {
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.Kafka, (uint)ActivityCS.DrawOnce, string.Empty);
        }

        private void OnDrawTen()
        {
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.Kafka, (uint)ActivityCS.DrawTen, string.Empty);
        }

        private void OnDrawBack(string info)
        {
            DrawBackInfo msg = LitJson.JsonMapper.ToObject<DrawBackInfo>(info);
            // code is an int here, so it is compared with the no-error value cast to int and
            // converted to uint for the error tip.
            if (msg.code == (int)ActivityMsgErr.Kafka_NoErr)
            {
                Singleton<UIManager>.Instance.KafkaTreasureUI.ExploreSuccess(msg.all_score, msg.list);
            }
            else
            {
                FlyTips.ShowActivityErrorCode((uint)ActivitySC.DrawBack, (uint)msg.code);
            }
        }

        private void OnGetRankList()
        {
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.Kafka, (uint)ActivityCS.GetAward, string.Empty);
        }

        private void OnGetRankListBack(string info)
        {
            // The JSON must contain list, because a missing or null list makes the foreach throw.
            // Entries are copied in order, so three ranks arrive at the panel as a List of three
            // in the same order.
            RankListBackInfo msg = LitJson.JsonMapper.ToObject<RankListBackInfo>(info);

            List<RankParam> listParam = new List<RankParam>();
            foreach (var item in msg.list)
            {
                listParam.Add(item);
            }

            Singleton<UIManager>.Instance.KafkaTreasureUI.AskRankingListSuccess(listParam);
        }

        private void OnGetReward()
        {
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.Kafka, (uint)ActivityCS.GetReward, string.Empty);
        }

        private void OnRewardBack(string info)
        {
            // Same success and error split as OnDrawBack, but success carries no data; the panel
            // is only told that the award went through.
            RewardBackInfo msg = LitJson.JsonMapper.ToObject<RewardBackInfo>(info);
            if (msg.code == (int)ActivityMsgErr.Kafka_NoErr)
            {
                Singleton<UIManager>.Instance.KafkaTreasureUI.AwardSuccess();
            }
            else
            {
                FlyTips.ShowActivityErrorCode((uint)ActivitySC.GetRewardBack, (uint)msg.code);
            }
        }

        private void OnClose()
        {
            Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.Kafka);
        }
    }
}
