/*
 * Holds one cell of the depot's chip grid. FillData binds the cell to a slot index and item, takes
 * quality from the part config's Class, shows the count, and loads frame and icon sprites from the
 * item config. Reset puts the cell back to its empty state: index -1, zero IDs, hidden frame and
 * disabled collider. Clicking the icon shows a fixed tip when the item is the formula config's
 * OmnipotentItem. For any other item it opens the chip info popup with this cell's ID and count.
 */
using Common;
using Config;
using Data;
using UnityEngine;

namespace UILogic
{
    public class UIDepotChipItem : UIItemBase
    {
        public UISprite mBoxSprite;
        public UISprite mIconSprite;
        public UILabel mCountLabel;
        public BoxCollider mBoxCollider;

        private uint mID;
        private uint mQuality;
        private uint mCount;
        /// <summary>
        /// -1 means the cell is bound to no slot; Reset restores this value and FillData overwrites
        /// it.
        /// </summary>
        private int mIndex = -1;


        public int Index
        {
            get { return mIndex;}
            set { mIndex = value;}
        }

        public uint ID
        {
            get { return mID;}
        }

        public uint Quality
        {
            get { return mQuality;}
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

        public override void Reset()
        {
            mIndex = -1;

            mID = 0;
            mCount = 0;
            mQuality = 0;
            mBoxSprite.gameObject.SetActive(false);
            // FillData turns the frame and collider back on when the cell is bound again.
            mBoxCollider.enabled = false;
        }

        private void OnClickIcon(GameObject go)
        {
            PartFormulaInfo formulaInfo = Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo();
            if (mID == formulaInfo.OmnipotentItem)
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.ClickOmnipotentChipTips);
                return;
            }

            Singleton<PopupManager>.Instance.ChipInfoPopup.ShowChipInfo(mID, mCount);
        }

        public void FillData(int index, ItemData chipData)
        {
            // The part config is looked up before any field is set, and its Class becomes the
            // cell's quality.
            PartInfo info = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(chipData.ItemID);

            mIndex = index;

            mID = chipData.ItemID;
            mQuality = info.Class;
            // SetCount reads mID to find the required count, so mID must be assigned before this
            // call.
            SetCount(chipData.Count);
            mBoxSprite.gameObject.SetActive(true);
            mBoxCollider.enabled = true;

            ItemInfo itemInfo = Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(chipData.ItemID);

            // Each sprite's atlas is resolved from the same name string that is then set as its
            // spriteName.
            mBoxSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            mBoxSprite.spriteName = itemInfo.iconbg;

            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            mIconSprite.spriteName = itemInfo.icon;
        }

        public void SetCount(uint count)
        {
            mCount = count;

            // Picks the colour format by comparing the count with the part's ComposeReqCount. With
            // a requirement of 10, a count of 7 uses the not-enough format and shows "x7"; a count
            // of 10 uses the enough format.
            if (mCount < Singleton<ConfigManager>.Instance.PartConfig.GetInfo(mID).ComposeReqCount)
            {
                mCountLabel.text = string.Format(Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().chipCountNotEnoughColor, "x" + count);
            }
            else
            {
                mCountLabel.text = string.Format(Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().chipCountEnoughColor, "x" + count);

            }
        }
    }
}
