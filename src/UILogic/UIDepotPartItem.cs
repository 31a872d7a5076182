/*
 * Holds one cell of the depot's part grid. FillData binds the cell to a slot index and an
 * ItemData, takes quality from the part's Class, and shows the strength level and refit level.
 * Clicking the icon builds a PartPopupInfo from several configs: part, part class, item and tank
 * name. It adds the bonus text from Global.AnalyzePartAddInfo and opens the part info popup. The
 * two Refresh methods change the stored levels and labels only when the given UID matches this
 * cell's part, so a caller can send them to every cell.
 */
using Common;
using Config;
using Data;
using UnityEngine;

namespace UILogic
{
    public class UIDepotPartItem : UIItemBase
    {
        public UISprite mBoxSprite;
        public UISprite mIconSprite;
        public UILabel mStrengthLabel;
        public UILabel mReformLabel;
        public BoxCollider mBoxCollider;

        private uint mQuality;
        /// <summary>
        /// Starts as a new ItemData, so the ItemData getter returns an object even before FillData
        /// runs.
        /// </summary>
        private ItemData mItemData = new ItemData();
        private int mIndex = -1;


        public ItemData ItemData
        {
            get { return mItemData; }
        }

        public int Index
        {
            set { mIndex = value; }
            get { return mIndex; }
        }


        public uint Quality
        {
            get { return mQuality; }
        }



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

        /// <summary>
        /// Reset clears the index, quality, frame and collider, but keeps mItemData, so ItemData
        /// still returns the last bound item.
        /// </summary>
        public override void Reset()
        {
            mIndex = -1;

            mQuality = 0;
            mBoxSprite.gameObject.SetActive(false);
            mBoxCollider.enabled = false;
        }

        private void OnClickIcon(GameObject go)
        {
            ShowPartPopupInfo();
        }


        public void FillData(int index, ItemData data)
        {
            PartInfo info = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(data.ItemID);

            mIndex = index;
            mItemData = data;
            mQuality = info.Class;
            mBoxSprite.gameObject.SetActive(true);
            mBoxCollider.enabled = true;

            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(mItemData.ItemID);
            mBoxSprite.spriteName = itemInfo.iconbg;
            mIconSprite.spriteName = itemInfo.icon;
            // Strength is shown with a "Lv." prefix and refit as a bare number; RefreshPartSLvl
            // and RefreshPartRLvl write the same formats.
            mStrengthLabel.text = "Lv." + mItemData.Part.StrengthLvl;
            mReformLabel.text = mItemData.Part.RefitLvl.ToString();
        }

        private void ShowPartPopupInfo()
        {
            PartInfo ControlPartInfo = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(mItemData.ItemID);

            // The part's Class selects the class entry whose partName becomes the popup title.
            PartClassInfo partClassInfo = Singleton<ConfigManager>.Instance.PartClassConfig.GetInfo(ControlPartInfo.Class);
            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(mItemData.ItemID);

            PartPopupInfo partInfo = new PartPopupInfo();
            partInfo.ItemID = mItemData.ItemID;
            partInfo.UID = mItemData.Part.UID;
            partInfo.StrengthLvl = mItemData.Part.StrengthLvl;
            partInfo.ReformLvl = mItemData.Part.RefitLvl;
            partInfo.Title = partClassInfo.partName;
            partInfo.Name = itemInfo.Name;
            partInfo.Icon = itemInfo.icon;
            partInfo.IconGround = itemInfo.iconbg;

            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // The partForInfo template receives, as {0}, the tank-type name looked up by the
            // part's TankType.
            partInfo.ForInfo = string.Format(singleInfo.partForInfo, Singleton<ConfigManager>.Instance.PartTankNameConfig.GetInfo(ControlPartInfo.TankType).name);
            // The bonus text is computed from the current strength and refit levels, so it
            // reflects any Refresh calls made earlier.
            partInfo.PartAdd = Global.AnalyzePartAddInfo(mItemData.ItemID, mItemData.Part.StrengthLvl, mItemData.Part.RefitLvl);

            Singleton<PopupManager>.Instance.PartInfoPopup.ShowPartInfo(true, false, partInfo);
        }

        public void RefreshPartSLvl(uint uID, uint sLvl)
        {
            // The update is ignored unless the UID matches the bound part, so cells holding other
            // parts keep their values.
            if (uID == mItemData.Part.UID)
            {
                mItemData.Part.StrengthLvl = sLvl;
                mStrengthLabel.text = "Lv." + sLvl;
            }
        }

        public void RefreshPartRLvl(uint uID, uint rLvl)
        {
            if (uID == mItemData.Part.UID)
            {
                mItemData.Part.RefitLvl = rLvl;
                mReformLabel.text = rLvl.ToString();
            }
        }

    }
}
