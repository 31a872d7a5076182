/*
 * Shows one depot material row filled from a DepotMaterialInfo. FillData sets the icon,
 * background, name and description, and shows a count of 0 through the shared count template.
 * SetCount later replaces that count with the amount formatted by Global.ResToDownString.
 */
using Common;
using Config;

namespace UILogic
{
    public class UIDepotMaterialItem : UIItemBase
    {
        public UISprite mIconGroundSprite;
        public UISprite mIconSprite;
        public UILabel mNameLabel;
        public UILabel mCountLabel;
        public UILabel mDescLabel;


        private uint mID;

        public uint ID
        {
            get { return mID; }
        }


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

        public void FillData(DepotMaterialInfo info)
        {
            mID = info.ID;

            mIconGroundSprite.spriteName = info.iconbg;
            mIconSprite.spriteName = info.icon;
            mNameLabel.text = info.name;
            mDescLabel.text = info.description;

            string str = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().count;
            // The initial 0 is passed as a raw number, while SetCount passes a formatted string
            // into the same template.
            mCountLabel.text = string.Format(str, 0);
        }

        public void SetCount(uint count)
        {
            string str = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().count;
            mCountLabel.text = string.Format(str, Global.ResToDownString(count));
            
        }
    }
}
