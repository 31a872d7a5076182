/*
 * Store entry for one currency resource. It fills its name and two icons from the store-type
 * config, shows the player's current gold through a config format string, and opens the recharge
 * panel when its button is clicked.
 */
using UnityEngine;
using Config;
using Common;
using Data;

namespace UILogic
{
    public class UIGoldStoreItem : UIResStoreItem
    {
        public UISprite mGoldGroundSprite;

        public UILabel mOwnGoldCountLabel;

        public UIButton mRechargeButton;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mRechargeButton.gameObject).onClick = OnClickRecharge;
        }

        public override void Reset()
        {

        }

        private void OnClickRecharge(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Recharge);
        }

        /// <summary>
        /// Stores the type in the inherited mResType and uses that type's config entry for the name
        /// label and both sprites.
        /// </summary>
        public void FillConfigData(uint type)
        {
            mResType = type;
            StoreTypeInfo info = ConfigManager.Instance.StoreTypeConfig.GetInfo(type);
            mResNameLabel.text = info.name;

            // Each sprite's atlas is looked up by the same name that then becomes its sprite name.
            mGoldGroundSprite.atlas = AllAtlas.Instance.GetAtlas(info.iconGround);
            mGoldGroundSprite.spriteName = info.iconGround;
             

            mResSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            mResSprite.spriteName = info.icon;

        }


        /// <summary>
        /// Reads RoleBaseData gold at call time, so the label changes only when this is called
        /// again.
        /// </summary>
        public void SetGoldCount()
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            mOwnGoldCountLabel.text = string.Format(info.ownGoldCount, RoleBaseData.Instance.Gold);
        }
    }
}
