/*
 * Settings panel for background music, sound effects, building tips and the voice pack. Each
 * toggle button calls its manager, then reads the state back and redraws its icon from the icon
 * config. The voice list is built from the voice choice config, with the config keys stored as
 * item data. The chosen key is saved under the "voiceID" player preference, which is the same key
 * read on Init to restore the label. Picking a voice also reloads the voice config.
 */
using Config;
using Logic;
using UnityEngine;
using System.Collections.Generic;
using Common;
namespace UILogic
{
    public class UIOtherSet : UIBase
    {
        public UIButton mCloseButton;
        public UIButton mMusicButton;
        public UISprite mMusicSprite;
        public UIButton mSoundEffectButton;
        public UISprite mSoundEffectSprite;
        public UIButton mBuildingTipsButton;
        public UISprite mBuildingTipsSprite;
        public UIPopupList mVoicePopList;
        public UILabel mVoiceNameLabel;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // Only the music and sound effect icons are set here; the building tips icon changes
            // only when that button is clicked.
            SetButtonSwitchIcon(SoundManager.Instance.IsOpenMusic, mMusicButton, mMusicSprite);
            SetButtonSwitchIcon(SoundManager.Instance.IsOpenSoundEffect, mSoundEffectButton, mSoundEffectSprite);
            InitPopupList();
        }

        void InitPopupList()
        {
            // Clears the list first so that running Init again does not add every voice twice.
            mVoicePopList.Clear();

            Dictionary<string, VoiceChoice> voiceTable = Singleton<ConfigManager>.Instance.VoiceChoiceConfig.GetInfoDict();
            foreach (var kv in voiceTable)
            {
                // The display name becomes the item text and the config key becomes its data;
                // OnVoicePopValueChange reads the key back through data.
                mVoicePopList.AddItem(kv.Value.Name, kv.Key);
            }

            string voiceID = PlayerPrefs.GetString("voiceID");
            VoiceChoice voiceChoice = null;
            if (!string.IsNullOrEmpty(voiceID))
            {
                voiceTable.TryGetValue(voiceID, out voiceChoice);
            }
            // Falls back to the voice with key "1" when nothing is saved or the saved key is no
            // longer in the config. The dictionary indexer throws if "1" is absent.
            if (voiceChoice == null)
            {
                voiceChoice = voiceTable["1"];
            }
            mVoiceNameLabel.text = voiceChoice.Name;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mMusicButton.gameObject).onClick = OnClickMusic;
            UIEventListenerEx.Get(mSoundEffectButton.gameObject).onClick = OnClickSoundEffect;
            UIEventListenerEx.Get(mBuildingTipsButton.gameObject).onClick = OnClickBuildingTips;

            // Clears existing handlers before adding one, so binding more than once does not fire
            // the change handler several times.
            mVoicePopList.onChange.Clear();
            EventDelegate onchange = new EventDelegate(OnVoicePopValueChange);
            mVoicePopList.onChange.Add(onchange);
        }

        public override void Reset() { }

        public override void RegisterEvent() { }

        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Set);
        }

        private void OnVoicePopValueChange()
        {
            // The popup value is the item text, that is the voice name, while the key comes from
            // data.
            mVoiceNameLabel.text = mVoicePopList.value;
            string id = mVoicePopList.data as string;
            PlayerPrefs.SetString("voiceID", id);
            
            VoiceChoice voiceChoice = Singleton<ConfigManager>.Instance.VoiceChoiceConfig.GetInfo(id);
            if (voiceChoice != null)
            {
                // The voice config is reloaded only when the key matches a config entry; the
                // preference is saved either way.
                Singleton<ConfigManager>.Instance.ReloadVoiceConfig(voiceChoice);
            }
        }

        private void OnClickMusic(GameObject go)
        {
            SoundManager.Instance.SetBackgroundMusic();
            // Reads the state back after the call, so the icon matches whatever state SoundManager
            // is left in.
            SetButtonSwitchIcon(SoundManager.Instance.IsOpenMusic, mMusicButton, mMusicSprite);
        }

        private void OnClickSoundEffect(GameObject go)
        {
            SoundManager.Instance.SetSoundEffect();
            SetButtonSwitchIcon(SoundManager.Instance.IsOpenSoundEffect, mSoundEffectButton, mSoundEffectSprite);
        }

        private void OnClickBuildingTips(GameObject go)
        {
            FollowTargetUIRoot.SetRootObjectActive();
            SetButtonSwitchIcon(FollowTargetUIRoot.IsOpenBuildingTips, mBuildingTipsButton, mBuildingTipsSprite);
        }

        /// <summary>
        /// A state of 0 counts as off and any other value as on. The icon is applied to both the
        /// button's normal sprite and the separate sprite.
        /// </summary>
        private void SetButtonSwitchIcon(int switchState, UIButton btn, UISprite sprite)
        {
            IconInfo iconInfo = Singleton<ConfigManager>.Instance.IconConfig.GetInfo();
            if (switchState == 0)
            {
                btn.normalSprite = iconInfo.Off;
                sprite.spriteName = iconInfo.Off;
            }
            else
            {
                btn.normalSprite = iconInfo.Open;
                sprite.spriteName = iconInfo.Open;
            }
        }
    }
}
