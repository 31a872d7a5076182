/*
 * One row of the stationed troops list, bound to a RoleStationTroopsData key. It colours its name
 * and state text and picks its background from the config entry for its state. Its button opens
 * the detail panel for that key.
 */
using UnityEngine;

using Data;
using Logic;
using Config;
using Common;

namespace UILogic
{
    public class UIStationTroopsItem : UIItemBase
    {
        public UILabel m_nameLabel;
        public UILabel m_stateLabel;
        public UIButton m_descButton;
        public UISprite m_backgroundSprite;
        private string m_key = string.Empty;

        public string Key 
        { 
            get 
            { 
                return m_key; 
            } 
        }

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_descButton.gameObject).onClick = OnClickDesc;
        }

        public override void Reset()
        {
            
        }

        public void FillData(string key)
        {
            StationTroopsData stationTroopsData = RoleStationTroopsData.Instance.GetData(key);

            StationTroopsStateInfo stateInfo = ConfigManager.Instance.StationTroopsStateConfig.GetInfo((uint)stationTroopsData.State);

            m_nameLabel.text = stateInfo.Colour + stationTroopsData.Info;
            m_stateLabel.text = stateInfo.Colour + stateInfo.Desc;

            m_backgroundSprite.spriteName = stateInfo.Background;

            // The key is stored after the widgets are filled, so RefreshStateLabel and the click
            // handler can only use it once FillData has run.
            m_key = key;
        }

        public void RefreshStateLabel()
        {
            StationTroopsData stationTroopsData = RoleStationTroopsData.Instance.GetData(m_key);

            StationTroopsStateInfo stateInfo = ConfigManager.Instance.StationTroopsStateConfig.GetInfo((uint)stationTroopsData.State);

            // Unlike FillData, this appends the formatted SurplusTime to the state text.
            m_stateLabel.text = stateInfo.Colour + stateInfo.Desc + Global.ToFormatTime(stationTroopsData.SurplusTime);
        }

        private void OnClickDesc(GameObject go)
        {
            // The detail panel is filled with the stored key before it is shown.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.StationTroops);
            Singleton<UIManager>.Instance.StationTroopsDetaileUI.FillData(m_key);
            Singleton<UIManager>.Instance.ShowUI(UIType.StationTroopsDetaile);
        }
    }
}
