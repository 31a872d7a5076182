/*
 * Renders one row of a troop-task list and sends its two buttons to follow-up actions. FillData
 * takes a PerformTaskData, looks up display config by the troop state, and fills the sprites,
 * name, slider and label. It also stores the task index and the config description. Refresh, the
 * click handlers and the speed-up paths all re-read the task by that index from
 * RolePerformTaskData, so FillData must run before any of them. The function button depends on
 * state: moving or returning troops get a gold speed-up prompt, gatherers get a return request
 * (confirmed first if the load is not yet full), and stationed troops get a return message.
 */
using UnityEngine;
using Common;
using Config;
using Data;
using Network;

namespace UILogic
{
    public class UIPerformTaskItem : UIItemBase
    {
        public UISprite m_stateSprite1;
        public UILabel m_nameLabel;
        public UISlider m_taskSlider;
        public UILabel m_taskLabel;
        public UIButton m_detaileButton;
        public UIButton m_functionButton;

        /// <summary>
        /// Key into RolePerformTaskData, set by FillData; every handler fetches fresh task data
        /// through it instead of keeping the PerformTaskData that was passed in.
        /// </summary>
        private uint m_index;
        /// <summary>
        /// Config description captured at fill time; Refresh prefixes the label with it without
        /// looking the config up again, so it keeps the text of the state the row was filled with.
        /// </summary>
        private string m_desc;
        /// <summary>
        /// Config record loaded on first use by GetSingleInfo and reused afterwards.
        /// </summary>
        private SingleInfo m_SingleInfo;
        public uint Index { get { return m_index; } }

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_detaileButton.gameObject).onClick = OnClickDetaile;
            UIEventListenerEx.Get(m_functionButton.gameObject).onClick = OnClickFunction;
        }

        public override void Reset()
        {

        }

        public void FillData(PerformTaskData data)
        {
            // The troop state's numeric value is the config key; the record supplies the state
            // icon, the function button's sprite and the description prefix.
            PerformTaskInfo info = ConfigManager.Instance.PerformTaskConfig.GetInfo((uint)data.State);

            m_stateSprite1.spriteName = info.stateSprite1;
            m_functionButton.normalSprite = info.stateSprite2;

            m_nameLabel.text = data.Info;

            // Three separate state groups choose how progress is shown; a state in none of them
            // leaves the slider and progress label with whatever they held before.
            if (data.State == TroopState.ActionMove || data.State == TroopState.Back)
            {
                // Time-based states: the slider shows remaining against total time as computed by
                // Global, and the label appends the formatted remaining time to the description.
                m_taskSlider.value = Global.SurplusTimeToPercent(data.SurplusTime, data.AllTime);
                m_taskLabel.text = info.desc + Global.ToFormatTime(data.SurplusTime);
            }
            if (data.State == TroopState.Gather)
            {
                // Gathering: progress is the gathered amount against the load capacity, and the
                // label reads as description, then amount, a slash, then capacity.
                m_taskSlider.value = Global.ValueToPercent(data.Res, data.Load);
                m_taskLabel.text = info.desc + Global.ResToUpString(data.Res) + @"/" + Global.ResToDownString(data.Load);
            }
            if (data.State == TroopState.Standby || data.State == TroopState.Defend || data.State == TroopState.LegionFightDefend)
            {
                // Stationed states have no progress to show, so the bar is full and only the
                // description appears.
                m_taskSlider.value = 1f;
                m_taskLabel.text = info.desc;
            }

            m_index = data.Index;
            m_desc = info.desc;
        }

        public void Refresh()
        {
            // Updates only the time and gather states; re-reading the task by index lets
            // countdowns and gathered amounts advance without refilling the row.
            PerformTaskData data = RolePerformTaskData.Instance.GetPerformTaskData(m_index); ;
            if (data.State == TroopState.ActionMove || data.State == TroopState.Back)
            {
                m_taskSlider.value = Global.SurplusTimeToPercent(data.SurplusTime, data.AllTime);
                m_taskLabel.text = m_desc + Global.ToFormatTime(data.SurplusTime);
            }
            if (data.State == TroopState.Gather)
            {
                m_taskSlider.value = Global.ValueToPercent(data.Res, data.Load);
                m_taskLabel.text = m_desc + Global.ResToDownString(data.Res) + @"/" + Global.ResToDownString(data.Load);
            }
        }


        private void OnClickDetaile(GameObject go)
        {
            PerformTaskData info = RolePerformTaskData.Instance.GetPerformTaskData(m_index);
            UIManager.Instance.TroopDetaileUI.FillData(info);
            UIManager.Instance.ShowUI(UIType.TroopDetaile);
        }

        private void OnClickFunction(GameObject go)
        {
            PerformTaskData info = RolePerformTaskData.Instance.GetPerformTaskData(m_index);
            // Moving or returning troops go to the gold speed-up flow.
            if (info.State == TroopState.ActionMove || info.State == TroopState.Back)
            {
                OnClickMoveSpeed();
            }
            if (info.State == TroopState.Gather)
            {
                // While the gathered amount is below the load, the return goes through a
                // two-button confirm whose confirm handler sends the same return message; once
                // full, the message is sent directly.
                if (info.Res < info.Load)
                {
                    string content = ConfigManager.Instance.SingleConfig.GetInfo().gatherReturnDlg;
                    PopupManager.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmReturn);
                    PopupManager.Instance.TwoButtonPopup.ShowTips(content, string.Empty);
                }
                else
                {
                    NetworkClient.Instance.SendMsgActionRetrun(m_index);
                }
            }
            // Standby and defend share one return message, and legion-fight defence has its own;
            // the state groups are distinct enum values, so at most one branch in this method
            // acts.
            if (info.State == TroopState.Standby || info.State == TroopState.Defend)
            {
                NetworkClient.Instance.SendMsgToDefenseTroopReturn(m_index);
            }
            else if (info.State == TroopState.LegionFightDefend)
            {
                NetworkClient.Instance.SendMsgLegionFightActBack(m_index);
            }
        }

        /// <summary>
        /// Loads the SingleConfig record once and returns the cached one on later calls; if GetInfo
        /// yields null, the lookup simply repeats next time.
        /// </summary>
        SingleInfo GetSingleInfo()
        {
            if (m_SingleInfo == null)
            {
                m_SingleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            }

            return m_SingleInfo;
        }

        private void OnClickMoveSpeed()
        {
            PerformTaskData info = RolePerformTaskData.Instance.GetPerformTaskData(m_index);
            StoreTypeInfo typeInfo = ConfigManager.Instance.StoreTypeConfig.GetInfo(1);
            // The gold cost is derived from the remaining time; comparing it with the player's
            // gold chooses between a recharge prompt and a speed-up confirmation.
            uint req = Global.CalculateQuickenReqGold(info.SurplusTime);
            if (req > RoleBaseData.Instance.Gold)
            {
                // Not enough gold: the popup's confirm action is OpenRechargeUI instead of the
                // speed-up.
                PopupManager.Instance.ConfirmTipsPopup.FillGoldSpeedTipsData(GetSingleInfo().GoldRechargeStr, GetSingleInfo().GoldRechargeTipsStr, typeInfo.iconGround, typeInfo.icon, OpenRechargeUI, info.SurplusTime);
            }
            else
            {
                // The speed-up tip is a format string whose {0} receives the required gold.
                string descipt = string.Format(GetSingleInfo().GoldSpeedTipsStr, req.ToString());
                PopupManager.Instance.ConfirmTipsPopup.FillGoldSpeedTipsData(GetSingleInfo().GoldSpeedStr, descipt, typeInfo.iconGround, typeInfo.icon, CallBack, info.SurplusTime);
            }
        }

        void OpenRechargeUI()
        {
            PopupManager.Instance.ConfirmTipsPopup.Hide();
            UIManager.Instance.ShowUI(UIType.Recharge);
        }

        /// <summary>
        /// Confirm action of the speed-up popup. The cost is recomputed from the current remaining
        /// time and compared with current gold, since both may have changed while the popup was
        /// open; if gold now falls short, it goes to recharge.
        /// </summary>
        void CallBack()
        {
            PerformTaskData info = RolePerformTaskData.Instance.GetPerformTaskData(m_index);
            uint req = Global.CalculateQuickenReqGold(info.SurplusTime);
            if (req > RoleBaseData.Instance.Gold)
            {
                OpenRechargeUI();
            }
            else
            {
                NetworkClient.Instance.SendMsgActionQuicken(m_index);
                PopupManager.Instance.ConfirmTipsPopup.Hide();
            }
        }

        /// <summary>
        /// Builds a SpeedInfo for this army move from the task's total time, remaining time and
        /// index, and opens the speed popup with SendSpeedMsg as its result callback.
        /// </summary>
        private void SpeedPopupTips()
        {
            PerformTaskData info = RolePerformTaskData.Instance.GetPerformTaskData(m_index);

            SpeedInfo speedInfo = new SpeedInfo();
            speedInfo.type = SpeedType.ArmyMove_Speed;
            speedInfo.totalTime = info.AllTime;
            speedInfo.currentTime = info.SurplusTime;
            speedInfo.moveIndex = info.Index;
            PopupManager.Instance.SpeedPopup.OpenShowType(speedInfo, SendSpeedMsg);
        }

        /// <summary>
        /// Result of the speed popup: a gold choice sends the gold speed-up through
        /// OnClickComfirmQuicken, otherwise the chosen item id is sent with the task index.
        /// </summary>
        void SendSpeedMsg(SpeedInfo info)
        {
            PopupManager.Instance.HidePopup(PopupType.Speed);

            if (info.goldSpeed)
            {
                OnClickComfirmQuicken(null);
            }
            else
            {
                NetworkClient.Instance.SendMsgActionQuickenByItem(m_index, info.itemId);
            }
        }

        /// <summary>
        /// Confirm handler for the early-return prompt: closes the two-button popup, then sends the
        /// return for this task.
        /// </summary>
        private void OnClickComfirmReturn(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            NetworkClient.Instance.SendMsgActionRetrun(m_index);
        }

        private void OnClickComfirmQuicken(GameObject go)
        {
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            NetworkClient.Instance.SendMsgActionQuicken(m_index);
        }
    }
}
