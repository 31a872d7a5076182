/*
 * Tracks a one-time guild reward whose claim icon on the main screen depends on both the activity
 * state and whether the army-group building is open. Init stores the server payload in m_init,
 * StateChange overwrites only its state, and ShowButton reads both to set the icon; a client
 * GuildJoinReq re-runs that check. The server's GetReward event checks local state before
 * forwarding the claim behind a Wait popup. GetRewardBack closes that popup and, on success, marks
 * the activity finished so the icon stays hidden.
 */
using Common;
using UILogic;
using Network;

namespace Logic
{
    public class ActivityJunTuanLiBao : IActivityBase
    {
        private class InitInfo
        {
            public uint state;
            public ActReward[] items;
            public ActReward[] tanks;
            public uint gold_multiple;
            public uint gold;
        }
		private struct ActReward
		{
			public uint id;
			public uint count;
		}

        /// <summary>
        /// Mirrors the server's uint state: 0 blocks a claim with the not-joined tip, 2 stops
        /// ShowButton from touching the icon, and 1 lets a claim request go out.
        /// </summary>
        private enum ActivityState
        {
            ActivityDoing = 0,
            ActivityComplate = 1,
            ActivityFinish = 2
        }

        private struct RewardBack
        {
            public bool ok;
        }

        private struct StateInfo
        {
            public uint state;
        }

        private InitInfo m_init = null;


        public ActivityJunTuanLiBao()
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
                case ActivitySC.StateChange:
                    {
                        OnStateChange(info);
                        break;
                    }
                case ActivitySC.GetReward:
                    {
                        OnGetReward(info);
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
                default:
                    {
                        break;
                    }
            }
        }

        public void OnClientEvent(uint ent, string info)
        {
            ActivityCS msg = (ActivityCS)ent;
            switch (msg)
            {
                case ActivityCS.GuildJoinReq:
                    {
                        ShowButton();
                        break;
                    }
            }
        }

        private void OnInit(string info)
        {
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
            ShowButton();
        }

        /// <summary>
        /// Needs a prior Init, because m_init is dereferenced. Only state is replaced, and the icon
        /// is not re-evaluated here.
        /// </summary>
        private void OnStateChange(string info)
        {
            StateInfo msg = new StateInfo();
            msg = LitJson.JsonMapper.ToObject<StateInfo>(info);
            m_init.state = msg.state;
        }

        private void ShowButton()
        {
            // Returning early leaves the icon as it was rather than hiding it, so a finished
            // activity depends on OnRewardBack or OnClose having hidden it.
            if (m_init == null || m_init.state == (uint)ActivityState.ActivityFinish)
            {
                return;
            }

            if (Global.BuildingAlreadyOpen(Data.EBuildingIndex.ArmyGroup))
            {
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetAwardGuildVisible(true);
            }
            else
            {
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetAwardGuildVisible(false);
            }
        }

        private void OnGetReward(string info)
        {
            // While m_init is still null the already-awarded tip is shown; otherwise info is
            // forwarded to the server unchanged.
            Config.SingleInfo config = Config.ConfigManager.Instance.SingleConfig.GetInfo();
            if (m_init == null)
            {
                FlyTips.ShowSingle(config.AlreadyAwardTips);
                return;
            }
            if (m_init.state == (uint)ActivityState.ActivityDoing)
            {
                FlyTips.ShowSingle(config.NotJoinGuildTips);
                return;
            }
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendActivityMessage((uint)ActivityMsgId.ArmyGroup, (uint)ActivityCS.GetReward, info);
        }

        private void OnRewardBack(string info)
        {
            // The Wait popup opened in OnGetReward is hidden whether or not ok is true; on success
            // state becomes 2, so later ShowButton calls return early.
            RewardBack msg = LitJson.JsonMapper.ToObject<RewardBack>(info);
            if (msg.ok)
            {
                Singleton<PopupManager>.Instance.JoinGuildPopup.Hide();
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetAwardGuildVisible(false);
                m_init.state = (uint)ActivityState.ActivityFinish;
            }
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
        }

        private void OnClose()
        {
            Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetAwardGuildVisible(false);
        }
    }
}
