/*
 * Asks the player to confirm quitting. Confirm hides the popup and then calls Exit on the platform
 * proxy; cancel only hides the popup. Neither button does anything else, and no state is kept
 * between openings.
 */
using UnityEngine;

namespace UILogic
{
    public class PopupQuitGame : PopupBase
    {
        public UIButton ComfirmButton;
        public UIButton CancelButton;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(ComfirmButton.gameObject).onClick = OnClickComfirm;
            UIEventListenerEx.Get(CancelButton.gameObject).onClick = OnClickCancel;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickComfirm(GameObject go)
        {
            Hide();
            Common.Singleton<Plugin.PlatformProxy>.Instance.Exit();
        }

        private void OnClickCancel(GameObject go)
        {
            Hide();
        }
    }
}
