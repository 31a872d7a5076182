/*
 * Popup for the first-recharge double offer: it shows a description from the mini-activity config
 * and opens the recharge UI or the activity notice.
 */
using Config;
using Logic;
using Common;

namespace UILogic
{
    public class UIFirstRechargeDouble : UIBase
    {
        public UIButton CloseButton;
        public UILabel DescLabel;
        public UIButton RechargeButton;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // The description is read once at Init, so later config changes appear only after a
            // new Init.
            SetDesc();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(RechargeButton.gameObject).onClick = OnClickRecharge;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {

        }

        private void OnClickClose(UnityEngine.GameObject go)
        {
            // Closing does not hide this panel directly; it opens the activity notice UI.
            Singleton<UIManager>.Instance.ShowUI(UIType.ActivityNotice);
        }

        private void OnClickRecharge(UnityEngine.GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Recharge);
        } 

        private void SetDesc()
        {
            MiniActivityInfo info = Singleton<ConfigManager>.Instance.MiniActivityConfig.GetInfo(1);
            DescLabel.text = info.desc;          
        }
    }
}
