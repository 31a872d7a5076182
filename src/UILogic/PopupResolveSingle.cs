/*
 * Shows a popup with the returns of decomposing one part or one stack of chips, and sends the
 * request on confirm. ShowResolveInfo reads the item's type and class from config and computes the
 * component, amethyst and reform-item returns. It keeps them in mResolveItemsInfoList and creates
 * one UIResolveItem row per entry in the grid. The saved mType, mUID, mItemID and mCount decide
 * which network message confirm sends. ResolveSuccess later reuses the same list to build the
 * reward tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Config;
using Network;
using Data;

using Common;


namespace UILogic
{
    /// <summary>
    /// One preview row: display name, icon background, icon and amount.
    /// </summary>
    public class ResolveItemsInfo
    {
        public string name;
        public string iconGround;
        public string icon;
        public uint count;
    }


    public class PopupResolveSingle : PopupBase
    {
        public UIButton mCloseButton;
        public UILabel mTitleLabel;
        public UIGrid mGrid;
        public UIButton mComfirmButton;
        public UIButton mCancelButton;


        private uint mItemID;
        private uint mUID;
        /// <summary>
        /// Part type read from config: 1 is a single part sent by UID, 2 is a chip stack sent by
        /// item ID and count.
        /// </summary>
        private uint mType;
        private uint mCount;

        /// <summary>
        /// Kept after the popup is filled, because ResolveSuccess builds its tip from these
        /// entries.
        /// </summary>
        private List<ResolveItemsInfo> mResolveItemsInfoList = new List<ResolveItemsInfo>();
        /// <summary>
        /// Row scripts created by AddResolveItem. ResetData destroys their game objects before a
        /// new preview.
        /// </summary>
        private List<UIResolveItem> mResolveItemList = new List<UIResolveItem>();


        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = OnClickComfirm;
            UIEventListenerEx.Get(mCancelButton.gameObject).onClick = OnClickCancel;
        }

        public override void Reset()
        {
            ResetData();
        }

        public override void RegisterEvent()
        {
        }




        //点击事件
        void OnClickClose(GameObject go)
        {
            Hide();
        }

        void OnClickComfirm(GameObject go)
        {
            switch (mType)
            {
                case 1:
                    NetworkClient.Instance.SendMsgDecPart(mUID);
                    break;
                case 2:
                    NetworkClient.Instance.SendMsgDecPiece(mItemID, mCount);
                    break;
            }
        }

        void OnClickCancel(GameObject go)
        {
            Hide();
        }


        /// <summary>
        /// Destroys every created row and empties both lists, so refilling never stacks rows from
        /// an earlier preview.
        /// </summary>
        void ResetData()
        {
            mResolveItemsInfoList.Clear();

            for (int i = mResolveItemList.Count - 1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(mResolveItemList[i].gameObject);
            }
            mResolveItemList.Clear();
        }

        /// <summary>
        /// Count is only used for chips and defaults to 0, which makes the chip component return 0.
        /// Reset runs first, so rows from an earlier preview are gone before new ones are added.
        /// </summary>
        public void ShowResolveInfo(uint itemID, uint uID, uint count = 0)
        {
            //reset
            Reset();

            mItemID = itemID;
            mUID = uID;
            mCount = count;

            uint iComponentRetCount = 0;
            uint iAmethystRetCount = 0;
            Dictionary<uint, uint> dicReformRet = new Dictionary<uint, uint>();

            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(itemID);
            EPartClass partClass = (EPartClass)partInfo.Class;
            PartFormulaInfo formulaInfo = ConfigManager.Instance.PartFormulaConfig.GetInfo();
            mType = partInfo.Type;
            // Single-part path. The strength refund and reform items are taken for the part's
            // class without checking the levels, unlike the batch popup.
            if (mType == 1)
            {
                mTitleLabel.text = ConfigManager.Instance.PartClassConfig.GetInfo(partInfo.Class).partName;

                uint iStrengthLvl = RoleItemData.Instance.GetPartStrengthLvl(uID);
                PartStrengthInfo strengthInfo = ConfigManager.Instance.PartStrengthConfig.GetInfo(iStrengthLvl);
                uint iReformLvl = RoleItemData.Instance.GetPartReformLvl(uID);
                PartReformInfo reformInfo = ConfigManager.Instance.PartReformConfig.GetInfo(iReformLvl);

                switch (partClass)
                {
                    case EPartClass.Lv1:
                        iComponentRetCount = formulaInfo.DecPartClass1GetCount;
                        iAmethystRetCount = strengthInfo.Class1Return;
                        dicReformRet = Global.AnalyzeReformReqStr(reformInfo.Class1Return);
                        break;
                    case EPartClass.Lv2:
                        iComponentRetCount = formulaInfo.DecPartClass2GetCount;
                        iAmethystRetCount = strengthInfo.Class2Return;
                        dicReformRet = Global.AnalyzeReformReqStr(reformInfo.Class2Return);
                        break;
                    case EPartClass.Lv3:
                        iComponentRetCount = formulaInfo.DecPartClass3GetCount;
                        iAmethystRetCount = strengthInfo.Class3Return;
                        dicReformRet = Global.AnalyzeReformReqStr(reformInfo.Class3Return);
                        break;
                    default:
                        Output.Error(string.Format("PopupResolveInfo.ShowResolveInfo(), partClass={0} is error", partClass));
                        // An unknown class returns before any rows are added or the popup is
                        // shown.
                        return;
                }

                // Reform items go into the row list, except the component item, which is added
                // into the component count instead.
                foreach (KeyValuePair<uint, uint> pair in dicReformRet)
                {
                    if (pair.Value > 0)
                    {
                        if (formulaInfo.DecompositionGetItem == pair.Key)
                        {
                            iComponentRetCount += pair.Value;
                        }
                        else
                        {
                            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(pair.Key);
                            ResolveItemsInfo info = new ResolveItemsInfo();
                            info.name = itemInfo.Name;
                            info.iconGround = itemInfo.iconbg;
                            info.icon = itemInfo.icon;
                            info.count = pair.Value;
                            mResolveItemsInfoList.Add(info);
                        }
                    }
                    else
                    {
                        // A zero-amount entry drops all reform rows gathered so far and stops the
                        // loop. Component amounts already added from reform entries stay in
                        // iComponentRetCount.
                        mResolveItemsInfoList.Clear();
                        break;
                    }
                }
            }
            else if (mType == 2)
            {
                mTitleLabel.text = ConfigManager.Instance.PartClassConfig.GetInfo(partInfo.Class).chipName;
                if (partClass == EPartClass.Lv2)
                {
                    // Chip stack return = per-chip amount for the class times mCount. For example,
                    // 3 chips at 5 each gives 15.
                    iComponentRetCount = formulaInfo.DecPieceClass2GetCount * mCount;
                }
                else if (partClass == EPartClass.Lv3)
                {
                    iComponentRetCount = formulaInfo.DecPieceClass3GetCount * mCount;
                }
                else
                {
                    Output.Error(string.Format("PopupResolvePart.ShowResolveInfo(), partClass={0} is error", (uint)partClass));
                }
            }
            else
            {
                Output.Error(string.Format("PopupResolvePart.ShowResolveInfo(), mType={0} is error", mType));
            }

            // The component row is always appended, even when its count is 0. The amethyst row
            // follows only when it is positive.
            ItemInfo component = ConfigManager.Instance.ItemConfig.GetInfo(formulaInfo.DecompositionGetItem);
            ResolveItemsInfo componentInfo = new ResolveItemsInfo();
            componentInfo.name = component.Name;
            componentInfo.iconGround = component.iconbg;
            componentInfo.icon = component.icon;
            componentInfo.count = iComponentRetCount;
            mResolveItemsInfoList.Add(componentInfo);

            if (iAmethystRetCount > 0)
            {
                StoreTypeInfo amethystInfo = ConfigManager.Instance.StoreTypeConfig.GetInfo(2);
                ResolveItemsInfo amethyst = new ResolveItemsInfo();
                amethyst.name = amethystInfo.name;
                amethyst.iconGround = amethystInfo.iconGround;
                amethyst.icon = amethystInfo.icon;
                amethyst.count = iAmethystRetCount;
                mResolveItemsInfoList.Add(amethyst);
            }

            foreach (ResolveItemsInfo info in mResolveItemsInfoList)
            {
                AddResolveItem(info);
            }
            
            Show();
        }


        /// <summary>
        /// Creates one row from the configured prefab under the grid. It runs the row's setup calls
        /// in the same order popups use, then fills it and asks the grid to lay itself out again.
        /// </summary>
        void AddResolveItem(ResolveItemsInfo info)
        {
            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(mGrid.gameObject, Common.ResourcesManager.LoadPrefab(itemPrefabInfo.ResolveItem));
            UIResolveItem script = item.GetComponent<UIResolveItem>();
            script.CheckWidgets();
            script.Init();
            script.BindingEvent();
            script.Reset();

            script.FillData(info);

            mGrid.repositionNow = true;

            mResolveItemList.Add(script);
        }


        /// <summary>
        /// Closes every popup and shows a tip listing each previewed return as "name xN". It then
        /// removes the item from the part UI by type.
        /// </summary>
        public void ResolveSuccess(uint uID)
        {
            PopupManager.Instance.HideAllPopup();

            String strGetItemInfo = ConfigManager.Instance.SingleConfig.GetInfo().resolveSuccessGet;
            foreach (ResolveItemsInfo info in mResolveItemsInfoList)
            {
				strGetItemInfo += info.name + " x" + info.count.ResToDownString() + "\n";
            }
            FlyTips.ShowSingle(strGetItemInfo);

            switch (mType)
            {
                case 1:
                    UIManager.Instance.PartUI.RemoveSingleDepotPart(uID);
                    break;
                case 2:
                    UIManager.Instance.PartUI.RemoveSingleDepotChip(uID);
                    break;
            }
        }
    }
}
