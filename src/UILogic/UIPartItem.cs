/*
 * Drives a panel for one tank type made of position slots, each a PartWidgetsGO. CheckWidgets
 * numbers the slots by array order (Pos = index + 1), and SetPosInfo, EquipPart, UnEquipPart and
 * SelectMaxStrengthPart map a position back with pos − 1, so CheckWidgets must run first. FillData
 * sets the tank type; SetPosInfo sets each slot's unlock level; SetUnEquipPartInfo previews the
 * best unequipped candidate per slot. Clicks on locked slots show unlock tips, and clicks on
 * unlocked slots open a part popup or a prompt leading to supply lines. The Get…Sum methods total
 * current and maximum values over the slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Common;
using Data;
using Config;

namespace UILogic
{
    public class UIPartItem : UIItemBase
    {
        private const uint cPartWidgetsCount = 8;

        public UISprite mTankSprite;
        public UILabel mNameLabel;
        public UILabel mAttackAddLabel;
        public UILabel mHPAddLabel;
        public UILabel mProtectionAddLabel;
        public UILabel mBreakUpAddLabel;
        public UILabel mStrengthLabel;

        /// <summary>
        /// Slot at array index i has position i + 1; methods that take a position subtract 1 to
        /// index this array.
        /// </summary>
        public PartWidgetsGO[] PartWidgetsGOArray;

        /// <summary>
        /// Set only by FillData; used to filter candidate parts and to name the tank in the part
        /// popup.
        /// </summary>
        private uint mTankType;

        public uint TankType
        {
            get { return mTankType; }
        }

        #region 重载函数
        public override void CheckWidgets()
        {
            // Besides setting up each slot, assigns its position from the array order, which every
            // position-based method depends on.
            for (int i = 0; i < PartWidgetsGOArray.Length; ++i)
            {
                PartWidgetsGO go = PartWidgetsGOArray[i];
                go.CheckWidgets();
                go.Init();
                go.Pos = i + 1;
            }
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            // Every slot's empty-ground and ground sprites share one handler each; the handler
            // finds the clicked slot by searching the array for the owning object.
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                UIEventListenerEx.Get(go.EmptyGroundSprite.gameObject).onClick = OnClickEmptyGround;
            }

            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                UIEventListenerEx.Get(go.GroundSprite.gameObject).onClick = OnClickGround;
            }
        }

        public override void Reset()
        {
            
        }
        #endregion

        private void OnClickEmptyGround(GameObject go)
        {
            // A linear search maps the clicked object back to its slot index.
            int index = -1;

            for (int i = 0; i < PartWidgetsGOArray.Length; ++i)
            {
                PartWidgetsGO goItem = PartWidgetsGOArray[i];
                if (go == goItem.EmptyGroundSprite.gameObject)
                {
                    index = i;
                    break;
                }
            }
            // If the slot's unlock level exceeds the configured maximum role level, the slot
            // cannot be unlocked, so a not-open tip is shown instead of a level tip. For example,
            // MaxRoleLvl 80 with UnlockLvl 90 shows the not-open tip, and UnlockLvl 50 shows the
            // lock tip formatted with 50.
            uint maxLvl = ConfigManager.Instance.BaseFormulaConfig.GetInfo().MaxRoleLvl;
            Config.SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            PartWidgetsGO partWidgetsGO = PartWidgetsGOArray[index];
            if (partWidgetsGO.UnlockLvl > maxLvl)
            {
                FlyTips.ShowSingle(info.CurVersionNotOpenTips);
            }
            else
            {
                string str = string.Format(info.PartLockTips, partWidgetsGO.UnlockLvl);
                FlyTips.ShowSingle(str);                
            }
        }

        private void OnClickGround(GameObject go)
        {
            int index = -1;

            for (int i = 0; i < PartWidgetsGOArray.Length; ++i)
            {
                PartWidgetsGO goItem = PartWidgetsGOArray[i];
                if (go == goItem.GroundSprite.gameObject)
                {
                    index = i;
                    break;
                }
            }

            PartWidgetsGO partWidgetsGO = PartWidgetsGOArray[index];
            // A slot counts as holding a part when it is equipped or when it shows a candidate
            // previewed by SetUnEquipPartInfo. That preview also stored the candidate's ItemID, so
            // the popup then describes the candidate.
            if (partWidgetsGO.IsEquip || partWidgetsGO.HavePartSprite.isVisible)
            {
                //未装配
                if (partWidgetsGO.ItemID == 0)
                {
                    return;
                }
                //装配
                else
                {
                    ShowPartPopupInfo(index);
                }
            }
            else
            {
                // For an empty slot, a two-button popup is shown whose confirm handler opens the
                // supply lines tab.
                string showTips = ConfigManager.Instance.SingleConfig.GetInfo().notEquipPart;
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmShowSupply);
                PopupManager.Instance.TwoButtonPopup.ShowTips(showTips, string.Empty);
            }

            // Runs on every path except the early return for ItemID 0.
            Common.Singleton<UIManager>.Instance.PartStrengthenUI.SetIsCallFromTankInfo(false);
        }

        private void PopupComfirmShowSupply(GameObject go)
        {
            // The popup is hidden before the tab switch, so it does not stay over the part UI.
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            Common.Singleton<UIManager>.Instance.PartUI.ShowTab(EPartTab.SupplyLines);
        }

        /// <summary>
        /// Sets the tank name and icon from config and resets the bonus labels to zero until
        /// FillTankAddInfo supplies real values. Attack and HP carry a percent sign while
        /// protection and break-up do not, matching SetTankAddInfo.
        /// </summary>
        public void FillData(PartPosInfo info)
        {
            mTankType = info.TankType;
            mNameLabel.text = ConfigManager.Instance.PartTankNameConfig.GetInfo(mTankType).name;
            mTankSprite.spriteName = ConfigManager.Instance.PartTankNameConfig.GetInfo(mTankType).icon;

            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mAttackAddLabel.text = singleInfo.attackAddStr + 0 + "%";
            mHPAddLabel.text = singleInfo.hpAddStr + 0 + "%";
            mProtectionAddLabel.text = singleInfo.protectionAddStr + 0;
            mBreakUpAddLabel.text = singleInfo.breakUpAddStr + 0;
            mStrengthLabel.text = string.Format(singleInfo.partStrengthInfo, 0);
        }

        /// <summary>
        /// Zeroes identity and levels so the sum getters and UID refreshes ignore the slot. It
        /// hides the part sprite and restores the original ground atlas and sprite, which
        /// SetPartEquipInfo had replaced with the item's background icon.
        /// </summary>
        private void ResetPartNotEquip(PartWidgetsGO go)
        {
            go.ItemID = 0;
            go.UID = 0;
            go.Name = string.Empty;
            go.StrengthLvl = 0;
            go.ReformLvl = 0;

            go.IsEquip = false;
            go.PartSprite.gameObject.SetActive(false);

            go.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(go.SrcGroundIcon);
            go.GroundSprite.spriteName = go.SrcGroundIcon;
        }

        /// <summary>
        /// Below the required role level, only the empty ground is shown. Otherwise the ground
        /// shows, the part sprite follows IsEquip, and the candidate marker shows only for a slot
        /// holding an unequipped candidate (nonzero ItemID, not equipped).
        /// </summary>
        private void IsUnlockPart(PartWidgetsGO go, uint reqRoleLvl)
        {
            if (Common.Singleton<RoleBaseData>.Instance.Level < reqRoleLvl)
            {
                go.EmptyGroundSprite.gameObject.SetActive(true);
                go.GroundSprite.gameObject.SetActive(false);
            }
            else
            {
                go.EmptyGroundSprite.gameObject.SetActive(false);
                go.GroundSprite.gameObject.SetActive(true);

                if(go.IsEquip)
                {
                    go.PartSprite.gameObject.SetActive(true);
                }
                else
                {
                    go.PartSprite.gameObject.SetActive(false);
                }

                if (go.ItemID != 0 && !go.IsEquip)
                {
                    go.HavePartSprite.gameObject.SetActive(true);
                }
                else
                {
                    go.HavePartSprite.gameObject.SetActive(false);
                }
            }
        }

        public void SetPosInfo(PartPosInfo info)
        {
            // Positions are 1-based, so Pos 1 maps to array index 0.
            int index = (int)info.Pos - 1;

            string strErrInfo = string.Format("UIPartItem.SetPosInfo(), index={0} is error", index);

            PartWidgetsGO partWidgetsGO = PartWidgetsGOArray[index];

            // The stored unlock level drives the locked-click tips, JudgeUnlockPart and the
            // maximum-value sums.
            partWidgetsGO.UnlockLvl = info.ReqRoleLvl;
            partWidgetsGO.Name = info.name;
            partWidgetsGO.LockLvlLabel.text = "Lv." + info.ReqRoleLvl;
            partWidgetsGO.PartNameLabel.text = info.name;
            IsUnlockPart(partWidgetsGO, info.ReqRoleLvl);
        }

        /// <summary>
        /// Copies the item's identity and levels into the slot and sets its labels and sprites. It
        /// does not change IsEquip or sprite visibility, so it serves both real equips and
        /// candidate previews.
        /// </summary>
        private void SetPartEquipInfo(PartWidgetsGO go, ItemData partData)
        {
            go.ItemID = partData.ItemID;
            go.UID = partData.Part.UID;
            go.StrengthLvl = partData.Part.StrengthLvl;
            go.ReformLvl = partData.Part.RefitLvl;

            go.StrengthLvlLabel.text = "Lv" + partData.Part.StrengthLvl;
            go.ReformLvlLabel.text = partData.Part.RefitLvl.ToString();
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(partData.ItemID);
            go.Name = itemInfo.Name;

            go.GroundSprite.spriteName = itemInfo.iconbg;
            go.PartSprite.spriteName = itemInfo.icon;            
        }

        public void EquipPart(uint pos, ItemData partData)
        {
            int index = (int)pos - 1;

            PartWidgetsGO partWidgetsGO = PartWidgetsGOArray[index];

            // The old part must be returned before SetPartEquipInfo overwrites the slot's UID. Its
            // state is set to Idle and the resulting item is added back to the depot list.
            if (partWidgetsGO.IsEquip)
            {
                // modify unequip part
                ItemData modifyPartData = RoleItemData.Instance.ModifyPartState(partWidgetsGO.UID, EPartState.Idle);
				Common.Singleton<UIManager>.Instance.PartUI.AddSingleDepotPart(modifyPartData);
            }

            partWidgetsGO.IsEquip = true;
            partWidgetsGO.PartSprite.gameObject.SetActive(true);
            partWidgetsGO.HavePartSprite.gameObject.SetActive(false);
            SetPartEquipInfo(partWidgetsGO, partData);
        }

        /// <summary>
        /// Only the slot display is reset; the item's own state is not changed here.
        /// </summary>
        public void UnEquipPart(uint pos)
        {
            int index = (int)pos - 1;

            ResetPartNotEquip(PartWidgetsGOArray[index]);
        }

        /// <summary>
        /// Attack and HP bonuses are fractions shown ×100 with a percent sign, so AddAtk 0.15 is
        /// shown as 15%; protection and break-up are shown as raw values. The strength line uses
        /// the global tank part-strength calculation on the same data.
        /// </summary>
        private void SetTankAddInfo(AdditionData data)
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            mAttackAddLabel.text = singleInfo.attackAddStr + (data.AddAtk * 100) + "%";
            mHPAddLabel.text = singleInfo.hpAddStr + (data.AddHp * 100) + "%";
            mProtectionAddLabel.text = singleInfo.protectionAddStr + data.AddDefense;
            mBreakUpAddLabel.text = singleInfo.breakUpAddStr + data.AddBreak;
            mStrengthLabel.text = string.Format(singleInfo.partStrengthInfo, Global.CalculateTankEquipPartStrength(data));
        }

        public void FillTankAddInfo(AdditionData data)
        {
            SetTankAddInfo(data);
        }

        public void TankAddChange(AdditionData data)
        {
            SetTankAddInfo(data);
        }

        /// <summary>
        /// Builds a new popup payload from the slot's cached ItemID, UID, levels and name. Config
        /// supplies the class title, icons and a line naming this tank type, and PartAdd is
        /// computed from the item and its levels. The slot's IsEquip value is passed on to the
        /// popup.
        /// </summary>
        private void ShowPartPopupInfo(int index)
        {
            PartWidgetsGO partWidgetsGO = PartWidgetsGOArray[index];
            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(partWidgetsGO.ItemID);
            PartClassInfo classInfo = ConfigManager.Instance.PartClassConfig.GetInfo(partInfo.Class);

            PartPopupInfo popupInfo = new PartPopupInfo();
            popupInfo.ItemID = partWidgetsGO.ItemID;
            popupInfo.UID = partWidgetsGO.UID;
            popupInfo.StrengthLvl = partWidgetsGO.StrengthLvl;
            popupInfo.ReformLvl = partWidgetsGO.ReformLvl;
            popupInfo.Title = classInfo.partName;
            popupInfo.Name = partWidgetsGO.Name;

            ItemInfo info = ConfigManager.Instance.ItemConfig.GetInfo(partWidgetsGO.ItemID);
            popupInfo.Icon = info.icon;
            popupInfo.IconGround = info.iconbg;

            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();           
            popupInfo.ForInfo = string.Format(singleInfo.partForInfo, ConfigManager.Instance.PartTankNameConfig.GetInfo(mTankType).name);
            popupInfo.PartAdd = Global.AnalyzePartAddInfo(partWidgetsGO.ItemID, partWidgetsGO.StrengthLvl, partWidgetsGO.ReformLvl);
            PopupManager.Instance.PartInfoPopup.ShowPartInfo(false, partWidgetsGO.IsEquip, popupInfo);
        }

        /// <summary>
        /// Takes unequipped parts matching this tank type and position, then prefers the highest
        /// class and, within a class, the highest computed strength. A strict comparison lets the
        /// earlier part win exact ties. For example, candidates (class 2, 300), (class 3, 100),
        /// (class 3, 150) select the last one, because class 3 beats 2 and 150 beats 100.
        /// </summary>
        private ItemData SelectMaxStrengthPart(uint pos)
        {            
            List<ItemData> partList = RoleItemData.Instance.GetUnEquipPartList();
            if (partList.Count == 0)
            {
                return null;
            }
            
            List<ItemData> validList = new List<ItemData>();
            foreach (ItemData data in partList)
            {
                PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(data.ItemID);
                if (mTankType == partInfo.TankType && pos == partInfo.Pos)
                {
                    validList.Add(data);
                }
            }
            
            // Zero candidates return null and one is returned directly, so strengths are computed
            // only when there is a choice.
            switch (validList.Count)
            {
                case 0:
                    return null;
                case 1:
                    return validList[0];
                default:
                    {
                        uint curClass = 0;
                        uint curStrength = 0;
                        int curIndex = 0;
                        for (int i = 0; i < validList.Count; ++i)
                        {
                            ItemData data = validList[i];
                            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(data.ItemID);

                            // A higher class resets the choice and curStrength, so a later part of
                            // the same class is compared against the strength of the best part of
                            // that class.
                            if (partInfo.Class > curClass)
                            {
                                curClass = partInfo.Class;
                                curStrength = Global.CalculateSinglePartStrength(Global.AnalyzePartAddInfo(data.ItemID, data.Part.StrengthLvl, data.Part.RefitLvl));
                                curIndex = i;
                            }
                            else if (partInfo.Class == curClass)
                            {
                                PartAddInfo partAdd = Global.AnalyzePartAddInfo(data.ItemID, data.Part.StrengthLvl, data.Part.RefitLvl);
                                uint strength = Global.CalculateSinglePartStrength(partAdd);
                                if (strength > curStrength)
                                {
                                    curStrength = strength;
                                    curIndex = i;
                                }
                            }
                        }
                        return validList[curIndex];
                    }
            }
        }

        /// <summary>
        /// Handles only unlocked slots. An empty slot with no candidate is reset. With a candidate,
        /// the slot previews it (IsEquip stays false), shows the marker and increments
        /// PartUI.CanEquipPartCount, which this method never resets.
        /// </summary>
        public void SetUnEquipPartInfo()
        {
            foreach (PartWidgetsGO partWidgetsGO in PartWidgetsGOArray)
            {
                if (Common.Singleton<RoleBaseData>.Instance.Level >= partWidgetsGO.UnlockLvl)
                {
                                        
                    ItemData data = SelectMaxStrengthPart((uint)partWidgetsGO.Pos);
                    if (!partWidgetsGO.IsEquip)
                    {
                        if (data == null)
                        {
                            partWidgetsGO.HavePartSprite.gameObject.SetActive(false);
                            ResetPartNotEquip(partWidgetsGO);                            
                        }
                        else
                        {
                            partWidgetsGO.HavePartSprite.gameObject.SetActive(true);
                            SetPartEquipInfo(partWidgetsGO, data);

                            Common.Singleton<UIManager>.Instance.PartUI.CanEquipPartCount++;  
                        }
                    }
                    else
                    {
                        // An equipped slot shows the marker only when the best candidate's class
                        // is strictly higher than the equipped part's class; strength is not
                        // compared here.
                        if (data == null)
                        {
                            partWidgetsGO.HavePartSprite.gameObject.SetActive(false);                            
                        }
                        else
                        {
                            uint curQuality = ConfigManager.Instance.PartConfig.GetInfo(partWidgetsGO.ItemID).Class;
                            uint altQuality = ConfigManager.Instance.PartConfig.GetInfo(data.ItemID).Class;

                            if (altQuality > curQuality)
                            {
                                partWidgetsGO.HavePartSprite.gameObject.SetActive(true);                                
                            }
                            else
                            {
                                partWidgetsGO.HavePartSprite.gameObject.SetActive(false);
                            }                    
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds every slot's strength level without checking IsEquip, so a slot previewing a
        /// candidate adds the candidate's level, while reset slots add 0.
        /// </summary>
        public uint GetStrengthLvlSum()
        {
            uint sum = 0;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                sum += go.StrengthLvl;
            }

            return sum;
        }

        /// <summary>
        /// Adds the current role level once per unlocked slot; for example, role level 30 with 5
        /// unlocked slots gives 150.
        /// </summary>
        public uint GetStrengthHighestLvlSum()
        {
            uint sum = 0;
            
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (Common.Singleton<RoleBaseData>.Instance.Level < go.UnlockLvl)
                    continue;

                sum += Common.Singleton<RoleBaseData>.Instance.Level;
            }

            return sum;
        }

        public uint GetReformLvlSum()
        {
            uint sum = 0;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                sum += go.ReformLvl;
            }

            return sum;
        }

        /// <summary>
        /// Adds the configured maximum reform level once per unlocked slot, giving the ceiling for
        /// GetReformLvlSum.
        /// </summary>
        public uint GetReformHighestLvlSum()
        {
            uint sum = 0;
            uint maxReformLvl = Common.Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().MaxReformLvl;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {

                if (Common.Singleton<RoleBaseData>.Instance.Level < go.UnlockLvl)
                    continue;

                sum += maxReformLvl;
            }

            return sum;
        }

        /// <summary>
        /// Counts only equipped slots, reading each class through the dictionary indexer, so an
        /// ItemID absent from the part config throws.
        /// </summary>
        public uint GetQualitySum()
        {
            uint sum = 0;
            Dictionary<uint, PartInfo> dict = ConfigManager.Instance.PartConfig.GetInfoDict();
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (go.IsEquip)
                {
                    sum += dict[go.ItemID].Class;
                }
            }

            return sum;
        }

        /// <summary>
        /// Adds the configured highest part quality once per unlocked slot, giving the ceiling for
        /// GetQualitySum.
        /// </summary>
        public uint GetHighestQualitySum()
        {
            uint sum = 0;
            uint highestQuality = Common.Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().highestPartQuality;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {

                if (Common.Singleton<RoleBaseData>.Instance.Level < go.UnlockLvl)
                    continue;

                sum += highestQuality;
            }

            return sum;
        }

        /// <summary>
        /// For each unlocked equipped slot, adds PartUI's count of better depot parts for this tank
        /// type, the slot position and the equipped part's class.
        /// </summary>
        public uint GetDepotBetterPartSum()
        {
            uint sum = 0;
            foreach(PartWidgetsGO go in PartWidgetsGOArray)
            {
                if(Common.Singleton<RoleBaseData>.Instance.Level >= go.UnlockLvl && go.IsEquip)
				{
					PartInfo info = ConfigManager.Instance.PartConfig.GetInfo(go.ItemID);
					sum += Common.Singleton<UIManager>.Instance.PartUI.GetDepotBetterPart(mTankType, (uint)go.Pos, info.Class);
                }
            }

            return sum;
        }

        /// <summary>
        /// Updates the first slot whose UID matches and stops; a UID that no slot holds changes
        /// nothing. A slot previewing a candidate also carries that part's UID.
        /// </summary>
        public void RefreshPartSLvl(uint uID, uint sLvl)
        {
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (uID == go.UID)
                {
                    go.StrengthLvl = sLvl;
                    go.StrengthLvlLabel.text = "Lv" + sLvl;

                    return;
                }
            }
        }

        public void RefreshPartRLvl(uint uID, uint rLvl)
        {
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (uID == go.UID)
                {
                    go.ReformLvl = rLvl;
                    go.ReformLvlLabel.text = rLvl.ToString();

                    return;
                }
            }
        }

        /// <summary>
        /// Reapplies visibility only to slots the role has now reached; slots that are still locked
        /// are left unchanged.
        /// </summary>
        public void JudgeUnlockPart()
        {
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (Common.Singleton<RoleBaseData>.Instance.Level >= go.UnlockLvl)
                {
                    IsUnlockPart(go, go.UnlockLvl);
                }
            }
        }
    }
}
