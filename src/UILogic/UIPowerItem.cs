/*
 * Renders one power-guide row. FillData sets the id, name, icon and goto callback from
 * PowerLeadConfig, RefreshItem writes a percentage and a description from a PowerDynamicInfo, and
 * tapping the icon shows the config tip for the stored id. PowerDynamicInfo is a plain holder for
 * a fraction and a text.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIPowerItem : UIItemBase
    {
        #region 外部变量
        public UISprite mIconSprite;
        public UILabel mNameLabel;
        public UILabel mDescLabel;
        public UILabel mPercentLabel;
        public UISlider mSlider;
        public UIButtonEx mGotoButton;
        #endregion

        #region 私有变量
        private uint mID;
        #endregion

        #region 访问器
        public uint ID
        {
            get
            {
                return mID;
            }
        }
        #endregion

        #region 公有方法
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mIconSprite.gameObject).onClick = OnClickIcon;
        }

        public override void Reset()
        {
        }

        void OnClickIcon(GameObject go)
        {
            PowerLeadInfo powerInfo = ConfigManager.Instance.PowerLeadConfig.GetInfo(mID);
            string words = powerInfo.tips;
            PopupManager.Instance.TipsPopup.ShowTips(words);
        }

        public void FillData(uint id, UIEventListener.VoidDelegate gotoFunc)
        {
            // OnClickIcon looks up this stored id later, so FillData must come before any icon
            // click.
            mID = id;
            PowerLeadInfo powerInfo = ConfigManager.Instance.PowerLeadConfig.GetInfo(id);
            mNameLabel.text = powerInfo.name;
            // The atlas is resolved from the icon name before the sprite name is set on it.
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(powerInfo.icon);
            mIconSprite.spriteName = powerInfo.icon;

            // The goto action comes from the caller, so each row can route to a different screen.
            UIEventListenerEx.Get(mGotoButton.gameObject).onClick = gotoFunc;
        }

        public void SetGotoEnabled(bool flag)
        {
            mGotoButton.isEnabled = flag;
        }

        public void RefreshItem(PowerDynamicInfo info)
        {
            // Percent is a fraction from 0 to 1: 0.4567 shows as 45.67% and sets the slider to
            // 0.4567.
            mPercentLabel.text = (info.Percent * 100f).ToString("f2") + "%";
            mSlider.value = info.Percent;
            mDescLabel.text = info.Desc;
        }
        #endregion
    }

    public class PowerDynamicInfo
    {
        private float mPercent;
        private string mDesc;

        public float Percent
        {
            get
            {
                return mPercent;
            }
            set
            {
                mPercent = value;
            }
        }

        public string Desc
        {
            get
            {
                return mDesc;
            }
            set
            {
                mDesc = value;
            }
        }
    }
}
