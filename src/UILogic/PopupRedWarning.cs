/*
 * A warning popup with no widgets. Showing it activates the panel and starts the warning sound.
 * Hiding it deactivates the panel, stops the warning and restarts the background music.
 */
using Common;
using UnityEngine;

namespace UILogic
{
    public class PopupRedWarning : PopupBase
    {
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            SetPanelActive(true);
            Singleton<Common.SoundManager>.Instance.PlayWarning();
        }

        public override void Hide()
        {
            SetPanelActive(false);
            Singleton<Common.SoundManager>.Instance.StopWarning();
            Singleton<Common.SoundManager>.Instance.PlayBackgroundMusic();
        }
    }
}
