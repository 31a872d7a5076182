/*
 * A panel holding only a close button, which leaves the warehouse scene for the base scene with
 * the Main UI.
 */
using UnityEngine;
using Data;
using Logic;
using Config;
using Common;
using Network;
using Scene;

namespace UILogic
{
    public class UITankDepot : UIBase
    {
        public UIButton mCloseButton; // 关闭按钮

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            
        }

        /// <summary>
        /// Closing does nothing unless the current scene is Warehouse.
        /// </summary>
        private void OnClickClose(GameObject go)
        {
			if (SceneType.Warehouse == Singleton<SceneManager>.Instance.CurrSceneType)
			{
				Common.Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base, UIType.Main, true);
			}
        }

    }
}
