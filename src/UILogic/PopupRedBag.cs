/*
 * Lets the player use a red bag item on a target chosen by name or by numeric id, with a slider
 * for how many to use. InitSlider opens the popup, sets the slider range and resets the count and
 * player id. The slider reports back through UpdateSliderCount. Confirming builds a JSON parameter
 * with the id and name, sends an item-use request behind the wait popup and hides the panel.
 */
using System;
using Common;
using LitJson;
using Logic;
using UnityEngine;

namespace UILogic
{
    public class PopupRedBag : PopupBase
    {
        public SliderGO mSliderGo;
        public UIButton mCloseBtn;
        public UIButton mConfirmBtn;
        public UIButton mSelectNameBtn;
        public UIButton mSelectIdBtn;

        public UILabel mNameLabel;
        public UILabel mIdLabel;
        public UIInput mNameInput;
        public UIInput mIdInput;
        public UILabel mCountLabel;
        public UILabel mSliderValueLabel;

        /// <summary>
        /// Which input the confirm reads; set by OnChangeType and starting on the name input.
        /// </summary>
        SeltectType m_type = SeltectType.Name_Type;
        private uint mId = 0;
        private uint mCount = 0;
        private ulong mPlayerId = 0;
        private Config.SingleInfo mSingleInfo;

        public override void CheckWidgets()
        {
            // Restricts the id box to integer text so that it can be parsed on confirm.
            mIdInput.validation = UIInput.Validation.Integer;
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseBtn.gameObject).onClick = this.OnClosePopupUI;
            UIEventListenerEx.Get(mConfirmBtn.gameObject).onClick = this.OnConfirmHandler;
            UIEventListenerEx.Get(mSelectNameBtn.gameObject).onClick = this.OnChangeType;
            UIEventListenerEx.Get(mSelectIdBtn.gameObject).onClick = this.OnChangeType;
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
        }

        public override void Hide()
        {
            SetPanelActive(false);
        }

        private void OnClosePopupUI(GameObject go)
        {
            // Calls the base Hide rather than this class's override, which only hides the panel.
            base.Hide();
        }

        private void OnConfirmHandler(GameObject go)
        {
            string inputString = string.Empty;
            if (m_type == SeltectType.Name_Type)
            {
                inputString = mNameInput.value;
            }
            else
            {
                inputString = mIdInput.value;

                // In id mode the parsed id replaces mPlayerId; in name mode mPlayerId keeps the 0
                // set by InitSlider.
                if (!string.IsNullOrEmpty(mIdInput.value))
                {
                    mPlayerId = UInt64.Parse(mIdInput.value);
                }
            }

            if (string.IsNullOrEmpty(inputString))
            {                
                FlyTips.ShowSingle(GetSingleInfo().RedBagInputTips);
                return;
            }

            // Both fields are always sent whatever the mode: the id (0 unless id mode) and
            // whatever is in the name box.
            ItemParamJson param = new ItemParamJson();
            param.id = mPlayerId;
            param.name = mNameInput.value;
            string str = JsonMapper.ToJson(param);

            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<Network.NetworkClient>.Instance.SendMsgItemUse(mId, mCount, str);
            this.Hide();
        }

        private void OnChangeType(GameObject go)
        {
            // The two buttons are told apart by GameObject name, so they must have different
            // names.
            if (go.name.Equals(mSelectNameBtn.gameObject.name))
            {
                m_type = SeltectType.Name_Type;
            }
            else
            {
                m_type = SeltectType.Id_Type;
            }
        }

        public void InitSlider(int count = 0, uint itemId = 0)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.RedBag);
            this.mSliderGo.Init(this.UpdateSliderCount, count);
            this.mSliderGo.SetStartValue(1);
            this.mId = itemId;
            this.mCount = 1;
            this.mPlayerId = 0;
        }

        /// <summary>
        /// The slider value is shown in the formatted count text and in the value label, and stored
        /// as the amount to use.
        /// </summary>
        private void UpdateSliderCount(int count = -1)
        {
            this.mCountLabel.text = string.Format(this.GetSingleInfo().RedBagCountStr, count.ToString());
            this.mSliderValueLabel.text = count.ToString();
            this.mCount = (uint)count;
        }

        /// <summary>
        /// Reads the config once and caches it for later calls.
        /// </summary>
        private Config.SingleInfo GetSingleInfo()
        {
            if(mSingleInfo == null)
            {
                mSingleInfo = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            }
            return mSingleInfo;
        }
    }
}
