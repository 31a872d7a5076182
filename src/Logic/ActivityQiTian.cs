/*
 * Connects a rate-based reward activity to its award panel and the notice list. Init stores the
 * payload and gives the panel a one-based sub-state, the two rates narrowed to uint, and the time.
 * It then adds the notice entry and refreshes the icon effect. Rate changes update both m_init and
 * the panel. Claims for either reward kind send the kind and an index, and a successful reply
 * marks that index awarded in the selection popup.
 */
using System;
using Common;
using UILogic;
using Network;

namespace Logic
{
    public class ActivityQiTian : IActivityBase
    {
        private class InitInfo
        {
            public uint state;
            public uint sub_state;
            public int time;
            public ulong complate_rate;
            public ulong reward_rate;
            public RewardParam[] reward;
        }

        private enum ActivityState
        {
            Close = 0,
            Open = 1,
        }

        private enum ActivitySubState
        {
            Doing = 0,
            Complate = 1,
            Finish = 2,
        }

        struct ComplateRateChagne
        {
            public ulong complate_rate;
        }

        /// <summary>
        /// Values of GetRewardBackInfo.code: 0 counts as success, and any other value is shown as
        /// an error tip.
        /// </summary>
        private enum GetRewardBack
        {
            Success = 0,
            DataErr = 1,
            StateErr = 2,
        }

        private struct GetRewardBackInfo
        {
            public uint code;
            public uint reward_type;
            public uint index;
        }

        /// <summary>
        /// Sent as the uint reward_type: 0 for the QB claim and 1 for the gold claim, matching the
        /// two client events.
        /// </summary>
        private enum ActivityRewardType
        {
            RewardTypeQB = 0,
            RewardTypeGold = 1,
        }

        private struct GetRewardInfo
        {
            public uint reward_type;
            public uint index;
        }

        private struct RewardParam
        {
            public uint index;
            public uint req_lvl;
            public uint qb;
            public uint gold;
        }

        InitInfo m_init = null;

        public ActivityQiTian()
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
                case ActivitySC.ComplateRateChange:
                    {
                        OnComplateRateChange(info);
                        break;
                    }
                case ActivitySC.GetRewardBack:
                    {
                        OnGetRewardBack(info);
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
        /// Both client events produce the same server message, GetReward; only the reward_type
        /// field distinguishes them.
        /// </summary>
        public void OnClientEvent(uint ent, string info)
        {
            ActivityCS msg = (ActivityCS)ent;
            switch (msg)
            {
                case ActivityCS.GetQBReward:
                    {
                        OnGetReward(ActivityRewardType.RewardTypeQB, info);
                        break;
                    }
                case ActivityCS.GetGoldReward:
                    {
                        OnGetReward(ActivityRewardType.RewardTypeGold, info);
                        break;
                    }
            }
        }

        private void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
            // sub_state arrives zero-based and the panel takes it one-based, so a sub_state of 2
            // is passed as 3. The ulong rates are cast to uint, which keeps only the low 32 bits
            // of larger values.
            uint sub_state = m_init.sub_state + 1;

            Singleton<UIManager>.Instance.SevenDaysAwardUI.FillData(sub_state, (uint)m_init.complate_rate, (uint)m_init.reward_rate, m_init.time);
            // Added without checking for an existing entry, unlike other activities, and with a
            // literal param id of 1.
            Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem((uint)ActivityMsgId.QiTian, 1u);
            Singleton<UIManager>.Instance.SevenDaysAwardUI.RefreshIconEffect();
        }

        private void OnComplateRateChange(string info)
        {
            // Needs a prior Init, because m_init is dereferenced; the freshly constructed struct
            // is replaced at once by the parsed one.
            ComplateRateChagne msg = new ComplateRateChagne();
            msg = LitJson.JsonMapper.ToObject<ComplateRateChagne>(info);
            m_init.complate_rate = msg.complate_rate;
            Singleton<UIManager>.Instance.SevenDaysAwardUI.SetCompleteDegree((uint)msg.complate_rate);
            Singleton<UIManager>.Instance.SevenDaysAwardUI.RefreshIconEffect();
        }

        private void OnGetReward(ActivityRewardType reward_type, string info)
        {
            // info must be a decimal index; for example, a gold claim with "4" serializes to
            // {"reward_type":1,"index":4}.
            GetRewardInfo ar = new GetRewardInfo()
            {
                reward_type = (uint)reward_type,
                index = Convert.ToUInt32(info),
            };
            string str = LitJson.JsonMapper.ToJson(ar);
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.QiTian, (uint)ActivityCS.GetReward, str);
        }

        private void OnGetRewardBack(string info)
        {
            GetRewardBackInfo msg = new GetRewardBackInfo();
            msg = LitJson.JsonMapper.ToObject<GetRewardBackInfo>(info);
            // On failure the general error-code tip is used, keyed by MsgID.SCLvlingGetRewardBack,
            // with the server's code passed unchanged.
            if (msg.code == (uint)GetRewardBack.Success)
            {
                Singleton<PopupManager>.Instance.AwardSelectPopup.AwardSuccess(msg.index);
                Singleton<UIManager>.Instance.SevenDaysAwardUI.RefreshIconEffect();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLvlingGetRewardBack, msg.code);
            }
        }

        private void OnClose()
        {
            Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem((uint)ActivityMsgId.QiTian);
        }
    }
}
