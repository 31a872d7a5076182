/*
 * Runs a registration popup: it validates the account text and password, shows a wait popup, then
 * sends the register message, first reconnecting if the network client reports that the connection
 * needs rebuilding. BindingEvent wires the buttons and focus handlers. RegisterSuccess is the
 * public completion step that closes both popups and hands the credentials to the login UI.
 */
using UnityEngine;

namespace UILogic
{
    public class PopupRegister : PopupBase
    {
        public UILabel mAccountLabel;
        public UIInput mPasswordInput;
        public UIButton mCommitButton;
        public UIButton mCloseButton;
        public UISprite mAccountSprite;
        public UISprite mPasswordSprite;

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCommitButton.gameObject).onClick = OnClickCommit;
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mAccountLabel.gameObject).onSelect = OnSelectAccount;
            UIEventListenerEx.Get(mPasswordInput.gameObject).onSelect = OnSelectPassword;
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        private void OnClickCommit(GameObject go)
        {
            // Checks run in a fixed order and stop at the first failure: empty account, empty
            // password, account shorter than 4, password shorter than 4. An account "abc" passes
            // the empty check and gets the too-short tip.
            string account = mAccountLabel.text;
            string pwd = mPasswordInput.value;
            var info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            if (account == string.Empty)
            {
                FlyTips.ShowWarming(info.antEmptyTips);
                return;
            }

            if (pwd == string.Empty)
            {
                FlyTips.ShowWarming(info.pwdEmptyTips);
                return;
            }

            if (account.Length < 4)
            {
                FlyTips.ShowWarming(info.antSoShortTips);
                return;
            }

            if (pwd.Length < 4)
            {
                FlyTips.ShowWarming(info.pwdSoShortTips);
                return;
            }

            // The wait popup opened here is hidden by RegisterSuccess.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            if (Common.Singleton<Network.NetworkClient>.Instance.CheckIsRebuildConnect())
            {
                // The timer is created before Connect, so ConnectIsSuccess keeps being called
                // until IsConnected turns true. It then kills its own timer and sends the register
                // message.
                Common.Singleton<Common.TimerManager>.Instance.CreateTimer(ConnectIsSuccess, 0.0f, 0.1f);
                Common.Singleton<Network.NetworkClient>.Instance.Connect();
            }
            else
            {
                Common.Singleton<Network.NetworkClient>.Instance.SendMsgRegister(account, pwd);
            }
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        private void OnSelectAccount(GameObject go, bool state)
        {
            // Focus changes only restyle the box sprite through Global.SetInputBoxState and leave
            // the text untouched.
            Global.SetInputBoxState(mAccountSprite, state);
        }

        private void OnSelectPassword(GameObject go, bool state)
        {
            Global.SetInputBoxState(mPasswordSprite, state);
        }

        public void RegisterSuccess()
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Hide();
            Common.Singleton<UIManager>.Instance.LoginUI.SetAccountPwd(mAccountLabel.text, mPasswordInput.value);
            var info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.RegisterSuccess);
        }

        private void ConnectIsSuccess(int deltaSeconds)
        {
            if (Common.Singleton<Network.NetworkClient>.Instance.IsConnected())
            {
                Common.Singleton<Common.TimerManager>.Instance.KillTimer(ConnectIsSuccess);
                // Account and password are read again from the widgets at send time, not captured
                // when commit was clicked.
                Common.Singleton<Network.NetworkClient>.Instance.SendMsgRegister(mAccountLabel.text, mPasswordInput.value);
            }
        }
    }
}
