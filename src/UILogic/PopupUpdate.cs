/*
 * Displays one blocking message popup for update and startup problems. The first instance to wake
 * becomes the static Instance, and Init must run before any Show call: it adapts the layout, binds
 * the full-screen click, hides the URL label and hides the panel. Each public Show method reads
 * its message from UpdateUIConfig and then shows the panel. It also decides, through m_quitGame,
 * whether the next click on the full-screen sprite closes the application or just hides the popup.
 */
using UnityEngine;

namespace UILogic
{    
    public class PopupUpdate : MonoBehaviour
    {        
        /// <summary>
        /// Show and Hide both test this panel for null, so if no panel is assigned they do nothing.
        /// </summary>
        public UIPanel m_panel;
        public UIRoot m_root;
        public UISprite m_backgroundSprite;
        public UISprite m_fullScreenSprite;
        
        public UILabel m_textLabel;
        public UILabel m_redownloadUrlLabel;

        /// <summary>
        /// Written by SetText on every public Show call and read only in OnClickFullScreen, so the
        /// most recent message decides what a click does.
        /// </summary>
        private bool m_quitGame = false;

        private static PopupUpdate m_instance = null;
        public static PopupUpdate Instance
        {
            get
            {
                return m_instance;
            }
        }

        private void Awake()
        {
            // Only the first PopupUpdate to wake registers itself; any later instance leaves
            // Instance pointing at the first one.
            if (m_instance == null)
            {
                m_instance = this;
            }
        }

        // Use this for initialization
        public void Init()
        {   
            CheckWidgets();

            AdaptiveUI();

            BindingEvent();

            // Reset hides the redownload URL label; ShowRedownloadClientPopup is the only method
            // that turns it on.
            Reset();

            Hide();
        }

        private void CheckWidgets()
        {

        }

        private void AdaptiveUI()
        {
            Adjust.Instance.AdaptiveUI(m_root);

            Adjust.Instance.AdaptiveBackground(m_backgroundSprite);
            Adjust.Instance.AdaptiveFullScreenSprite(m_fullScreenSprite);
        }

        private void BindingEvent()
        {
            // The whole full-screen sprite acts as the dismiss target, so a click anywhere on it
            // goes through OnClickFullScreen.
            UIEventListenerEx.Get(m_fullScreenSprite.gameObject).onClick = OnClickFullScreen;
        }

        private void Reset()
        {
            m_redownloadUrlLabel.gameObject.SetActive(false);
        }

        private void Show()
        {
            if (m_panel != null)
            {
                m_panel.gameObject.SetActive(true);
            }
        }

        private void Hide()
        {
            if (m_panel != null)
            {
                m_panel.gameObject.SetActive(false);
            }
        }

        private void SetText(string text, bool quitGame)
        {
            m_textLabel.text = text;
            m_quitGame = quitGame;
        }

        #region click event
        private void OnClickFullScreen(GameObject go)
        {
            // Example: after ShowLowMemoryWarningPopup the flag is false, so a click only hides
            // the popup; after ShowUpdateFailedPopup it is true, so the same click quits.
            if (m_quitGame)
            {
                //直接关闭游戏
                Application.Quit();
            }
            else
            {
                Hide();
            }
        }
        #endregion
        
        public void ShowUpdateFailedPopup()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo();
            this.SetText(info.UpdateFailed, true);
            this.Show();
        }

        public void ShowChackDeviceErrorPopup()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo();
            this.SetText(info.ChackDeviceError, true);
            this.Show();
        }

        public void ShowMemoryNotEnoughPopup()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo();
            this.SetText(info.MemoryNotEnough, true);
            this.Show();
        }

        public void ShowLowMemoryWarningPopup()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo();
            this.SetText(info.LowMemoryWarning, false);
            this.Show();
        }

        public void ShowExtractFileErrorPopup()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo();
            this.SetText(info.ExtractFileError, true);
            this.Show();
        }

        public void ShowRedownloadClientPopup()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo();
            // Passing false lets the player close this message and stay in the game.
            this.SetText(info.RedownloadClient, false);

            // The URL text comes from UpdateConfig, not from UpdateUIConfig like the message text.
            var info2 = Common.Singleton<Config.ConfigManager>.Instance.UpdateConfig.GetInfo();
            m_redownloadUrlLabel.text = info2.RedownloadUrl;
            m_redownloadUrlLabel.gameObject.SetActive(true);

            this.Show();
        }

        public void ShowGetServerListErrorPopup()
        {
            var info = Common.Singleton<Config.ConfigManager>.Instance.UpdateUIConfig.GetInfo();
            this.SetText(info.GetServerListError, true);
            this.Show();
        }
    }    
}
