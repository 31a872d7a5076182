/*
 * Shows a popup that breaks down, in one batch, all unequipped parts or all chips of the classes
 * the player ticks, after a cost preview and a second confirmation. ShowResolveMultiInfo sets the
 * mode and lays out the rows. Clicking confirm checks the ticks and the depot, then builds preview
 * text from config tables and hands it to the shared two-button popup. Its confirm callback sends
 * a bitmask of the ticked classes to the server. The success handlers get that mask back and
 * remove the matching items from role data and from the part UI. The toggles are the shared state
 * that every step reads, so they are cleared only on close or success.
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
    /// Batch decomposition popup. The same three toggle rows serve both modes: in chip mode the
    /// first row is hidden and the level-1 toggle is made to copy the level-3 toggle.
    /// </summary>
    public class PopupResolveMulti : PopupBase
    {
        public UIButton mCloseButton;
        public UISprite mGround1Sprite;
        public UISprite mGround2Sprite;
        public UISprite mGround3Sprite;
        public UIToggleEx mLv1Toggle;
        public UIToggleEx mLv2Toggle;
        public UIToggleEx mLv3Toggle;
        public UILabel mName1Label;
        public UILabel mName2Label;
        public UILabel mName3Label;
        public UIButton mAllSelectButton;
        public UIButton mComfirmButton;

        /// <summary>
        /// Local positions of the three row backgrounds, saved once in Init. Chip mode uses them to
        /// shift rows 2 and 3 up into the slots of rows 1 and 2.
        /// </summary>
        private Vector3 mGround1Y = Vector3.zero;
        private Vector3 mGround2Y = Vector3.zero;
        private Vector3 mGround3Y = Vector3.zero;

        //当前类型 1部件 2芯片
        private EPartType mType = EPartType.Part;
        /// <summary>
        /// Always set together with mType in ShowResolveMultiInfo: true for parts and false for
        /// chips.
        /// </summary>
        private bool mIsResolvePart = true;


        public override void CheckWidgets()
        {
        }

        /// <summary>
        /// Must run before ShowResolveMultiInfo, because chip mode moves the sprites and part mode
        /// restores them from these saved positions.
        /// </summary>
        public override void Init()
        {
            mGround1Y = mGround1Sprite.transform.localPosition;
            mGround2Y = mGround2Sprite.transform.localPosition;
            mGround3Y = mGround3Sprite.transform.localPosition;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mAllSelectButton.gameObject).onClick = OnClickAllSelect;
            UIEventListenerEx.Get(mComfirmButton.gameObject).onClick = OnClickComfirm;
        }

        /// <summary>
        /// Clears all three class toggles so the next opening starts with nothing ticked.
        /// </summary>
        public override void Reset()
        {
            mLv1Toggle.value = false;
            mLv2Toggle.value = false;
            mLv3Toggle.value = false;
        }

        public override void RegisterEvent()
        {
        }


        //点击事件
        void OnClickClose(GameObject go)
        {
            // Reset runs after Hide, so a closed popup never keeps stale ticks into the next
            // batch.
            Hide();

            //reset
            Reset();
        }

        /// <summary>
        /// Works as a select-all or clear-all switch. If all three ticks agree, each one is
        /// flipped; otherwise all are turned on. For example, (on, off, off) becomes all on, and
        /// all on becomes all off.
        /// </summary>
        void OnClickAllSelect(GameObject go)
        {
            bool bIsSelect1 = mLv1Toggle.value;
            bool bIsSelect2 = mLv2Toggle.value;
            bool bIsSelect3 = mLv3Toggle.value;
            // In chip mode the level-1 row is hidden, so its value is replaced by level 3's. That
            // way the hidden toggle cannot make the visible ones look mixed.
            if (!mIsResolvePart)
            {
                bIsSelect1 = bIsSelect3;
            }

            if (bIsSelect1 == bIsSelect2 && bIsSelect2 == bIsSelect3)
            {
                mLv1Toggle.value = !bIsSelect1;
                mLv2Toggle.value = !bIsSelect2;
                mLv3Toggle.value = !bIsSelect3;
            }
            else if (bIsSelect1 || bIsSelect2 || bIsSelect3)
            {
                mLv1Toggle.value = true;
                mLv2Toggle.value = true;
                mLv3Toggle.value = true;
            }
        }

        void OnClickComfirm(GameObject go)
        {
            // Copy the visible level-3 tick into the hidden level-1 toggle, so the checks and the
            // bitmask below see a consistent value in chip mode.
            if (!mIsResolvePart)
            {
                mLv1Toggle.value = mLv3Toggle.value;
            }

            // Nothing ticked: show the empty-selection tip and stop before any preview or request.
            if (!mLv1Toggle.value && !mLv2Toggle.value && !mLv3Toggle.value)
            {
                FlyTips.ShowSingle(ConfigManager.Instance.SingleConfig.GetInfo().resolveMultiNullTips);
                return;
            }

            uint iTypeSet = GetResolveTypeSet();
            string strTips = string.Empty;
            switch (mType)
            {
                case EPartType.Part:
                    // Stop with a tip if the depot holds no parts at all, or holds no idle part in
                    // any of the ticked classes.
                    bool bCheckDexDec = (!RoleItemData.Instance.DepotHavePart() || !RoleItemData.Instance.HaveIdleSpecialPart(iTypeSet, EPartType.Part));
                    if (bCheckDexDec)
                    {
                        FlyTips.ShowSingle(ConfigManager.Instance.SingleConfig.GetInfo().hasNotPartResolve);
                        return;
                    }
                    strTips = GetResolvePartInfo();
                    break;
                case EPartType.Chip:
                    bool bGheckDexPieceDec = (!RoleItemData.Instance.DepotHaveChip() || !RoleItemData.Instance.HaveIdleSpecialPart(iTypeSet, EPartType.Chip));
                    if (bGheckDexPieceDec)
                    {
                        FlyTips.ShowSingle(ConfigManager.Instance.SingleConfig.GetInfo().hasNotChipResolve);
                        return;
                    }
                    strTips = GetResolveChipInfo();
                    break;
            }

            // The confirm handler is bound before the tips are shown, so the two-button popup
            // calls PopupComfirmResolveMulti when accepted.
            PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmResolveMulti);
            PopupManager.Instance.TwoButtonPopup.ShowTips(strTips);
        }

        /// <summary>
        /// Accepted in the two-button popup. Reset is not called here, because GetResolveTypeSet
        /// below still needs the ticked toggles. The toggles are cleared later by the success
        /// handlers.
        /// </summary>
        void PopupComfirmResolveMulti(GameObject go)
        {
            Hide();

            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            // The wait popup stays up until ResolveMultiPartSuccess or ResolveMultiChipSuccess
            // hides it.
            PopupManager.Instance.ShowPopup(PopupType.Wait);

            uint iTypeSet = GetResolveTypeSet();
            switch (mType)
            {
                case EPartType.Part:
                    NetworkClient.Instance.SendMsgBatDecPart(iTypeSet);
                    break;
                case EPartType.Chip:
                    NetworkClient.Instance.SendMsgBatDecPiece(iTypeSet);
                    break;
            }
        }

        /// <summary>
        /// Packs the ticks into bits: level 1 = 0x1, level 2 = 0x2, level 3 = 0x4. For example,
        /// levels 1 and 3 ticked gives 0x1 | 0x4 = 5. The success handlers test the same bits.
        /// </summary>
        uint GetResolveTypeSet()
        {
            int iClass1 = mLv1Toggle.value ? 0x0001 : 0;
            int iClass2 = mLv2Toggle.value ? 0x0002 : 0;
            int iClass3 = mLv3Toggle.value ? 0x0004 : 0;

            return Convert.ToUInt32(iClass1 | iClass2 | iClass3);
        }


#region 外部接口

        /// <summary>
        /// Entry point used from outside. It sets the mode, fills the row labels from the class
        /// config for class IDs 1 to 3, arranges the rows, then shows the popup.
        /// </summary>
        public void ShowResolveMultiInfo(EPartType type)
        {
            mType = type;
            switch (type)
            {
                case EPartType.Part:
                    mIsResolvePart = true;

                    mName1Label.text = ConfigManager.Instance.PartClassConfig.GetInfo(1).partName;
                    mName2Label.text = ConfigManager.Instance.PartClassConfig.GetInfo(2).partName;
                    mName3Label.text = ConfigManager.Instance.PartClassConfig.GetInfo(3).partName;

                    // Part mode shows all three rows and puts rows 2 and 3 back at their saved
                    // positions, undoing an earlier chip layout.
                    mGround1Sprite.gameObject.SetActive(true);

                    mGround2Sprite.transform.localPosition = mGround2Y;
                    mGround3Sprite.transform.localPosition = mGround3Y;
                    break;
                case EPartType.Chip:
                    mIsResolvePart = false;

                    // Chip mode fills names for classes 2 and 3 only; the first row is hidden
                    // below.
                    mName2Label.text = ConfigManager.Instance.PartClassConfig.GetInfo(2).chipName;
                    mName3Label.text = ConfigManager.Instance.PartClassConfig.GetInfo(3).chipName;

                    mGround1Sprite.gameObject.SetActive(false);

                    // Shift each visible row up one slot, so the two chip rows sit where rows 1
                    // and 2 normally do.
                    mGround2Sprite.transform.localPosition = mGround1Y;
                    mGround3Sprite.transform.localPosition = mGround2Y;
                    break;
            }
            Show();
        }

        /// <summary>
        /// Builds the part preview text. It starts with the configured prefix, then lists the
        /// reform-return items as "Name xN, " and then the component total. Amethyst is added last,
        /// only when some is returned.
        /// </summary>
        string GetResolvePartInfo()
        {
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            string strInfo = info.resolveMultiTips;

            ResolveRetData resolveInfo = GetResolvePartRetData();
            uint iComponentID = ConfigManager.Instance.PartFormulaConfig.GetInfo().DecompositionGetItem;
            // Reform items gathered by CalculatePartRet. The component item itself is folded into
            // RetComponent rather than listed twice. For example, with RetComponent 10 and entries
            // {component: 3, X: 2}, the text lists "X x2" and then the component with 13.
            Dictionary<uint, uint> dicRetItems = resolveInfo.GetRetReformItemsDic();
            foreach (KeyValuePair<uint, uint> pair in dicRetItems)
            {
                if (pair.Value > 0)
                {
                    if (iComponentID == pair.Key)
                    {
                        resolveInfo.RetComponent += pair.Value;
                    }
                    else
                    {
                        ItemInfo otherInfo = ConfigManager.Instance.ItemConfig.GetInfo(pair.Key);
                        strInfo += string.Format("{0}x{1}, ", otherInfo.Name, pair.Value.ResToDownString());
                    }
                }
                else
                {
                    // The first entry with a zero amount stops the listing, and any entries after
                    // it are skipped.
                    break;
                }
            }

            ItemInfo componentInfo = ConfigManager.Instance.ItemConfig.GetInfo(iComponentID);
            strInfo += string.Format("{0}x{1}", componentInfo.Name, resolveInfo.RetComponent.ResToDownString());

            if (resolveInfo.RetAmethyst > 0)
            {
                // Store type 2 supplies the display name for the amethyst amount.
                StoreTypeInfo amethystInfo = ConfigManager.Instance.StoreTypeConfig.GetInfo(2);
                strInfo += string.Format(", {0}x{1}", amethystInfo.name, resolveInfo.RetAmethyst.ResToDownString());
            }

            return strInfo;
        }


        /// <summary>
        /// Sums the returns for the unequipped parts that match the ticks. With all three ticked,
        /// every part is counted whatever its class; otherwise a part counts only when its class
        /// matches a ticked level.
        /// </summary>
        ResolveRetData GetResolvePartRetData()
        {
            bool bClass1 = mLv1Toggle.value;
            bool bClass2 = mLv2Toggle.value;
            bool bClass3 = mLv3Toggle.value;

            ResolveRetData resolveInfo = new ResolveRetData();
            List<ItemData> listParts = RoleItemData.Instance.GetUnEquipPartList();
            foreach (ItemData item in listParts)
            {
                uint iClass = ConfigManager.Instance.PartConfig.GetInfo(item.ItemID).Class;
                if (bClass1 && bClass2 && bClass3)
                {
                    CalculatePartRet(item, resolveInfo);
                }
                else if (bClass1 && iClass == 1)
                {
                    CalculatePartRet(item, resolveInfo);
                }
                else if (bClass2 && iClass == 2)
                {
                    CalculatePartRet(item, resolveInfo);
                }
                else if (bClass3 && iClass == 3)
                {
                    CalculatePartRet(item, resolveInfo);
                }
            }

            return resolveInfo;
        }


        /// <summary>
        /// Adds one part's returns into retData. It adds the class's base component count, the
        /// strength refund when the strength level is above 0, and the reform refund items when the
        /// reform level is above 0. A class other than 1 to 3 only logs an error and adds nothing.
        /// </summary>
        void CalculatePartRet(ItemData itemData, ResolveRetData retData)
        {
            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(itemData.ItemID);
            PartFormulaInfo formulaInfo = ConfigManager.Instance.PartFormulaConfig.GetInfo();

            uint iStrengthLvl = RoleItemData.Instance.GetPartStrengthLvl(itemData.Part.UID);
            PartStrengthInfo strengthInfo = ConfigManager.Instance.PartStrengthConfig.GetInfo(iStrengthLvl);

            uint iReformLvl = RoleItemData.Instance.GetPartReformLvl(itemData.Part.UID);
            PartReformInfo reformInfo = ConfigManager.Instance.PartReformConfig.GetInfo(iReformLvl);
            Dictionary<uint, uint> dicReformItems = new Dictionary<uint, uint>();

            switch (partInfo.Class)
            {
                case 1:
                    retData.RetComponent += formulaInfo.DecPartClass1GetCount;
                    if (iStrengthLvl > 0)
                    {
                        retData.RetAmethyst += strengthInfo.Class1Return;
                    }
                    if (iReformLvl > 0)
                    {
                        // Parses the reform table's return string for this class into an item-ID
                        // to amount map, which is merged below.
                        dicReformItems = Global.AnalyzeReformReqStr(reformInfo.Class1Return);
					}
					break;
				case 2:
                    retData.RetComponent += formulaInfo.DecPartClass2GetCount;
                    if (iStrengthLvl > 0)
                    {
                        retData.RetAmethyst += strengthInfo.Class2Return;
                    }
                    if (iReformLvl > 0)
                    {
                        dicReformItems = Global.AnalyzeReformReqStr(reformInfo.Class2Return);
					}
					break;
				case 3:
                    retData.RetComponent += formulaInfo.DecPartClass3GetCount;
                    if (iStrengthLvl > 0)
                    {
                        retData.RetAmethyst += strengthInfo.Class3Return;
                    }
                    if (iReformLvl > 0)
                    {
                        dicReformItems = Global.AnalyzeReformReqStr(reformInfo.Class3Return);
					}
					break;
                default:
                    Output.Error(string.Format("PopupResolveInfo.CalculatePartRet(), partInfo.Class={0} is error", partInfo.Class));
                    break;
            }

            // Merges this part's reform items into the map returned by GetRetReformItemsDic,
            // adding to existing amounts. For example, {A: 2} merged with {A: 1, B: 4} gives {A:
            // 3, B: 4}.
            if (iReformLvl > 0)
            {
                Dictionary<uint, uint> dicResItems = retData.GetRetReformItemsDic(); ;
                foreach (KeyValuePair<uint, uint> pair in dicReformItems)
                {
                    if (dicResItems.ContainsKey(pair.Key))
                    {
                        dicResItems[pair.Key] += pair.Value;
                    }
                    else
                    {
                        dicResItems.Add(pair.Key, pair.Value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds the chip preview text. It sums component returns over the chips of the ticked
        /// classes, using the same all-ticked rule as the part path, and lists only the component
        /// total.
        /// </summary>
        string GetResolveChipInfo()
        {
            bool bClass1 = mLv1Toggle.value;
            bool bClass2 = mLv2Toggle.value;
            bool bClass3 = mLv3Toggle.value;

            ResolveRetData resolveInfo = new ResolveRetData();
            List<ItemData> listParts = RoleItemData.Instance.GetChipList();
            foreach (ItemData item in listParts)
            {
                uint iClass = ConfigManager.Instance.PartConfig.GetInfo(item.ItemID).Class;
                if (bClass1 && bClass2 && bClass3)
                {
                    CalculateChipRet(item.ItemID, item.Count, resolveInfo);
                }
                else if (bClass1 && iClass == 1)
                {
                    CalculateChipRet(item.ItemID, item.Count, resolveInfo);
                }
                else if (bClass2 && iClass == 2)
                {
                    CalculateChipRet(item.ItemID, item.Count, resolveInfo);
                }
                else if (bClass3 && iClass == 3)
                {
                    CalculateChipRet(item.ItemID, item.Count, resolveInfo);
                }
            }

            uint iComponentID = ConfigManager.Instance.PartFormulaConfig.GetInfo().DecompositionGetItem;
            ItemInfo componentInfo = ConfigManager.Instance.ItemConfig.GetInfo(iComponentID);

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            return info.resolveMultiTips + string.Format("{0}x{1}", componentInfo.Name, resolveInfo.RetComponent.ResToDownString());
        }

        /// <summary>
        /// A chip stack returns its per-class component amount times the stack size. For example, 4
        /// chips with a class-2 amount of 5 add 20. Only classes 2 and 3 are handled; anything else
        /// logs an error and adds nothing.
        /// </summary>
        void CalculateChipRet(uint chipID, uint count, ResolveRetData retData)
        {
            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(chipID);
            PartFormulaInfo formulaInfo = ConfigManager.Instance.PartFormulaConfig.GetInfo();

            switch (partInfo.Class)
            {
                case 2:
                    retData.RetComponent += formulaInfo.DecPieceClass2GetCount * count;
                    break;
                case 3:
                    retData.RetComponent += formulaInfo.DecPieceClass3GetCount * count;
                    break;
                default:
                    Output.Error(string.Format("PopupResolvePart.CalculateChipRet(), partInfo.Class={0} is error", partInfo.Class));
                    break;
            }
        }

        /// <summary>
        /// Called with the class mask the server resolved. It hides the wait popup and shows the
        /// success tip, then removes every unequipped part whose class bit is set from both the
        /// part UI and role data.
        /// </summary>
        public void ResolveMultiPartSuccess(uint typeSet)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            FlyTips.ShowSingle(ConfigManager.Instance.SingleConfig.GetInfo().resolveMultiSuccess);
            
            bool bResolveTag = false;
            List<uint> listResolveUIDs = new List<uint>();
            List<ItemData> listParts = RoleItemData.Instance.GetUnEquipPartList();
            foreach (ItemData item in listParts)
            {
                uint iClass = ConfigManager.Instance.PartConfig.GetInfo(item.ItemID).Class;
                if ((typeSet & 0x0001) == 0x0001 && iClass == 1)
                {
                    bResolveTag = true;
                }
                if ((typeSet & 0x0002) == 0x0002 && iClass == 2)
                {
                    bResolveTag = true;
                }
                if ((typeSet & 0x0004) == 0x0004 && iClass == 3)
                {
                    bResolveTag = true;
                }

                // The flag is cleared for each item, so one matching bit marks the part once and
                // does not carry over to the next part.
                if (bResolveTag)
                {
                    bResolveTag = false;
                    listResolveUIDs.Add(item.Part.UID);
                    UIManager.Instance.PartUI.RemoveSingleDepotPart(item.Part.UID);
                }
            }

            // Role data is changed only after the loop, so the enumeration of listParts finishes
            // before any part is removed.
            foreach (uint item in listResolveUIDs)
            {
                RoleItemData.Instance.RemovePartData(item);
            }

            // Refresh the unequipped list and scroll to the top after the removals, then close and
            // clear the ticks.
            UIManager.Instance.PartUI.SetUnEquipPartInfo();
            UIManager.Instance.PartUI.ScrollPartToTop();

            Hide();

            //reset
            Reset();
        }


        /// <summary>
        /// Chip version of the success handler: the same mask test, keyed by item ID, removing
        /// whole chip entries. Unlike the part path, it shows no success tip and does not refresh
        /// the unequipped part info.
        /// </summary>
        public void ResolveMultiChipSuccess(uint typeSet)
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);

            bool bResolveTag = false;
            List<uint> listResolveIDs = new List<uint>();
            List<ItemData> listPieces = RoleItemData.Instance.GetChipList();
            foreach (ItemData item in listPieces)
            {
                uint iClass = ConfigManager.Instance.PartConfig.GetInfo(item.ItemID).Class;
                if ((typeSet & 0x0001) == 0x0001 && iClass == 1)
                {
                    bResolveTag = true;
                }
                if ((typeSet & 0x0002) == 0x0002 && iClass == 2)
                {
                    bResolveTag = true;
                }
                if ((typeSet & 0x0004) == 0x0004 && iClass == 3)
                {
                    bResolveTag = true;
                }
                
                if (bResolveTag)
                {
                    bResolveTag = false;
                    listResolveIDs.Add(item.ItemID);
                    UIManager.Instance.PartUI.RemoveSingleDepotChip(item.ItemID);
                }
            }

            // As in the part handler, removal from role data waits until the loop over listPieces
            // has finished.
            foreach (uint item in listResolveIDs)
            {
                RoleItemData.Instance.RemoveChipData(item);
            }

            UIManager.Instance.PartUI.ScrollChipToTop();

            Hide();

            //reset
            Reset();
        }
#endregion
    }
}
