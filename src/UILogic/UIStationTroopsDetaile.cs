/*
 * Shows one stationed troop entry, looked up by a string key in RoleStationTroopsData: its state
 * name, the troops in each slot, a remaining-time countdown, and accept, cancel and recall buttons
 * that match its state. FillData(key) stores the key, and every other method reads the entry again
 * from RoleStationTroopsData through it, so FillData(key) must run before the panel is used. The
 * three action handlers check that the key still exists, show a wait popup and send a request; if
 * the key is gone they show TroopsNotExistTips instead. The countdown is a TimerManager timer that
 * kills itself once no countdown is needed.
 */
using System;
using UnityEngine;

using Data;
using Logic;
using Config;
using Common;
using Network;

namespace UILogic
{
    public class UIStationTroopsDetaile : UIBase
    {
        public UILabel m_stateLabel;
        public UILabel m_timeLabel;
        public UISprite[] m_tankIconSpriteArray;
        public UILabel[] m_tankDescLabelArray;
        public UIButtonEx m_acceptButton;   // 服从
        public UIButtonEx m_cancelButton;   // 取消
        public UIButtonEx m_backButton;     // 召回
        public UIButton m_closeButton;
        /// <summary>
        /// Key into RoleStationTroopsData; set by FillData(string) and read by FillData, Countdown,
        /// SetStationTroopsButton and the button handlers.
        /// </summary>
        private string m_key = string.Empty;

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_acceptButton.gameObject).onClick = OnClickAccept;
            UIEventListenerEx.Get(m_cancelButton.gameObject).onClick = OnClickCancel;
            UIEventListenerEx.Get(m_backButton.gameObject).onClick = OnClickBack;
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {

        }

        public void FillData(string key)
        {
            m_key = key;
            FillData();
        }

        /// <summary>
        /// Rereads the entry on each call, so it can be called again without a key to refresh the
        /// panel. GetData and the state lookup are used without null checks, so the key must exist.
        /// </summary>
        public void FillData()
        {
            StationTroopsData stationTroopsData = RoleStationTroopsData.Instance.GetData(m_key);

            StationTroopsStateInfo stateInfo = ConfigManager.Instance.StationTroopsStateConfig.GetInfo((uint)stationTroopsData.State);
            
            m_stateLabel.text = stateInfo.Name;

            // All slots are hidden first, then only the slots that hold a troop are shown. Each is
            // indexed by the troop's Pos, which must be below each array's length.
            foreach (UISprite sprite in m_tankIconSpriteArray)
            {
                BitUnity.SetActiveSelf(sprite.gameObject, false);
            }
            
            foreach (UILabel label in m_tankDescLabelArray)
            {
				BitUnity.SetActiveSelf(label.gameObject, false);
            }

            foreach (TroopData troopData in stationTroopsData.GetTroopDataList())
            {
                TankAttrInfo tankAttrInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(troopData.ID);
                
                UISprite iconSprite = m_tankIconSpriteArray[troopData.Pos];
                iconSprite.atlas = AllAtlas.Instance.GetAtlas(tankAttrInfo.Icon);
                iconSprite.spriteName = tankAttrInfo.Icon;
                BitUnity.SetActiveSelf(iconSprite.gameObject, true);

                UILabel descLabel = m_tankDescLabelArray[troopData.Pos];
                descLabel.text = string.Format("{0}({1})", tankAttrInfo.Name, troopData.Count);
                BitUnity.SetActiveSelf(descLabel.gameObject, true);
            }

            // 设置按钮
            SetStationTroopsButton();

            // 设置倒计时
            Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0.0f, 1.0f);
        }

        private void OnClickAccept(GameObject go)
        {
            if(RoleStationTroopsData.Instance.ContainsData(m_key))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                // Accept asks for the Defense state. The buttons are not updated here, so they
                // change only when FillData or SetStationTroopsButton runs again.
                Singleton<NetworkClient>.Instance.SendMsgChangeBeDefenseState(m_key, StationTroopsState.Defense);
            }
            else
            {
                string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().TroopsNotExistTips;
                FlyTips.ShowSingle(tips);
            }
        }

        private void OnClickCancel(GameObject go)
        {
            if (RoleStationTroopsData.Instance.ContainsData(m_key))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                // Cancel asks for the Wait state.
                Singleton<NetworkClient>.Instance.SendMsgChangeBeDefenseState(m_key, StationTroopsState.Wait);
            }
            else
            {
                string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().TroopsNotExistTips;
                FlyTips.ShowSingle(tips);
            }
        }

        private void OnClickBack(GameObject go)
        {
            if (RoleStationTroopsData.Instance.ContainsData(m_key))
            {
                Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                // Recall sends the return request and goes straight to Main without waiting for
                // the reply.
                Singleton<NetworkClient>.Instance.SendMsgBeDefenseTroopReturn(m_key);
                Singleton<UIManager>.Instance.ShowUI(UIType.Main);
            }
            else
            {
                string tips = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().TroopsNotExistTips;
                FlyTips.ShowSingle(tips);
            }
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Main);
        }

        /// <summary>
        /// The elapsed-seconds argument is not used; the label shows SurplusTime read from the
        /// data. When NeedCountdown returns false, the timer kills itself and the label is hidden.
        /// </summary>
        private void Countdown(int deltaSeconds)
        {
            StationTroopsData stationTroopsData = RoleStationTroopsData.Instance.GetData(m_key);

            if(RoleStationTroopsData.Instance.NeedCountdown(stationTroopsData))
            {
                m_timeLabel.text = Global.ToFormatTime(stationTroopsData.SurplusTime);

				BitUnity.SetActiveSelf(m_timeLabel.gameObject, true);
            }
            else
            {
                Singleton<TimerManager>.Instance.KillTimer(Countdown);

				BitUnity.SetActiveSelf(m_timeLabel.gameObject, false);
            }
        }

        /// <summary>
        /// The three state checks are independent ifs, so a state other than GiveBack, Defense or
        /// Wait leaves the buttons as they were. GiveBack shows accept and recall but disables all
        /// three buttons. Defense shows cancel and recall, both enabled. Wait shows accept and
        /// recall, both enabled.
        /// </summary>
        public void SetStationTroopsButton()
        {
            StationTroopsData stationTroopsData = RoleStationTroopsData.Instance.GetData(m_key);

			if (StationTroopsState.GiveBack == stationTroopsData.State)
			{
				m_acceptButton.isEnabled = false;
				m_cancelButton.isEnabled = false;
				m_backButton.isEnabled = false; 

				BitUnity.SetActiveSelf(m_acceptButton.gameObject, true);
				BitUnity.SetActiveSelf(m_cancelButton.gameObject, false);
				BitUnity.SetActiveSelf(m_backButton.gameObject, true);
			}
			if (StationTroopsState.Defense == stationTroopsData.State)
			{
				m_acceptButton.isEnabled = false;
				m_cancelButton.isEnabled = true;
				m_backButton.isEnabled = true;

				BitUnity.SetActiveSelf(m_acceptButton.gameObject, false);
				BitUnity.SetActiveSelf(m_cancelButton.gameObject, true);
				BitUnity.SetActiveSelf(m_backButton.gameObject, true);
			}

			if (StationTroopsState.Wait == stationTroopsData.State)
			{
				m_acceptButton.isEnabled = true;
				m_cancelButton.isEnabled = false;
				m_backButton.isEnabled = true;           
					
				BitUnity.SetActiveSelf(m_acceptButton.gameObject, true);
				BitUnity.SetActiveSelf(m_cancelButton.gameObject, false);
				BitUnity.SetActiveSelf(m_backButton.gameObject, true);
			}
        }
    }
}
