/*
 * Drives a grid of part slots for one tank type, where each PartWidgetsGO serves the configured
 * part position equal to its array index plus one. FillData clears the equipped flags, records the
 * type and applies each position config (unlock level, name, locked or open look). It then places
 * the role's equipped parts of that type. SetUnEquipPartInfo picks the best unequipped candidate
 * per unlocked slot, previews it on empty slots and flags it with a marker. Clicking a locked slot
 * shows an unlock tip, a filled or flagged slot opens a part popup, and an empty slot offers a
 * jump to supply lines. Other methods sum levels and quality over the slots or update single slots
 * by part uid.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using Scene;
using UnityEngine;

namespace UILogic
{
    //显示部件信息,由坦克类型决定
    public class UITankPartInfo : UIItemBase
    {
        private const uint cPartWidgetsCount = 8;
        /// <summary>
        /// Slot widgets in position order; CheckWidgets gives index i the position i+1.
        /// </summary>
        public PartWidgetsGO[] PartWidgetsGOArray;
        /// <summary>
        /// Tank type last passed to FillData; used to filter candidate parts, to name the tank in
        /// the popup and, through TankType, by UITankInfo to decide whether a changed part concerns
        /// this grid.
        /// </summary>
        private uint mTankType;

        //坦克类型
        public uint TankType { get { return mTankType; } }

        //检查控件
        public override void CheckWidgets()
        {
            // Pos comes from array order here, so reordering the array changes which configured
            // position each slot shows.
            for (int i = 0; i < PartWidgetsGOArray.Length; i++)
            {
                PartWidgetsGO go = PartWidgetsGOArray[i];
                go.CheckWidgets();
                go.Init();
                go.Pos = i + 1;
            }
        }

        //初始化
        public override void Init()
        {
        }
        //绑定事件
        public override void BindingEvent()
        {
            // Each slot has a locked sprite and an open ground sprite; the handlers find their
            // slot by comparing the clicked object against every slot in the array.
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                UIEventListenerEx.Get(go.EmptyGroundSprite.gameObject).onClick = OnClickEmptyGround;
            }
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                UIEventListenerEx.Get(go.GroundSprite.gameObject).onClick = OnClickGround;
            }
        }
        //重置界面
        public override void Reset()
        {
            for (int i = 0; i < PartWidgetsGOArray.Length; i++)
            {
                PartWidgetsGO go = PartWidgetsGOArray[i];
                go.IsEquip = false;
            }
        }

        //点击未解锁格子
        private void OnClickEmptyGround(GameObject go)
        {
            int index = -1;
            for (int i = 0; i < PartWidgetsGOArray.Length; i++)
            {
                PartWidgetsGO widgetsGo = PartWidgetsGOArray[i];
                if (go == widgetsGo.EmptyGroundSprite.gameObject)
                {
                    index = i;
                    break;
                }
            }
            uint maxRoleLvl = Common.Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo().MaxRoleLvl;
            SingleInfo single = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            PartWidgetsGO partWidgetGo = PartWidgetsGOArray[index];
            // A slot whose unlock level is above the configured maximum role level gets the
            // CurVersionNotOpenTips text; any other locked slot gets PartLockTips formatted with
            // its unlock level, e.g. 30.
            if (partWidgetGo.UnlockLvl > maxRoleLvl)
            {
                FlyTips.ShowSingle(single.CurVersionNotOpenTips);
            }
            else
            {
                string tips = string.Format(single.PartLockTips, partWidgetGo.UnlockLvl);
                FlyTips.ShowSingle(tips);
            }
        }
        //点击格子
        private void OnClickGround(GameObject go)
        {
            int index = -1;
            for (int i = 0; i < PartWidgetsGOArray.Length; i++)
            {
                PartWidgetsGO partWidgetsGo = PartWidgetsGOArray[i];
                if (go == partWidgetsGo.GroundSprite.gameObject)
                {
                    index = i;
                    break;
                }
            }
            PartWidgetsGO widgetsGo = PartWidgetsGOArray[index];
            // A slot counts as filled when a part is equipped or the better-part marker is
            // visible; with ItemID 0 the click returns before the strengthen panel flag is set.
            if (widgetsGo.IsEquip || widgetsGo.HavePartSprite.isVisible)
            {
                if (widgetsGo.ItemID == 0)
                    return;
                ShowPartPopupInfo(index);
            }
            else
            {
                // Empty slot: a two-button popup whose confirm closes it and opens the supply
                // lines tab of the part panel.
                SingleInfo info = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                string msgContent = info.notEquipPart;
                Common.Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmShowSupply);
                Common.Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(msgContent, string.Empty);
            }
            // Tells the strengthen panel it was reached from the tank info screen; set after both
            // the popup branch and the empty-slot branch.
            Common.Singleton<UIManager>.Instance.PartStrengthenUI.SetIsCallFromTankInfo(true);
        }
        //跳转到补给线
        private void PopupComfirmShowSupply(GameObject go)
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Common.Singleton<UIManager>.Instance.PartUI.ShowTab(EPartTab.SupplyLines);
        }

        /// <summary>
        /// Matches by part instance uid; a slot cleared by ResetPartNotEquip has UID 0, so uid 0
        /// matches such slots.
        /// </summary>
        public bool IsContainPart(uint uid)
        {
            for (int i = 0; i < PartWidgetsGOArray.Length; i++)
            {
                if (PartWidgetsGOArray[i].UID == uid)
                {
                    return true;
                }
            }
            return false;
        }

        //根据坦克类型填充数据
        public void FillData(uint tankType)
        {
            // Reset only clears the IsEquip flags. The order then matters: positions set unlock
            // levels and visibility, equipped parts fill their slots, and candidates are judged
            // against those IsEquip flags.
            Reset();
            mTankType = tankType;
            FillPartPosInfo(tankType);
            FillPartEquipInfo(tankType);
        }

        /// <summary>
        /// Every position record of this type configures its slot through SetPosInfo; slots with no
        /// record keep what they showed before.
        /// </summary>
        private void FillPartPosInfo(uint tanktype)
        {
            List<PartPosInfo> posInfos = Common.Singleton<ConfigManager>.Instance.PartPosConfig.GetInfoList();
            foreach (PartPosInfo info in posInfos)
            {
                if (info.TankType == tanktype)
                {
                    SetPosInfo(info);
                }
            }
        }

        /// <summary>
        /// Equipped parts of all tanks are filtered by their config tank type and placed in the
        /// slot of their configured position; if two share a position, the later one stays.
        /// </summary>
        private void FillPartEquipInfo(uint tanktype)
        {
            List<ItemData> items = Common.Singleton<RoleItemData>.Instance.GetEquipPartList();
            foreach (ItemData data in items)
            {
                PartInfo info = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(data.ItemID);
                if (info.TankType == tanktype)
                {
                    EquipPart(info.Pos, data);
                }
            }
            SetUnEquipPartInfo();
        }

        /// <summary>
        /// Returns a slot to its empty look: part data zeroed, part icon hidden and the ground
        /// sprite restored from SrcGroundIcon with its atlas.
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

        //解锁部件
        private void IsUnlockPart(PartWidgetsGO go,uint reqRoleLvl)
        {
            // Below the required role level only the locked sprite shows. Otherwise the open
            // ground shows, with the part icon when equipped and the marker when the slot holds a
            // candidate (ItemID set but not equipped).
            if (Common.Singleton<RoleBaseData>.Instance.Level < reqRoleLvl)
            {
                go.EmptyGroundSprite.gameObject.SetActive(true);
                go.GroundSprite.gameObject.SetActive(false);
            }
            else
            {
                go.EmptyGroundSprite.gameObject.SetActive(false);
                go.GroundSprite.gameObject.SetActive(true);

                if (go.IsEquip) {
                    go.PartSprite.gameObject.SetActive(true);
                }
                else {
                    go.PartSprite.gameObject.SetActive(false);
                }
                
                if(go.ItemID != 0 && !go.IsEquip)
                {
                    go.HavePartSprite.gameObject.SetActive(true);
                }else
                {
                    go.HavePartSprite.gameObject.SetActive(false);
                }

            }
        }

        //设置部件位置信息
        public void SetPosInfo(PartPosInfo info)
        {
            // Config positions are 1-based, so Pos 1 maps to array index 0.
            int index = (int)info.Pos - 1;
            string logMsg = string.Format("UIPartItem.SetPosInfo(), index={0} is error", index);

            PartWidgetsGO go = PartWidgetsGOArray[index];
            go.UnlockLvl = info.ReqRoleLvl;
            go.Name = info.name;
            go.LockLvlLabel.text = "Lv." + info.ReqRoleLvl;
            go.PartNameLabel.text = info.name;
            IsUnlockPart(go, info.ReqRoleLvl);
        }

        //设置配件装备信息
        private void SetPartEquipInfo(PartWidgetsGO go, ItemData partData)
        {
            // Copies an item's part data and icons onto the slot without touching IsEquip or
            // visibility, which lets SetUnEquipPartInfo preview a candidate on an empty slot.
            go.ItemID = partData.ItemID;
            go.UID = partData.Part.UID;
            go.StrengthLvl = partData.Part.StrengthLvl;
            go.ReformLvl = partData.Part.RefitLvl;
            go.StrengthLvlLabel.text = "Lv" + partData.Part.StrengthLvl;
            go.ReformLvlLabel.text = partData.Part.RefitLvl.ToString();
            ItemInfo info = Common.Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(partData.ItemID);
            go.Name = info.Name;
            go.GroundSprite.spriteName = info.iconbg;
            go.PartSprite.spriteName = info.icon;
        }

        //装备配件
        public void EquipPart(uint pos, ItemData partData)
        {          
            // Marks the slot equipped, shows the part icon and hides the marker before copying the
            // data in.
            int index = (int)pos - 1;
            PartWidgetsGO go = PartWidgetsGOArray[index];
            go.IsEquip = true;
            go.PartSprite.gameObject.SetActive(true);
            go.HavePartSprite.gameObject.SetActive(false);
            SetPartEquipInfo(go, partData);
        }

        //卸载配件
        public void UnEquipPart(uint pos)
        {
            // Same 1-based position mapping as EquipPart.
            int index = (int)pos - 1;
            ResetPartNotEquip(PartWidgetsGOArray[index]);
        }

        //显示选中的配件信息
        private void ShowPartPopupInfo(int index)
        {
            // Builds the popup from the slot's stored data: the part class name as title, item
            // icons, a line naming the current tank type, and the bonus computed from item,
            // strength and reform levels. The equipped flag tells the popup whether this is an
            // equipped part or a candidate.
            PartWidgetsGO go = PartWidgetsGOArray[index];
            PartInfo partInfo = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(go.ItemID);
            PartClassInfo classInfo = Common.Singleton<ConfigManager>.Instance.PartClassConfig.GetInfo(partInfo.Class);
            PartPopupInfo givenInfo = new PartPopupInfo();
            givenInfo.ItemID = go.ItemID;
            givenInfo.UID = go.UID;
            givenInfo.StrengthLvl = go.StrengthLvl;
            givenInfo.ReformLvl = go.ReformLvl;
            givenInfo.Title = classInfo.partName;
            givenInfo.Name = go.Name;
            ItemInfo itemInfo = Common.Singleton<ConfigManager>.Instance.ItemConfig.GetInfo(go.ItemID);
            givenInfo.Icon = itemInfo.icon;
            givenInfo.IconGround = itemInfo.iconbg;
            SingleInfo lanInfo = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            givenInfo.ForInfo = string.Format(lanInfo.partForInfo, Common.Singleton<ConfigManager>.Instance.PartTankNameConfig.GetInfo(mTankType).name);
            givenInfo.PartAdd = Global.AnalyzePartAddInfo(go.ItemID, go.StrengthLvl, go.ReformLvl);
            Common.Singleton<PopupManager>.Instance.PartInfoPopup.ShowPartInfo(false, go.IsEquip, givenInfo);
        }

        //选择强度最大的配件,如果没有可显示,返回null
        private ItemData SelectMaxStrengthPart(uint pos)
        {
            // Candidates are the role's unequipped parts whose config tank type and position match
            // this slot.
            List<ItemData> unEquipItems = Common.Singleton<RoleItemData>.Instance.GetUnEquipPartList();
            if(unEquipItems.Count == 0)
            {
                return null;
            }
            List<ItemData> currentPosItems = new List<ItemData>();
            foreach(ItemData data in unEquipItems)
            {
                PartInfo partInfo = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(data.ItemID);
                if(mTankType == partInfo.TankType && pos == partInfo.Pos)
                {
                    currentPosItems.Add(data);
                }
            }
            switch(currentPosItems.Count)
            {
                case 0:
                    return null;
                case 1:
                    return currentPosItems[0];
                default:
                    // Picks the highest Class first, then the highest computed strength within it;
                    // classes 2, 3, 3 with strengths 50, 40, 60 pick the third. A full tie keeps
                    // the earlier item.
                    uint maxClass = 0;
                    uint maxStrengthLvl = 0;
                    int id = 0;
                    for(int i =0; i < currentPosItems.Count; i++)
                    {
                        ItemData item = currentPosItems[i];
                        PartInfo partInfo = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(item.ItemID);
                        PartAddInfo addInfo = Global.AnalyzePartAddInfo(item.ItemID, item.Part.StrengthLvl, item.Part.RefitLvl);
                        uint strength = Global.CalculateSinglePartStrength(addInfo);
                        if (partInfo.Class > maxClass)
                        {
                            maxClass = partInfo.Class;
                            maxStrengthLvl = strength;
                            id = i;
                        }
                        else if(partInfo.Class == maxClass)
                        {
                            // The strength of the current best is recorded, so the tie-break
                            // compares against it.
                            if (strength > maxStrengthLvl) 
                            {
                                maxStrengthLvl = strength;
                                id = i;
                            }
                        }
                    }
                    return currentPosItems[id];      
            }
        }
        //设置仓库里有更好的配件的标记
        public void SetUnEquipPartInfo()
        {
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                // Slots the role has not unlocked are skipped and keep their current state.
                if (Common.Singleton<RoleBaseData>.Instance.Level < go.UnlockLvl)
                    continue;
                //从相同部位选择强度最大的
                ItemData data = SelectMaxStrengthPart((uint)go.Pos);
                // Empty slot: a candidate is previewed with the marker and added to
                // PartUI.CanEquipPartCount, otherwise the slot is reset. This method only adds to
                // that count and never resets it.
                if (!go.IsEquip)
                {   //未装备配件
                    if (data == null)
                    {
                        go.HavePartSprite.gameObject.SetActive(false);
                        ResetPartNotEquip(go);
                    }
                    else
                    {
                        go.HavePartSprite.gameObject.SetActive(true);
                        SetPartEquipInfo(go, data);              
                        UIManager.Instance.PartUI.CanEquipPartCount++;
                    }
                }
                else
                {   //已装备配件
                    // Equipped slot: the marker shows only for a strictly higher candidate class,
                    // so a stronger part of the same class leaves it hidden.
                    if (data == null)
                    {
                        go.HavePartSprite.gameObject.SetActive(false);
                        continue;
                    }
                    uint oldClass = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(go.ItemID).Class;
                    uint data_Class = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(data.ItemID).Class;
                    if (data_Class > oldClass)
                        go.HavePartSprite.gameObject.SetActive(true);
                    else
                        go.HavePartSprite.gameObject.SetActive(false);
                }
            }
        }
        //获取强度等级之和
        public uint GetStrengthLvlSum()
        {
            // Reads slot fields directly, so a candidate previewed on an empty slot also adds its
            // strength level.
            uint sum = 0;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                sum += go.StrengthLvl;
            }
            return sum;
        }
        //获取最高强度等级之和
        public uint GetStrengthHighestLvlSum()
        {
            // Each unlocked slot adds the role's current level, e.g. three unlocked slots at level
            // 20 give 60.
            uint sum = 0;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (RoleBaseData.Instance.Level < go.UnlockLvl)
                    continue;
                sum += RoleBaseData.Instance.Level;
            }
            return sum;
        }

        //获取改造等级之和
        public uint GetReformLvlSum()
        {
            uint sum = 0;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                sum += go.ReformLvl;
            }
            return sum;
        }

        //获取最高改造等级之和
        public uint GetReformHighestLvlSum()
        {
            uint sum = 0;
            // Each unlocked slot adds the configured maximum reform level.
            uint maxReFormLvl = Common.Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().MaxReformLvl;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (RoleBaseData.Instance.Level < go.UnlockLvl)
                    continue;
                sum += maxReFormLvl;
            }
            return sum;
        }

        //返回配件品质之和
        public uint GetQualitySum()
        {
            uint sum = 0;
            Dictionary<uint, PartInfo> partInfos = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfoDict();
            // Only equipped slots count; the dictionary indexer throws KeyNotFoundException for an
            // ItemID with no part record.
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (go.IsEquip)
                {
                    sum += partInfos[go.ItemID].Class;
                }
            }
            return sum;
        }

        //获取最高配件品质之和
        public uint GetHighestQualitySum()
        {
            uint sum = 0;
            // Configured top quality times the number of unlocked slots.
            uint maxPartQuality = Common.Singleton<ConfigManager>.Instance.PartFormulaConfig.GetInfo().highestPartQuality;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (Common.Singleton<RoleBaseData>.Instance.Level < go.UnlockLvl)
                {
                    continue;
                }
                sum += maxPartQuality;
            }
            return sum;
        }

        //仓库里有比自己更好的配件
        public uint GetDepotBetterPartSum()
        {
            uint count = 0;
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                // Only unlocked, equipped slots ask PartUI how many depot parts beat the slot's
                // class for this tank type and position.
                if (Common.Singleton<RoleBaseData>.Instance.Level < go.UnlockLvl || !(go.IsEquip))
                    continue;
                PartInfo info = Common.Singleton<ConfigManager>.Instance.PartConfig.GetInfo(go.ItemID);
                count += UIManager.Instance.PartUI.GetDepotBetterPart(TankType, (uint)go.Pos, info.Class);
            }
            return count;
        }

        //刷新配件强度等级
        public void RefreshPartSLvl(uint uID, uint sLvl)
        {
            // Updates the first slot holding that uid and stops; with no match the grid is left
            // unchanged.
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

        //刷新配件改造等级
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

        //通知解锁部件
        public void JudgeUnlockPart()
        {
            // Reapplies the unlocked look to slots the role now meets the level for; still-locked
            // slots are skipped and keep their current look.
            foreach (PartWidgetsGO go in PartWidgetsGOArray)
            {
                if (RoleBaseData.Instance.Level < go.UnlockLvl)
                    continue;
                IsUnlockPart(go, go.UnlockLvl);
            }
        }
    }

}
