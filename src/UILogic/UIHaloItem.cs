/*
 * Shows one halo (tank buff) icon and keeps the tank whose buff it stands for. FillData shows the
 * sprite and loads the buff group, icon, value and description from the tank's attributes.
 * SetAlikeHalo merges another tank of the same Type and keeps the buff with the larger absolute
 * value. A click shows the stored description as a tip, and HideHalo clears everything and hides
 * the sprite.
 */
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    /// <summary>
    /// 光环项
    /// </summary>
    public class UIHaloItem : UIItemBase
    {
        public UISprite        HaloSprite;                          ///光环

        public UILabel         BuffLabel;

        private uint           mTankID      = 0u;
        private uint           mBuffGroup   = 0u;
        /// <summary>
        /// Compared by absolute value, so a negative buff counts by its size.
        /// </summary>
        private float          mBuffVal     = 0f;
        private string         mHaloDesc    = string.Empty;

        public uint TankID
        {
            get 
            {
                return mTankID; 
            }
        }

        public uint BuffGroup
        {
            get
            {
                return mBuffGroup;
            }
        }

        public override void CheckWidgets()
        {          
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(HaloSprite.gameObject).onClick          = OnClickHalo;
        }

        public override void Reset()
        {
        }

        private void OnClickHalo(GameObject go)
        {
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(mHaloDesc);
        }

        public void FillData(uint tankID)
        {
            // Re-activates the sprite because HideHalo deactivates it.
            BitUnity.SetActiveSelf(HaloSprite.gameObject, true);

            mTankID                      = tankID;
            TankAttrInfo tankInfo        = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(mTankID);
            mBuffGroup                   = tankInfo.BuffGroup;
            HaloSprite.atlas             = AllAtlas.Instance.GetAtlas(tankInfo.BuffIcon);
            HaloSprite.spriteName        = tankInfo.BuffIcon;
            SetHaloInfo();
        }

        private void SetHaloInfo()
        {            
            TankAttrInfo tankInfo        = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(mTankID);
            mBuffVal                     = (float)tankInfo.BuffVal;
            mHaloDesc                    =  tankInfo.BuffDesc;
        }

        /// <summary>
        /// Returns true whenever the Types match, even if the current tank is kept, and false
        /// otherwise. With a current value of -0.2 and a new value of 0.15, the current tank stays.
        /// On a swap only the tank id, value and description change; the icon and mBuffGroup keep
        /// the first tank's values.
        /// </summary>
        public bool SetAlikeHalo(uint tankID)
        {
            TankAttrInfo curTankInfo     = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID);
            TankAttrInfo tankInfo        = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(mTankID);
            if (curTankInfo.Type == tankInfo.Type)
            {
                 if (Mathf.Abs((float)curTankInfo.BuffVal) > Mathf.Abs(mBuffVal))
                 {
                     mTankID = tankID;
                     SetHaloInfo();
                 }
                 return true;
            }
            return false;
        }

        /// <summary>
        /// Resets every field, so TankID and BuffGroup read 0 afterwards.
        /// </summary>
        public void HideHalo()
        {
            mTankID                      = 0u;
            mBuffGroup                   = 0u;
            mBuffVal                     = 0f;
            mHaloDesc                    = string.Empty;
            BitUnity.SetActiveSelf(HaloSprite.gameObject, false);
        }
    }  
}
