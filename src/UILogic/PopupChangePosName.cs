/*
 * Lets the player rename a guild position. ShowPopup stores the position and fills the description
 * with its current name from ToPosStr. Send refuses an empty name with a tip; otherwise it shows
 * the Wait popup, sends the new name with the position and closes. Both ways of closing go through
 * HideUI, which clears the input so the next opening starts empty.
 */
using UnityEngine;
using Common;
using Config;
using packet;

namespace UILogic
{
    /// <summary>
    /// <Configuration>
    /// <AutoGenerateBindings>True</AutoGenerateBindings>
    /// <GenerateCBinding>False</GenerateCBinding>
    /// <GenerateLuaBinding>True</GenerateLuaBinding>
    /// <GenerateJSBinding>False</GenerateJSBinding>
    /// <GenerateJSBindingD>False</GenerateJSBindingD>
    /// <SaveBindingsPath>GameRes/scripts/Logic/</SaveBindingsPath>
    /// <OverWriteExistingFiles>True</OverWriteExistingFiles>
    /// </Configuration>
    /// </summary>
    public class PopupChangePosName : PopupBase
    {
        public UILabel mDesLabel;

        public UIInput mInput;

        public UIButton mCloseButton;
        public UIButton mSendButton;

        /// <summary>
        /// Position being renamed, set by ShowPopup and sent by OnClickSend.
        /// </summary>
        uint mPos;
        //构造函数
        public PopupChangePosName()
		{}
        public override void CheckWidgets()
        {}

        public override void Init()
        {}

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mSendButton.gameObject).onClick = OnClickSend;
        }

        public override void Reset()
        { }
		
		void OnClickClose(GameObject go)
		{
            HideUI();
		}

        void HideUI()
        {
            mInput.value = string.Empty;
            Singleton<PopupManager>.Instance.HidePopup(PopupType.GuildChangePosName);
        }

        void OnClickSend(GameObject go)
        {
            // Null or empty input shows a tip and keeps the popup open; text made only of spaces
            // is not rejected here.
            if (string.IsNullOrEmpty(mInput.value))
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.GuildChangePosNameNullTips);
                return;
            }

            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<Network.NetworkClient>.Instance.SendChangePosName(mPos, mInput.value);

            // The popup closes right after sending instead of waiting for a reply.
            HideUI();
        }

        public void ShowPopup(uint pos)
        {
            mPos = pos;
            SingleInfo tbl = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mDesLabel.text = string.Format(tbl.GuildChangePosNameDesStr, Data.RoleGuildData.Instance.ToPosStr(pos));
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.GuildChangePosName);
        }
    }
}
