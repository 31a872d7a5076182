/*
 * Login panel with two routes: a platform login through PlatformProxy, and an account form that
 * ShowloginDlg reveals. Reset fills the form from values saved in PlayerPrefs. OnClickStartGame
 * validates the input and shows a Wait popup. It then either sends the login at once, or first
 * reconnects and lets a timer callback send it once connected. LoginSuccess saves or deletes the
 * stored values according to the remember toggle and records the server, and LoginFailed shows a
 * tip after a delay.
 */
using System.Collections;
using UnityEngine;
using Logic;
using Config;
using Common;

namespace UILogic
{
    /// <summary>
    /// 名称：登录界面
    /// 描述：
    /// 功能：
    /// </summary>
    public class UILogin : UIBase
    {
        /// <summary>
        /// PlayerPrefs keys used by Reset to fill the form and by SetIsRememberAccountPwd to save
        /// or delete the values.
        /// </summary>
        private const string cAccountStr   = "UILogin_Account";
        private const string cPasswordStr  = "UILogin_Password";

        // = Binding Start =
        public UILabel mAccountLabel;
        public UIInput mAccountInput;
        public UIInput mPasswordInput;
        public UILabel mServerNameLabel;

        public UIButton mStartButton;
        public UIButton mRegisterButton;
        public UIToggleEx mIsRememberToggle;
        public UIButton mServerButton;
        public UIButton mLoginGameButton;
        public UISprite mCenterSprite;
        // = Binding End =

        #region 继承UIBase
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // The form and the start and register buttons stay hidden until ShowloginDlg runs.
            mCenterSprite.gameObject.SetActive(false);
            mStartButton.gameObject.SetActive(false);
            mRegisterButton.gameObject.SetActive(false);
            // Reads the server currently selected in ServerListUI, so that panel must already
            // exist.
            SetServerName();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mStartButton.gameObject).onClick = OnClickStartGame;
            UIEventListenerEx.Get(mRegisterButton.gameObject).onClick = OnClickRegister;
            UIEventListenerEx.Get(mServerButton.gameObject).onClick = OnClickServer;
            UIEventListenerEx.Get(mLoginGameButton.gameObject).onClick = OnClickLoginGame;
        }

        public override void Reset()
        {
            // Missing keys give empty strings, which leaves the fields blank.
            mAccountLabel.text = PlayerPrefs.GetString(cAccountStr, string.Empty);
            mAccountInput.value = PlayerPrefs.GetString(cAccountStr, string.Empty);
            mPasswordInput.value = PlayerPrefs.GetString(cPasswordStr, string.Empty);
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        { 
            SetPanelActive(true);
            SoundManager.Instance.SwitchBKMusic(EBKMusicType.LoginBKMusic);
        }

        public override void Hide()
        {
            SetPanelActive(false);
        }
        #endregion 继承UIBase

        /// <summary>
        /// 点击开始游戏
        /// </summary>
        private void OnClickStartGame(GameObject go)
        {
            // The account is read from the label, while the password comes from the input field.
            string account = mAccountLabel.text;
            string password = mPasswordInput.value;
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();

            // Checks run in order: empty account, empty password, then account and password
            // shorter than 4 characters. The first failure shows its warning and stops; for
            // example, a 3-letter account with an empty password reports the empty password.
            if (account == string.Empty)
            {
                FlyTips.ShowWarming(info.antEmptyTips);
                return;
            }

            if (password == string.Empty)
            {
                FlyTips.ShowWarming(info.pwdEmptyTips);
                return;
            }

            if (account.Length < 4)
            {
                FlyTips.ShowWarming(info.antSoShortTips);
                return;
            }

            if (password.Length < 4)
            {
                FlyTips.ShowWarming(info.pwdSoShortTips);
                return;
            }

            PopupManager.Instance.ShowPopup(PopupType.Wait);
            
            // When CheckIsRebuildConnect is true, the login is not sent here. ConnectIsSuccess
            // runs on the timer and sends it once IsConnected reports true.
            if (Network.NetworkClient.Instance.CheckIsRebuildConnect())
            {
                TimerManager.Instance.CreateTimer(ConnectIsSuccess, 0, 0.1f);
                Network.NetworkClient.Instance.Connect();
            }            
            else
            {
                Network.NetworkClient.Instance.SendMsgLogin(account, password);
            }
        }

        /// <summary>
        /// 点击注册
        /// </summary>
        private void OnClickRegister(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.Register);
        }

        /// <summary>
        /// 点击选服按钮
        /// </summary>
        private void OnClickServer(GameObject go)
        {
            UIManager.Instance.ServerListUI.ShowList(EServerListShowType.NotInGame);
        }

        /// <summary>
        /// 点击登录游戏
        /// </summary>
        /// <param name="go"></param>
        private void OnClickLoginGame(GameObject go)
        {
            // The platform login route; the account form is not involved.
            Plugin.PlatformProxy.Instance.Login();
        }
        
        /// <summary>
        /// 显示登录dlg
        /// </summary>
        public void ShowloginDlg()
        {
            mCenterSprite.gameObject.SetActive(true);
            mStartButton.gameObject.SetActive(true);
            mRegisterButton.gameObject.SetActive(true);
            // Swaps the platform login button for the account form.
            mLoginGameButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置记住账号密码
        /// </summary>
        public void SetIsRememberAccountPwd()
        {
            string account = mAccountLabel.text;
            string password = mPasswordInput.value;
            // Saved values are left unchanged when either field is empty.
            if (account == string.Empty || password == string.Empty)
            {
                return;
            }

            // Unchecking the toggle deletes both saved values rather than keeping the old ones.
            if (mIsRememberToggle.value)
            {
                PlayerPrefs.SetString(cAccountStr, account);
                PlayerPrefs.SetString(cPasswordStr, password);
            }
            else
            {
                PlayerPrefs.DeleteKey(cAccountStr);
                PlayerPrefs.DeleteKey(cPasswordStr);
            }
        }

        /// <summary>
        /// 设置账号密码
        /// </summary>
        public void SetAccountPwd(string account, string password)
        {
            mAccountLabel.text = account;
            mAccountInput.value = account;
            mPasswordInput.value = password;
        }

        /// <summary>
        /// 登录成功
        /// </summary>
        public void LoginSuccess()
        {
            // Goes through UIManager's LoginUI reference rather than this instance, so it acts on
            // the registered login panel.
            UIManager.Instance.LoginUI.SetIsRememberAccountPwd();
            UIManager.Instance.ServerListUI.SaveRecentLoginServer();
            SingleInfo info = Config.ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.LoginSuccess);
        }

        /// <summary>
        /// 登录失败
        /// </summary>
        public void LoginFailed()
        {
            // The coroutine runs on this MonoBehaviour and shows the tip 1.5 seconds later.
            StartCoroutine(ShowLoginFailedTips());
        }

        /// <summary>
        /// 显示登录失败信息
        /// </summary>
        IEnumerator ShowLoginFailedTips()
        {
            yield return new WaitForSeconds(1.5f);
            ShowLoginFailedInfo();
        }

        /// <summary>
        /// 显示登录失败信息
        /// </summary>
        private void ShowLoginFailedInfo()
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(info.LoginFailedTips);
        }

        /// <summary>
        /// 设置服务器名字
        /// </summary>
        public void SetServerName()
        {
            int serverID = UIManager.Instance.ServerListUI.CurSelectServerID;
            // The selected server ID must have a ServerListConfig entry.
            string name = ConfigManager.Instance.ServerListConfig.GetInfo(serverID).Name;
            mServerNameLabel.text = name;
        }

        /// <summary>
        /// 连接是否成功
        /// </summary>
        private void ConnectIsSuccess(int deltaSeconds)
        {
            if(Network.NetworkClient.Instance.IsConnected())
            {
                // Kills its own timer first so the login is sent only once. The label and input
                // are read when connected, not when the button was clicked.
                TimerManager.Instance.KillTimer(ConnectIsSuccess);
                Network.NetworkClient.Instance.SendMsgLogin(mAccountLabel.text, mPasswordInput.value);
            }
        }
    }
}
