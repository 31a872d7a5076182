/*
 * Drives the settings screen. Each button forwards to the UI manager, the popup manager, or the
 * platform and chat proxies, and a popup list lets the player pick a voice package. Init fills the
 * voice list from the VoiceChoice config and shows the saved choice. BindingEvent wires the
 * buttons and the list's change handler. The change handler saves the pick under
 * kPlayerPrefsVoiceID and reloads the voice config, so a later Init shows the same choice.
 */
using System.Collections.Generic;
using Config;
using Plugin;
using UnityEngine;

namespace UILogic
{
    public class UISet : UIBase
    {
        const string kPlayerPrefsVoiceID = "voiceID";

        public UIButton mCloseButton;
        public UIButton mServerListButton;
        public UIButton mChangeAccountButton;
        public UIButton mQuitButton;
        public UIButton mEditDataButton;
        public UIButton mOtherSetButton;
        public UIButton mUserCenterButton;
        public UIButton mTaskGuideButton;
        public UILabel mTaskGuideButtonNotice;
        public UIButton mContactCSButton;
        public UIPopupList mVoicePopList;
        public UILabel mVoiceNameLabel;

        public UISet()
            : base()
        {
        }

        /// <summary>
        /// 依赖于NGUI控件功能，与游戏功能无关
        /// </summary>
        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// 游戏功能的初始
        /// </summary>
        public override void Init()
        {
            mVoicePopList.Clear();
            Dictionary<string, VoiceChoice> voiceChoiceInfoDict = ConfigManager.Instance.VoiceChoiceConfig.GetInfoDict();
            foreach (var kvp in voiceChoiceInfoDict)
            {
                // Each entry shows the voice's Name and carries its config key as data;
                // OnVoicePopValueChange reads that key back as the voice ID.
                mVoicePopList.AddItem(kvp.Value.Name, kvp.Key);
            }

            // An empty or unknown saved ID falls back to the config entry with key "1". Only the
            // label is set here; the popup's own value is left as is.
            string voiceID = PlayerPrefs.GetString(kPlayerPrefsVoiceID);
            VoiceChoice info = null;
            if (!string.IsNullOrEmpty(voiceID))
            {
                voiceChoiceInfoDict.TryGetValue(voiceID, out info);
            }
            if (info == null)
            {
                info = voiceChoiceInfoDict["1"];
            }
            mVoiceNameLabel.text = info.Name;

            CheckUserCenterSupported();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mServerListButton.gameObject).onClick = OnClickServerList;
            UIEventListenerEx.Get(mChangeAccountButton.gameObject).onClick = OnClickChangeAccount;
            UIEventListenerEx.Get(mQuitButton.gameObject).onClick = OnClickQuit;
            UIEventListenerEx.Get(mEditDataButton.gameObject).onClick = OnClickEditData;
            UIEventListenerEx.Get(mUserCenterButton.gameObject).onClick = OnClickUserCenter;
            UIEventListenerEx.Get(mOtherSetButton.gameObject).onClick = OnClickOtherSet;
            UIEventListenerEx.Get(mTaskGuideButton.gameObject).onClick = OnClickTaskGuideSet;
            UIEventListenerEx.Get(mContactCSButton.gameObject).onClick = OnClickmContactCS;

            // Clearing first keeps repeated BindingEvent calls from adding the handler more than
            // once.
            mVoicePopList.onChange.Clear();

            var eventDelegate = new EventDelegate(OnVoicePopValueChange);
            mVoicePopList.onChange.Add(eventDelegate);
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Main);
        }

        private void OnClickServerList(GameObject go)
        {
            UIManager.Instance.ServerListUI.ShowList(EServerListShowType.InGame);
        }

        private void OnClickChangeAccount(GameObject go)
        {
            // Changing account logs out of both the platform and chat; nothing here switches
            // screens.
            PlatformProxy.Instance.Logout();
            ChatProxy.Instance.Logout();
        }

        private void OnClickQuit(GameObject go)
        {
            // Uses the platform's own exit dialog when it offers one, otherwise the game's quit
            // popup.
            if (PlatformProxy.Instance.ExitDlgSupported())
            {
                PlatformProxy.Instance.Exit();
            }
            else
            {
                PopupManager.Instance.ShowPopup(PopupType.QuitGame);
            }
        }

        private void OnClickEditData(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.EditData);
        }

        private void OnClickOtherSet(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.OtherSet);
        }

        private void OnClickTaskGuideSet(GameObject go)
        {
            // Toggles the main screen's task guide. The notice label then names the opposite
            // action: the close text while the guide is shown, the open text while it is hidden.
            UIManager.Instance.MainUI.IsShowTaskGuide = !UIManager.Instance.MainUI.IsShowTaskGuide;
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            if (UIManager.Instance.MainUI.IsShowTaskGuide)
            {
                mTaskGuideButtonNotice.text = singleInfo.CloseTaskGuide;
            }
            else
            {
                mTaskGuideButtonNotice.text = singleInfo.OpenTaskGuide;
            }
        }

        private void OnClickUserCenter(GameObject go)
        {
            PlatformProxy.Instance.UserCenter();
        }

        private void OnClickmContactCS(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.ContactCS);
        }

        private void OnVoicePopValueChange()
        {
            // The label takes the popup's displayed name, while the saved ID comes from the item
            // data set in Init.
            mVoiceNameLabel.text = mVoicePopList.value;

            string voiceID = mVoicePopList.data as string;
            PlayerPrefs.SetString(kPlayerPrefsVoiceID, voiceID);
            VoiceChoice info = ConfigManager.Instance.VoiceChoiceConfig.GetInfo(voiceID);
            // An ID with no config entry is still saved but triggers no reload.
            if(info != null)
            {
                ConfigManager.Instance.ReloadVoiceConfig(info);
            }
        }

        private void CheckUserCenterSupported()
        {
            bool flag = PlatformProxy.Instance.UserCenterSupported();
            // The user center button is hidden on platforms that do not support it.
            mUserCenterButton.gameObject.SetActive(flag);
        }
    }
}
