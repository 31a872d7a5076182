/*
 * Lets the player use an item on another player, chosen either by name or by numeric ID. ShowPopup
 * stores the goods ID, sets the title from ItemConfig and shows the popup with the name tab
 * selected. On Confirm, InputIsLegal checks the field for the current tab. If the check passes,
 * the name or the ID is serialized to JSON and sent with an item-use message for a count of 1,
 * while the Wait popup covers the screen. The popup stays open until UsePositionPropSuccess hides
 * it, and every Hide clears both inputs through Reset.
 */
using UnityEngine;

namespace UILogic
{    
    public class PopupUsePosition : PopupBase
    {
        /// <summary>
        /// These values are passed to SetTabSelectedState and compared with GetSelectedTabIndex, so
        /// they must match TabScript's tab numbering.
        /// </summary>
        public enum ETabType
        {
            PlayerName = 1,
            PlayerID = 2,
        }

        public UIButton CloseButton;

        public TabScript Tabs;

        public UILabel TitleLabel;

        public UILabel PlayerNameLabel;
        public UIInput PlayerNameInput;
        public UILabel InputNameTipsLabel;

        public UILabel PlayerIDLabel;
        public UIInput PlayerIDInput;
        public UILabel InputIDTipsLabel;

        public UIButton TipsButton;
        public UIButton ComfirmButton;

        /// <summary>
        /// Set by ShowPopup and sent as the item ID in the use message.
        /// </summary>
        private uint mGoodsID;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickCloseButton;
            UIEventListenerEx.Get(Tabs.ToggleArray[0].gameObject).onClick = OnClickPlayerNameTab;
            UIEventListenerEx.Get(Tabs.ToggleArray[1].gameObject).onClick = OnClickPlayerIDTab;
            UIEventListenerEx.Get(PlayerNameInput.gameObject).onSelect = OnSelectPlayerName;
            UIEventListenerEx.Get(PlayerIDInput.gameObject).onSelect = OnSelectPlayerID;
            // Registered on onChange, so OnChangePlayerID runs after each edit of the ID field.
            EventDelegate.Add(PlayerIDInput.onChange, OnChangePlayerID);

            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTipsButton;
            UIEventListenerEx.Get(ComfirmButton.gameObject).onClick = OnClickComfirmButton;
        }

        public override void Reset()
        {
            PlayerNameInput.value = string.Empty;
            PlayerNameLabel.text = string.Empty;

            PlayerIDInput.value = string.Empty;
            PlayerIDLabel.text = string.Empty;

            // With both values now empty and neither field selected, this makes both hint labels
            // visible.
            SetInputTipsVisible(PlayerNameInput, InputNameTipsLabel, false);
            SetInputTipsVisible(PlayerIDInput, InputIDTipsLabel, false);
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            base.Show();

            // Every show starts on the name tab, whichever tab was selected last time.
            SelectTab(PopupUsePosition.ETabType.PlayerName);
        }

        public override void Hide()
        {
            // Reset runs before the panel hides, so the next ShowPopup opens with empty fields and
            // visible hints.
            Reset();
            base.Hide();
        }

        #region Click Event
        private void OnClickCloseButton(GameObject go)
        {
            Hide();
        }

        private void OnClickPlayerNameTab(GameObject go)
        {
        }

        private void OnClickPlayerIDTab(GameObject go)
        {
        }

        private void OnClickTipsButton(GameObject go)
        {
            Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            Common.Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.PositionPropTips);
        }

        private void OnSelectPlayerName(GameObject go, bool state)
        {
            SetInputTipsVisible(PlayerNameInput, InputNameTipsLabel, state);
        }

        private void OnSelectPlayerID(GameObject go, bool state)
        {
            SetInputTipsVisible(PlayerIDInput, InputIDTipsLabel, state);
        }

        private void OnChangePlayerID()
        {
            string str = PlayerIDInput.value;
            // Removes hyphens; for example "12-34" becomes "1234", and the result is also copied
            // into PlayerNameLabel. If assigning the value raises onChange again, that second pass
            // finds no hyphen and changes nothing.
            if (str.Contains("-"))
            {
                PlayerIDInput.value = str.Replace("-", string.Empty);
                PlayerNameLabel.text = PlayerIDInput.value;                
            }                
        }
        
        private void OnClickComfirmButton(GameObject go)
        {
            // When the input is rejected, InputIsLegal has already shown a tip, so nothing is
            // sent.
            if (!InputIsLegal())
            {
                return;
            }
            ItemParamJson jsonItem = new ItemParamJson();
            // The selected tab decides which JSON field is filled; the other field keeps its
            // default value.
            if (Tabs.GetSelectedTabIndex() == (int)ETabType.PlayerName)
            {
                jsonItem.name = PlayerNameInput.value;
            }
            else
            {
                // Convert.ToUInt64 throws on text that is not numeric or does not fit in a ulong.
                jsonItem.id = System.Convert.ToUInt64(PlayerIDInput.value);
            }
            string param = LitJson.JsonMapper.ToJson(jsonItem);
            // The Wait popup is opened before the request is sent; this popup stays visible behind
            // it.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<Network.NetworkClient>.Instance.SendMsgItemUse(mGoodsID, 1, param);
        }

        private bool InputIsLegal()
        {
            Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            if (Tabs.GetSelectedTabIndex() == (int)ETabType.PlayerName)
            {
                string playerName = PlayerNameInput.value;
                if (string.IsNullOrEmpty(playerName))
                {                    
                    FlyTips.ShowSingle(singleInfo.InputIsEmptyTips);
                    return false;
                }
                // Exact, case-sensitive string comparison with the player's own role name.
                if (playerName == Common.Singleton<Data.RoleBaseData>.Instance.RoleName)
                {
                    FlyTips.ShowSingle(singleInfo.PositionIsSelfTips);
                    return false;
                }
            }
            else
            {
                string playerID = PlayerIDInput.value;
                if (string.IsNullOrEmpty(playerID))
                {
                    FlyTips.ShowSingle(singleInfo.InputIsEmptyTips);
                    return false;
                }
                // Parses the ID the same way as the Confirm handler, then rejects the player's own
                // ID.
                if (System.Convert.ToUInt64(playerID) == Common.Singleton<Data.RoleBaseData>.Instance.ID)
                {
                    FlyTips.ShowSingle(singleInfo.PositionIsSelfTips);
                    return false;
                }
            }
            return true;
        }   
        #endregion

        private void SelectTab(PopupUsePosition.ETabType tabType)
        {
            Tabs.SetTabSelectedState((int)tabType);
        }

        /// <summary>
        /// The hint is visible only when the field is not selected and is empty. Traces: selected
        /// gives hidden; deselected with "abc" gives hidden; deselected with "" gives visible.
        /// </summary>
        private void SetInputTipsVisible(UIInput input, UILabel tipsLabel, bool inputSelectState)
        {
            bool visible = !inputSelectState;
            if (inputSelectState == false && (string.IsNullOrEmpty(input.value) == false))
            {
                visible = false;
            }
            Common.BitUnity.SetActiveSelf(tipsLabel.gameObject, visible);
        }
        
        public void ShowPopup(uint goodsID)
        {
            mGoodsID = goodsID;

            // The title shows the item name looked up in ItemConfig by the goods ID.
            Config.ItemInfo info = Common.Singleton<Config.ConfigManager>.Instance.ItemConfig.GetInfo(mGoodsID);
            TitleLabel.text = info.Name;

            Show();
        }

        public void UsePositionPropSuccess()
        {
            Hide();

            Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            FlyTips.ShowSingle(singleInfo.PositionSuccessTips);
        }
    }    
}
