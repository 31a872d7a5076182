/*
 * Renders one server entry in the server list and reacts when it is clicked. UIServerList.AddItem
 * creates each entry from a prefab, runs its lifecycle calls and then calls FillData. A click
 * reads the list's ShowType and current selection and updates CurSelectServerID on the shared
 * UIServerList. It then asks the list to re-highlight every entry, so only entries matching the
 * current ID look selected.
 */
using Config;
using UnityEngine;

namespace UILogic
{
    public class UIServerItem : UIItemBase
    {
        public UIServerItem()
        {
        }

        /// <summary>
        /// 比如for循环里预先取出多个同类对象时需要重置，否则会出现刷新上的问题
        /// </summary>
        public override void Reset()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mServerButton.gameObject).onClick = OnClickServer;
        }

        public override void Init()
        {

        }

        /// <summary>
        /// 依赖于NGUI控件功能，与游戏功能无关
        /// </summary>
        public override void CheckWidgets()
        {

        }

        /// <summary>
        /// The selection refresh at the end runs for both show types, and also when the clicked
        /// server was already selected, so the highlight always follows CurSelectServerID.
        /// </summary>
        private void OnClickServer(GameObject go)
        {
            EServerListShowType showType = UIManager.Instance.ServerListUI.ShowType;
            switch (showType)
            {
                case EServerListShowType.InGame:
                    InGameSelectServer();
                    break;

                case EServerListShowType.NotInGame:
                    NotInGameSelectServer();
                    break;

                default:
                    break;
            }

            UIManager.Instance.ServerListUI.SetSelectCurServerItem();
        }

        /// <summary>
        /// Clicking the server that is already selected only shows a tip and changes nothing.
        /// Otherwise the new ID is stored and saved as the recent login before the platform logout
        /// is requested.
        /// </summary>
        private void InGameSelectServer()
        {
            int serverID = UIManager.Instance.ServerListUI.CurSelectServerID;
            if (mServerID == serverID)
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                PopupManager.Instance.ComfirmPopup.ShowTips(singleInfo.selectServerTips);
                return;
            }

            UIManager.Instance.ServerListUI.CurSelectServerID = mServerID;
            UIManager.Instance.ServerListUI.SaveRecentLoginServer();
            Plugin.PlatformProxy.Instance.Logout();
        }

        /// <summary>
        /// Outside the game the choice is not saved to PlayerPrefs here; it only updates the login
        /// screen's server name and switches back to that screen.
        /// </summary>
        private void NotInGameSelectServer()
        {
            UIManager.Instance.ServerListUI.CurSelectServerID = mServerID;
            UIManager.Instance.LoginUI.SetServerName();
            UIManager.Instance.ShowUI(UIType.Login);
        }

        public void FillData(ServerListInfo info)
        {
            mServerID = info.Id;
            mServerNameLabel.text = info.Name;

            string spriteName = null;
            if (info.IsOpen)
            {
                // Open servers get an icon name built from the prefix plus State, e.g. State 2
                // gives "ServerState2". Closed servers always use cCloseIcon, whatever their
                // State.
                spriteName = cStateIconPrefix + info.State;
            }
            else
            {
                spriteName = cCloseIcon;
            }

            mStateSprite.spriteName = spriteName;
        }

        public void SetItemSelectedState(bool flag)
        {
            IconInfo iconInfo = ConfigManager.Instance.IconConfig.GetInfo();
            if (flag)
            {
                // The button's normalSprite is set along with the sprite, so the button shows the
                // same selected or unselected image when it returns to its normal state.
                mServerSprite.spriteName = iconInfo.SelectServerItem;
                mServerButton.normalSprite = iconInfo.SelectServerItem;
            }
            else
            {
                mServerSprite.spriteName = iconInfo.UnSelectServerItem;
                mServerButton.normalSprite = iconInfo.UnSelectServerItem;
            }
        }

        const string cStateIconPrefix = "ServerState";
        const string cCloseIcon = "ServerState4";

        public UISprite mServerSprite;
        public UIButton mServerButton;
        public UILabel mServerNameLabel;
        public UISprite mStateSprite;

        int mServerID;
        public int ServerID
        {
            get { return mServerID; }
        }
    }
}
