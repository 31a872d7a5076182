/*
 * Panel that shows the customer-service phone number from the channel config and switches back to
 * the settings UI when its close control is clicked.
 */
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    public class UIContactCS : UIBase
    {
        public Transform CloseTF;
        public UILabel ContactLabel;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // The number is read once in Init, not on each show.
            FillData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseTF.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Set);
        }

        private void FillData()
        {
            ChannelInfo channelInfo = Singleton<ConfigManager>.Instance.ChannelConfig.GetInfo();
            ContactLabel.text = channelInfo.CustomerPhone;        
        }
    }
}
