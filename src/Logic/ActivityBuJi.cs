/*
 * Drives a reward popup for one activity from server and client events. Server Init parses the
 * JSON state into m_init. If the sub-state is Complate, it shows the popup with its award button
 * at once in the base scene; in any other scene it sets m_cache so that client event 1003 can
 * replay the display later. Client events 1001 and 1002 show the popup with either a confirm or an
 * award button. Get forwards its payload to the server, and GetBack hides the popup. Init must
 * arrive first, because every display path returns early while m_init is null.
 */
using Common;
using Network;
using GameProto;
using Config;
using UILogic;
using Scene;

namespace Logic
{
    public class ActivityBuJi : IActivityBase
    {
        /// <summary>
        /// Last parsed Init payload; it stays null until the first Init, and its state gates every
        /// display.
        /// </summary>
        private InitInfo m_init;
        /// <summary>
        /// Set when a completed Init arrived outside the base scene; OnUIShow and Close clear it,
        /// so OnCheckCache replays a deferred popup at most once per Init.
        /// </summary>
        private bool m_cache = false;

        public ActivityBuJi()
        { 
        
        }

        public void OnServerEvent(uint ent, string info)
        { 
            switch(ent)
            {
                case (uint)ActivityEvent.Init:
                    OnInit(info);
                    break;
                case (uint)ActivityEvent.Get:
                    OnGetReward(info);
                    break;
                case (uint)ActivityEvent.GetBack:
                    OnRewardBack(info);
                    break;
                case (uint)ActivityEvent.Close:
                    OnClose();
                    break;
            }
        }

        public void OnClientEvent(uint ent, string info)
        { 
            switch(ent)
            {
                case 1001: // 通知ui界面显示
                    OnUIShow(false);
                    break;
                case 1002: // 领取之后ui界面显示
                    OnUIShow(true);
                    break;
                case 1003: // 缓存显示
                    OnCheckCache();
                    break;
            }
        }

        private void OnInit(string info)
        {
            if (m_init == null)
            {
                m_init = new InitInfo();
            }
            m_init = LitJson.JsonMapper.ToObject<InitInfo>(info);
            // Only a completed sub-state pops the reward up on its own; Doing leaves the popup
            // hidden until a client event asks for it.
            if (m_init.sub_state == (uint)ActivitySubState.Complate)
            {
                if (Singleton<SceneManager>.Instance.CurrSceneType != SceneType.Base)
                {
                    // cache
                    m_cache = true;
                    return;
                }
                OnUIShow(true);
            }
        }

        private void OnGetReward(string info)
        {
            Singleton<NetworkClient>.Instance.SendActivityMessage((uint)ActivityMsgId.Zudui_fuli, (uint)ActivityEvent.Get, info);
        }

        private void OnRewardBack(string info)
        {
            RewardBack reward = LitJson.JsonMapper.ToObject<RewardBack>(info);
            Singleton<PopupManager>.Instance.NewbieGiftPopup.Hide();
        }

        private void OnUIShow(bool reward)
        {
            // Display requests are ignored before Init or after the server marks the activity
            // closed (state 0).
            if (m_init == null || m_init.state == (uint)ActivityState.Close)
            {
                return;
            }
            MiniActivityInfo minInfo = Singleton<ConfigManager>.Instance.MiniActivityConfig.GetInfo((uint)ActivityMsgId.Zudui_fuli);
            Singleton<PopupManager>.Instance.NewbieGiftPopup.SetTitle(minInfo.title);
            Singleton<PopupManager>.Instance.NewbieGiftPopup.SetDesc(minInfo.desc);
            // Items and tanks share one running slot index, so with 2 items and 1 tank the slots
            // are 0, 1 and 2.
            int index = 0;
            for (int i = 0; i < m_init.items.Length; i++)
            { 
                ActReward reward_item = m_init.items[i];
                Singleton<PopupManager>.Instance.NewbieGiftPopup.SetItemReward(reward_item.id, reward_item.count, index++);
            }
            for (int i = 0; i < m_init.tanks.Length; i++)
            {
                ActReward reward_item = m_init.tanks[i];
                Singleton<PopupManager>.Instance.NewbieGiftPopup.SetTankReward(reward_item.id, reward_item.count, index++);
            }
            if (reward)
            {
                Singleton<PopupManager>.Instance.NewbieGiftPopup.ShowAwardButton();
            }
            else
            {
                // Without the award button, the description set above is replaced by the
                // single-config power-supply text.
                SingleInfo sinfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                Singleton<PopupManager>.Instance.NewbieGiftPopup.SetDesc(sinfo.NewbiePowerSupplyDesc);
                Singleton<PopupManager>.Instance.NewbieGiftPopup.ShowComfirmButton();
            }
            Singleton<PopupManager>.Instance.NewbieGiftPopup.ActivityID = (uint)ActivityMsgId.Zudui_fuli;
            Singleton<PopupManager>.Instance.NewbieGiftPopup.Show();
            // Any display, deferred or immediate, consumes the pending cache flag.
            m_cache = false;
        }

        private void OnCheckCache()
        {
            if (m_init == null || !m_cache)
            {
                return;
            }
            // The replay uses the award button only if the stored sub-state is still Complate.
            OnUIShow(m_init.sub_state == (uint)ActivitySubState.Complate);
        }

        private void OnClose()
        {
            m_cache = false;
        }

        private enum ActivityState
        { 
            Close,
            Open,
        }

        private enum ActivitySubState
        { 
            Doing,
            Complate,
        }

        private class InitInfo
        {
            public uint state;
            public uint sub_state;
            public ActReward[] items;
            public ActReward[] tanks;
            public uint gold;
        }

        private struct ActReward
        {
            public uint id;
            public uint count;
        }

        private struct RewardBack
        { 
            public bool ok;
        }
    }
}
